using System.Collections;
using System.Collections.Generic;

namespace LogCutter.Core
{
	/// <summary>
	/// A list that holds at most Capacity items, dropping the oldest item when a new one is added
	/// to a full buffer.
	/// </summary>
	public class OverflowBuffer<T> : IEnumerable<T>
	{
		private readonly int m_Capacity;

		private readonly List<T> m_Items;

		public OverflowBuffer(int capacity)
		{
			m_Capacity = capacity;
			m_Items = new List<T>(capacity);
		}

		public T this[int index]
		{
			get
			{
				return m_Items[index];
			}
		}

		public void Add(T item)
		{
			if (m_Items.Count >= m_Capacity)
			{
				m_Items.RemoveAt(0);
			}
			m_Items.Add(item);
		}

		public void RemoveAt(int index)
		{
			m_Items.RemoveAt(index);
		}

		public IEnumerator<T> GetEnumerator()
		{
			return m_Items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return m_Items.GetEnumerator();
		}
	}
}
