/*
 * Declares contracts for bracketing batched updates and for storing a heap index.
 */
namespace Mineria.Data
{
	public interface IBatchableUpdate
	{
		void BeginUpdate();
		void EndUpdate();
	}
	
	public interface IHeapIndex
	{
		int HeapIndex { get; set; }
	}
}
