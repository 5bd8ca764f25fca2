using System;

namespace LogCutter.Core
{
	/// <summary>
	/// Carries one item, such as a list of files found, to event subscribers.
	/// </summary>
	public class ItemEventArgs<T> : EventArgs
	{
		private readonly T m_Item;

		public ItemEventArgs(T item)
		{
			m_Item = item;
		}

		public T Item
		{
			get
			{
				return m_Item;
			}
		}
	}
}
