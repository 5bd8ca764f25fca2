/*
 * Shared state for a multithreaded search: a queue of containers waiting to be read, a queue of
 * line batches waiting to be searched, running statistics and two completion flags. Threads add
 * work through the Enqueue methods and take it through the Dequeue methods. Each queue has its own
 * lock object, so work on containers and work on line batches never block each other. The volatile
 * flags let one thread see that another stage has finished. The Dequeue methods return false on an
 * empty queue rather than throwing.
 */
namespace LogCutter.Core.Engine.Multithreaded
{
    using System.Collections.Generic;
    using LogCutter.Core.Entities;
    using LogCutter.Core.Sources;

    public class SearchContext
    {
        #region Fields (8)

        private readonly Queue<SearchContainer> m_ContainersToSearch = new Queue<SearchContainer>();

        /// <summary>
        /// This is a separate lock from the line-batch lock, so readers of one queue do not wait on
        /// users of the other.
        /// </summary>
        private readonly object m_ContainersToSearchSyncRoot = new object();

        private readonly Queue<List< Entity>> m_LinesToSearch = new Queue<List<Entity>>();

        private readonly object m_LinesToSearchSyncRoot = new object();

        private readonly SearchStats m_SearchStats = new SearchStats();

        /// <summary>
        /// Volatile, so a write on one thread is seen by reads on other threads without a lock.
        /// </summary>
        private volatile bool m_IsFindFilesThreadComplete;

        private volatile bool m_IsReadFilesThreadComplete;

        #endregion Fields

        #region Properties (7)

        public ISearchSource Source { get; set; }

        public SearchStats Stats
        {
            get { return m_SearchStats; }
        }

        public bool IsFindFilesThreadComplete
        {
            get { return m_IsFindFilesThreadComplete; }

            set { m_IsFindFilesThreadComplete = value; }
        }

        /// <summary>
        /// The count is read under the lock but can change as soon as the lock is released, so it
        /// is only a snapshot.
        /// </summary>
        public int ContainerCountToRead
        {
            get
            {
                int count;

                lock (this.m_ContainersToSearchSyncRoot)
                {
                    count = m_ContainersToSearch.Count;
                }

                return count;
            }
        }

        public bool IsReadFilesThreadComplete
        {
            get { return m_IsReadFilesThreadComplete; }

            set { m_IsReadFilesThreadComplete = value; }
        }

        public int LineBatchCountToSearch
        {
            get
            {
                int count;

                lock (this.m_LinesToSearchSyncRoot)
                {
                    count = m_LinesToSearch.Count;
                }

                return count;
            }
        }

        #endregion Properties

        #region Methods (6)

        public void EnqueueFilesToSearch(IEnumerable<SearchContainer> containers)
        {
            // The whole batch is added under one lock, so no consumer sees it half added. Stats
            // grow by each container's Length as it is queued.
            lock (this.m_ContainersToSearchSyncRoot)
            {
                foreach (SearchContainer container in containers)
                {
                    m_ContainersToSearch.Enqueue(container);
                    m_SearchStats.IncrementSearchFileDetails(container.Length);
                }
            }
        }

        /// <summary>
        /// The check and the dequeue happen under one lock, so two consumers cannot both see the
        /// last item. On an empty queue it returns false and sets container to null.
        /// </summary>
        public bool DequeueFileToSearch(out SearchContainer container)
        {
            bool containerFound;
            lock (m_ContainersToSearchSyncRoot)
            {
                containerFound = m_ContainersToSearch.Count > 0;
                container = containerFound
                            ? m_ContainersToSearch.Dequeue()
                            : null;
            }

            return containerFound;
        }

        /// <summary>
        /// Returns the queue length taken in the same lock right after adding; for example, it
        /// returns 3 if two batches were already waiting.
        /// </summary>
        public int EnqueueLineToSearch(List<Entity> lines)
        {
            int count;
            lock (m_LinesToSearchSyncRoot)
            {
                m_LinesToSearch.Enqueue(lines);
                count = m_LinesToSearch.Count;
            }

            return count;
        }

        public bool DequeueLineToSearch(out List<Entity> lines)
        {
            bool containerFound;
            lock (this.m_LinesToSearchSyncRoot)
            {
                containerFound = this.m_LinesToSearch.Count > 0;
                lines = containerFound ? this.m_LinesToSearch.Dequeue() : null;
            }

            return containerFound;
        }

        #endregion Methods
    }
}
