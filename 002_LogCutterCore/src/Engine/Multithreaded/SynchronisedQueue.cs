namespace LogCutter.Core.Engine.Multithreaded
{
    using System.Collections.Generic;

    /// <summary>
    /// A Queue&lt;T&gt; guarded by a private lock that every member takes.
    /// </summary>
    public class SynchronisedQueue<T>
    {
        /// <summary>
        /// The inner queue that all methods will be protecting.
        /// </summary>
        private readonly Queue<T> m_InnerQueue = new Queue<T>();

        /// <summary>
        /// The object to synchronize the inner queue with.
        /// </summary>
        private readonly object m_SyncRoot = new object();

        #region Methods (4)

        // Public Methods (4) 

        /// <summary>
        /// Gets the count of items in the queue.
        /// </summary>
        public int Count
        {
            get
            {
                int returnValue;
                lock (this.m_SyncRoot)
                {
                    // Snapshot only; other threads may change the queue right after it is read.
                    returnValue = this.m_InnerQueue.Count;
                }

                return returnValue;
            }
        }

        /// <summary>
        /// Dequeues the first item and returns the new count.
        /// </summary>
        /// <param name="count">The resulting count once the item has been dequeued.</param>
        /// <returns>Returns the stored item.</returns>
        public T Dequeue(out int count)
        {
            T returnValue;
            lock (this.m_SyncRoot)
            {
                // Count is read under the same lock as the dequeue, so it matches the queue
                // exactly at that moment.
                count = this.m_InnerQueue.Count;
                if (count > 0)
                {
                    returnValue = this.m_InnerQueue.Dequeue();
                    count--;
                }
                else
                {
                    // An empty queue yields default(T) and a count of 0. Taking the last item also
                    // reports 0, so the count alone cannot tell the two cases apart.
                    returnValue = default(T);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Adds an item to the queue.
        /// </summary>
        /// <param name="item">The item to add.</param>
        public void Enqueue(T item)
        {
            lock (this.m_SyncRoot)
            {
                this.m_InnerQueue.Enqueue(item);
            }
        }

        /// <summary>
        /// Adds a group of items to the queue.
        /// </summary>
        /// <param name="items">The items to add.</param>
        public void Enqueue(IEnumerable<T> items)
        {
            // The whole batch goes in under one lock, so a consumer never sees only part of it.
            lock (this.m_SyncRoot)
            {
                foreach (var item in items)
                {
                    this.m_InnerQueue.Enqueue(item);
                }
            }
        }

        #endregion Methods
    }
}
