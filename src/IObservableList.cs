/*
 * Collection raising INotifyCollectionChanged events, adding count, capacity, version and revision
 * queries, CollectionItem array insertion, named entries, IUnit membership, and add/remove pairs
 * for Action callbacks and ItemHandler handlers. InsertBlock takes the same arguments as Insert
 * plus flags, and returns a long.
 */
using System;
using Mineria.Data;

public interface IObservableList : INotifyCollectionChanged
{
	int Count ();
	int Capacity ();
	int Version ();
	int Revision ();
	void Insert (CollectionItem[] items, int index, string name);
	long InsertBlock (CollectionItem[] items, int index, string name, int flags);
	void Add (IUnit unit);
	void Remove (IUnit unit);
	void AddNamed (string name, int value);
	void AddNamedAt (int index, string name, int value);
	void Subscribe (Action callback);
	void Unsubscribe (Action callback);
	void OnItemAdded (Action callback);
	void OnItemRemoved (Action callback);
	void Add (ItemHandler handler);
	void Remove (ItemHandler handler);
}
