/*
 * A dictionary that holds at most Capacity keys and drops the key added earliest when a new key
 * arrives while full. Keys lists the keys in the order they were added. Enumeration goes over the
 * inner dictionary instead.
 */
using System.Collections;
using System.Collections.Generic;

namespace LogCutter.Core
{
	public class OverflowDictionary<TKey, TValue> : IEnumerable<KeyValuePair<TKey, TValue>>, IEnumerable
	{
		private readonly Dictionary<TKey, TValue> m_Buffer;

		private readonly OverflowBuffer<TKey> m_KeyHistory;

		private readonly int m_Capacity;

		public int Capacity
		{
			get
			{
				return m_Capacity;
			}
		}

		public int Count
		{
			get
			{
				return m_Buffer.Count;
			}
		}

		public IEnumerable<TKey> Keys
		{
			get
			{
				return m_KeyHistory;
			}
		}

		public TValue this[TKey key]
		{
			get
			{
				// A key never set, or already evicted, throws as Dictionary does.
				return m_Buffer[key];
			}
			set
			{
				// Only a new key evicts the oldest one and joins the history; a key already held
				// just takes the new value and keeps its place.
				bool isNewKey = !m_Buffer.ContainsKey(key);
				// With capacity 2, setting a, then b, then a again evicts nothing and keeps the
				// order a, b. Setting c then evicts a.
				if (isNewKey && m_Buffer.Count == Capacity)
				{
					m_Buffer.Remove(m_KeyHistory[0]);
					m_KeyHistory.RemoveAt(0);
				}
				m_Buffer[key] = value;
				if (isNewKey)
				{
					m_KeyHistory.Add(key);
				}
			}
		}

		public OverflowDictionary(int capacity)
		{
			m_Capacity = capacity;
			m_Buffer = new Dictionary<TKey, TValue>(m_Capacity);
			m_KeyHistory = new OverflowBuffer<TKey>(m_Capacity);
		}

		public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
		{
			return m_Buffer.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return m_Buffer.GetEnumerator();
		}
	}
}
