/*
 * Defines collection contracts: cache items keyed by an ID string with a timestamp, a
 * collection-changed event, and the four kinds of change it can report.
 */
using System;
using System.Collections.Specialized;

namespace Mineria.Data
{
	// Value timestamp interface for cache usage
	public interface ITimestampBasedCacheItem
	{
		String ItemID { get; }
		DateTime Timestamp { get; }
	}
		
	public interface INotifyCollectionChanged
	{
		event EventHandler<CollectionChangedEventArgs> CollectionChanged;
	}
	
	/// <summary>
	/// Add, Remove, Move and Replace are the only actions, so there is no value for a reset or
	/// clear.
	/// </summary>
	public enum NotifyCollectionChangedAction
	{
		Add,
		Remove,
		Move,
		Replace,
	}
}
