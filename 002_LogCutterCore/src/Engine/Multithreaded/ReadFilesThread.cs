using System.Collections.Generic;
using System.Threading;
using log4net;
using LogCutter.Core.Entities;
using LogCutter.Core.Sources;

namespace LogCutter.Core.Engine.Multithreaded
{
    /// <summary>
    /// Reads queued files line by line and hands the lines to the search queue in batches, so
    /// matching runs in parallel with reading.
    /// </summary>
    public class ReadFilesThread : SearchThreadBase
    {
        private const int BatchSize = 100;
        private static readonly ILog Logger = LogManager.GetLogger(typeof(ReadFilesThread));

        public ReadFilesThread(Config.Arguments arguments, SearchContext context)
            : base(arguments, context)
        {
        }

        #region Implementation

        protected override void DoExecute()
        {
            try
            {
                // The body runs at least once, so a file queued before the first check is still
                // read.
                do
                {
                    SearchContainer container;
                    Context.DequeueFileToSearch(out container);
                    if (container == null)
                    {
                        // Nothing queued yet; wait briefly instead of spinning while the find
                        // thread may still add files.
                        Thread.Sleep(10);
                        continue;
                    }
                    ReadContainer(container);
                }
                // Keep going until stopped or until the find thread is done and no files remain;
                // stopping on an empty queue alone would lose files found later. The flag is read
                // before the count, since the find thread sets it only after queuing every file.
                while (!IsStopping
                    && (!Context.IsFindFilesThreadComplete
                        || Context.ContainerCountToRead > 0));
            }
            finally
            {
                // Set in finally so the consumers of the line queue see completion even if reading
                // throws.
                Context.IsReadFilesThreadComplete = true;
            }
        }

        private void ReadContainer(SearchContainer container)
        {
            using (ISearchContainerReader reader = Context.Source.GetReader(container.Name))
            {
                List<Entity> batch = new List<Entity>();
                Entity line;
                // IsStopping is checked per line so a stop request ends a large file early; a
                // partial batch is still queued below.
                while ((line = reader.ReadLine()) != null && !IsStopping)
                {
                    batch.Add(line);
                    if (batch.Count >= BatchSize)
                    {
                        EnqueueBatch(batch);
                        batch = new List<Entity>();
                    }
                }
                // The tail batch goes straight to the queue without throttling, since it is at
                // most 99 lines.
                if (batch.Count > 0)
                {
                    Context.EnqueueLineToSearch(batch);
                }
            }
        }

        /// <summary>
        /// Queues a full batch and, once more than 50 batches wait, pauses reading until the
        /// backlog drops to 40 or fewer, which bounds memory held by unsearched lines, or until the
        /// thread is asked to stop.
        /// </summary>
        private void EnqueueBatch(List<Entity> batch)
        {
            int queuedBatchCount = Context.EnqueueLineToSearch(batch);
            if (queuedBatchCount > 50)
            {
                Logger.DebugFormat("Throttling reading of files, queuedBatchCount: {0}", queuedBatchCount);
                do
                {
                    Thread.Sleep(5);
                    queuedBatchCount = Context.LineBatchCountToSearch;
                }
                while (queuedBatchCount > 40 && !IsStopping);
                Logger.DebugFormat("Restarting reading of files, queuedBatchCount: {0}", queuedBatchCount);
            }
        }

        #endregion
    }
}
