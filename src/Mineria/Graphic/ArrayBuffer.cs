/*
 * Wraps a fixed-length array: Count is its length, not a count of items set, and ToArray returns a
 * shallow copy.
 */
namespace Mineria.Graphic
{
	/// <summary>
	/// Fixed-size buffer.
	/// </summary>
	public sealed class ArrayBuffer<T>
	{
		T[] _items;

		public ArrayBuffer(int size)
		{
			_items = new T[size];
		}

		public int Count()
		{
			return _items.Length;
		}

		public T this[int index]
		{
			get { return _items[index]; }
			set { _items[index] = value; }
		}

		public T[] ToArray()
		{
			return (T[])_items.Clone();
		}
	}
}
