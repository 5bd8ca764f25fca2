namespace LogCutter.Core.Threading
{
    using System;
    using System.Diagnostics;
    using System.Threading;

    /// <summary>
    /// Wraps one dedicated Thread that runs DoExecute once. Stopping is cooperative: DoExecute is
    /// expected to watch StopEvent, and Join sets that event before waiting.
    /// </summary>
    public abstract class ThreadBase : DisposableBase
    {
        #region Constants (2)

        private const bool DefaultJoinAbort = false;

        /// <summary>
        /// Ten seconds.
        /// </summary>
        private const int DefaultJoinTimeoutMs = 10000;

        #endregion Constants

        #region Fields (4)

        /// <summary>
        /// Is set when the thread is stopped (whatever the reason.
        /// </summary>
        private readonly ManualResetEvent m_StoppedEvent = new ManualResetEvent(false);

        private EventHandler m_Complete;

        private EventHandler<ExceptionEventArgs> m_ExceptionOccurred;

        private EventHandler<ProgressEventArgs> m_ProgressUpdate;

        #endregion Fields

        #region Constructors (3)

        protected ThreadBase()
            : this(string.Empty, new ManualResetEvent(false))
        {
        }

        protected ThreadBase(string name)
            : this(name, new ManualResetEvent(false))
        {
        }

        protected ThreadBase(string name, ManualResetEvent stopEvent)
        {
            Name = name;
            // A null event is replaced with a private one. A shared event lets one Set stop
            // several threads, but InnerStart resets it whenever any of them starts.
            StopEvent = stopEvent ?? new ManualResetEvent(false);
            Priority = ThreadPriority.Normal;
        }

        #endregion Constructors

        #region Events (3)

        /// <summary>
        /// Raised when the task is complete either through successful completion, being cancelled, or exception.
        /// </summary>
        public event EventHandler Complete
        {
            add
            {
                // Lock-free subscribe: the loop retries until no other thread has changed the
                // delegate between the read and the exchange. This keeps concurrent add and remove
                // calls from losing handlers.
                var oldEvent = this.m_Complete;
                EventHandler current;

                do
                {
                    current = oldEvent;
                    var combined = (EventHandler) Delegate.Combine(current, value);
                    oldEvent = Interlocked.CompareExchange(ref this.m_Complete, combined, current);
                }
                while (oldEvent != current);
            }

            remove
            {
                // Same compare-and-swap loop as add.
                var oldEvent = this.m_Complete;
                EventHandler current;

                do
                {
                    current = oldEvent;
                    var combined = (EventHandler) Delegate.Remove(current, value);
                    oldEvent = Interlocked.CompareExchange(ref this.m_Complete, combined, current);
                }
                while (oldEvent != current);
            }
        }

        /// <summary>
        /// Raised when an exception is fatal to the thread and the thread will be completed.
        /// </summary>
        public event EventHandler<ExceptionEventArgs> ExceptionOccurred
        {
            add
            {
                // Same compare-and-swap pattern as Complete.
                var oldEvent = this.m_ExceptionOccurred;
                EventHandler<ExceptionEventArgs> current;

                do
                {
                    current = oldEvent;
                    var combined = (EventHandler<ExceptionEventArgs>) Delegate.Combine(current, value);
                    oldEvent = Interlocked.CompareExchange(ref this.m_ExceptionOccurred, combined, current);
                }
                while (oldEvent != current);
            }

            remove
            {
                var oldEvent = this.m_ExceptionOccurred;
                EventHandler<ExceptionEventArgs> current;

                do
                {
                    current = oldEvent;
                    var combined = (EventHandler<ExceptionEventArgs>) Delegate.Remove(current, value);
                    oldEvent = Interlocked.CompareExchange(ref this.m_ExceptionOccurred, combined, current);
                }
                while (oldEvent != current);
            }
        }

        /// <summary>
        /// Raised at regular intervals to allow the task to report progress.
        /// </summary>
        public event EventHandler<ProgressEventArgs> ProgressUpdate
        {
            add
            {
                // Same compare-and-swap pattern as Complete.
                var oldEvent = this.m_ProgressUpdate;
                EventHandler<ProgressEventArgs> current;

                do
                {
                    current = oldEvent;
                    var combined = (EventHandler<ProgressEventArgs>) Delegate.Combine(current, value);
                    oldEvent = Interlocked.CompareExchange(ref this.m_ProgressUpdate, combined, current);
                }
                while (oldEvent != current);
            }

            remove
            {
                var oldEvent = this.m_ProgressUpdate;
                EventHandler<ProgressEventArgs> current;

                do
                {
                    current = oldEvent;
                    var combined = (EventHandler<ProgressEventArgs>) Delegate.Remove(current, value);
                    oldEvent = Interlocked.CompareExchange(ref this.m_ProgressUpdate, combined, current);
                }
                while (oldEvent != current);
            }
        }

        #endregion Events

        #region Properties (11)

        /// <summary>
        /// The method in which the thread was stopped.
        /// </summary>
        public ThreadStopType EndType { get; private set; }

        /// <summary>
        /// If the thread ended because of an exception this contains the exception object.
        /// </summary>
        public Exception Exception { get; private set; }

        /// <summary>
        /// Indicates whether or not the thread is alive.
        /// </summary>
        public bool IsAlive
        {
            get { return InnerThread != null && InnerThread.IsAlive; }
        }

        /// <summary>
        /// Determines whether or not this thread is a background thread, which means the application can close 
        /// with this thread still running.
        /// </summary>
        public bool IsBackground { get; set; }

        /// <summary>
        /// Set to true when the thread is in the process of stopping.
        /// </summary>
        public bool IsStopping { get; private set; }

        /// <summary>
        /// The unique identifier of the thread as assigned by the CLR if the thread has been started.
        /// </summary>
        public int ManagedThreadId
        {
            get
            {
                int id;
                if (InnerThread != null)
                {
                    id = InnerThread.ManagedThreadId;
                }
                else
                {
                    // Zero until the thread has been started.
                    id = 0;
                }

                return id;
            }
        }

        /// <summary>
        /// The name of the thread, can be used by the child thread if so desired.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The current worker threads scheduling priority level.
        /// </summary>
        public ThreadPriority Priority { get; set; }

        /// <summary>
        /// The timeout in milliseconds for stopping the thread.
        /// </summary>
        public int ThreadStopTimeoutMS { get; set; }

        /// <summary>
        /// The manual reset event which is used to indicate to the thread that it should stop.
        /// </summary>
        protected ManualResetEvent StopEvent { get; private set; }

        /// <summary>
        /// The inner thread object.
        /// </summary>
        private Thread InnerThread { get; set; }

        #endregion Properties

        #region Methods (16)

        // Public Methods (8) 

        /// <summary>
        /// Blocks the current thread until the specified threads have completed execution using the default join settings.
        /// </summary>
        /// <param name="threads">The threads to wait for.</param>
        /// <returns>True if all threads were able to complete before the timeout, otherwise false.</returns>
        public static bool JoinAll(params ThreadBase[] threads)
        {
            return JoinAll(DefaultJoinTimeoutMs, DefaultJoinAbort, threads);
        }

        /// <summary>
        /// Blocks the current thread until the specified threads have completed execution or the timeout is exceeded using the default abort setting.
        /// </summary>
        /// <param name="overallTimeoutMS">The total time to wait in millisecnds for all threads to complete.</param>
        /// <param name="threads">The threads to wait for.</param>
        /// <returns>True if all threads were able to complete before the timeout, otherwise false.</returns>
        public static bool JoinAll(int overallTimeoutMS, params ThreadBase[] threads)
        {
            return JoinAll(overallTimeoutMS, DefaultJoinAbort, threads);
        }

        /// <summary>
        /// Blocks the current thread until the specified threads have completed execution or the timeout is exceeded.
        /// </summary>
        /// <param name="overallTimeoutMS">The total time to wait in millisecnds for all threads to complete.</param>
        /// <param name="abort">Whether or not to abort threads that have not completed after the timeout is exceeded.</param>
        /// <param name="threads">The threads to wait for.</param>
        /// <returns>True if all threads were able to complete before the timeout, otherwise false.</returns>
        public static bool JoinAll(int overallTimeoutMS, bool abort, params ThreadBase[] threads)
        {
            // The timeout is shared by all threads, not applied to each one. Example: with 10000ms
            // overall, if the first thread takes 7000ms the second gets 3000ms. Once the time is
            // used up, each remaining thread gets 0ms, which only checks whether it has finished.
            var complete = 0;
            var remainingTimeoutMS = overallTimeoutMS;
            var stopWatch = Stopwatch.StartNew();
            for (var i = 0; i < threads.Length; i++)
            {
                var thread = threads[i];
                // Each Join also sets that thread's stop event, so every thread in the list is
                // asked to stop, even after the timeout is spent.
                var successful = thread.Join(remainingTimeoutMS, abort);
                if (successful)
                {
                    complete++;
                }

                // Clamped at zero because the elapsed time can exceed the overall timeout.
                remainingTimeoutMS = Math.Max(overallTimeoutMS - (int) stopWatch.ElapsedMilliseconds, 0);
            }

            stopWatch.Stop();

            return complete == threads.Length;
        }

        /// <summary>
        /// Determines whether or not the exception an anbort exception thrown by thread.Abort();
        /// </summary>
        /// <param name="exception">Exception thrown in thread.</param>
        /// <returns>Indication of whether or not the exception is an abort exception.</returns>
        public static bool IsThreadAbort(Exception exception)
        {
            var isAbort = false;
            var current = exception;
            // Walks the InnerException chain, so an abort wrapped in another exception still
            // counts.
            while (current != null)
            {
                if (current is ThreadAbortException)
                {
                    current = null;
                    isAbort = true;
                }
                else
                {
                    current = current.InnerException;
                }
            }

            return isAbort;
        }

        // Private Methods (1) 

        /// <summary>
        /// Entry point when the thread is started.
        /// </summary>
        private void ThreadedStart()
        {
            try
            {
                this.DoExecute();
                // A DoExecute that returns after the stop event was set is recorded as
                // StopSignaled rather than Completed.
                EndType = StopEvent.WaitOne(0, false) ? ThreadStopType.StopSignaled : ThreadStopType.Completed;
            }
            catch (Exception exception)
            {
                if (IsThreadAbort(exception))
                {
                    EndType = ThreadStopType.Aborted;
                    // Without ResetAbort the runtime rethrows the abort at the end of the catch
                    // block. The stopped event and Complete would then never be raised.
                    Thread.ResetAbort();
                }
                else
                {
                    EndType = ThreadStopType.FatalError;
                    Exception = exception;
                    // Raised on the worker thread, before Complete.
                    OnExceptionOccurred(new ExceptionEventArgs(exception));
                }
            }

            // Reached after every outcome of DoExecute. Complete is raised last, on the worker
            // thread.
            this.m_StoppedEvent.Set();
            OnComplete(new EventArgs());
        }

        /// <summary>
        /// Blocks the current thread until the thread has completed execution or the timeout is exceeded using the default abort setting.
        /// </summary>
        /// <returns>True if the thread was able to complete before the timeout, otherwise false.</returns>
        public bool Join()
        {
            return Join(DefaultJoinTimeoutMs, DefaultJoinAbort);
        }

        /// <summary>
        /// Blocks the current thread until the thread has completed execution or the timeout is exceeded using the default abort setting.
        /// </summary>
        /// <param name="timeoutMS">The time to wait in millisecnds for the thread to complete.</param>
        /// <returns>True if the thread was able to complete before the timeout, otherwise false.</returns>
        public bool Join(int timeoutMS)
        {
            return Join(timeoutMS, DefaultJoinAbort);
        }

        /// <summary>
        /// Blocks the current thread until the thread has completed execution or the timeout is exceeded.
        /// </summary>
        /// <param name="timeoutMS">The time to wait in millisecnds for the thread to complete.</param>
        /// <param name="abort">Whether or not to abort the thread if it has not completed after the timeout is exceeded.</param>
        /// <returns>True if the thread was able to complete before the timeout, otherwise false.</returns>
        public bool Join(int timeoutMS, bool abort)
        {
            if (InnerThread == null)
            {
                throw new InvalidOperationException("Thread not started");
            }

            // Join doubles as the stop request: the event is set and IsStopping raised before
            // waiting.
            this.StopEvent.Set();
            IsStopping = true;
            var joined = InnerThread.Join(timeoutMS);
            if (!joined)
            {
                if (abort)
                {
                    // Abort is only attempted after the wait has failed, and only when requested.
                    // The return value stays false either way.
                    InnerThread.Abort();
                }
            }

            return joined;
        }

        /// <summary>
        /// Aborts this thread.
        /// </summary>
        public void Abort()
        {
            if (InnerThread == null)
            {
                throw new InvalidOperationException("Thread not started");
            }

            InnerThread.Abort();
        }

        // Protected Methods (6) 

        protected override void DisposeManagedResources()
        {
            // Stops the thread, waits the default ten seconds, and aborts it if it is still
            // running. Only then are both events closed; a thread never started is not joined.
            if (InnerThread != null)
            {
                Join(DefaultJoinTimeoutMs, true);
            }
            StopEvent.Close();
            this.m_StoppedEvent.Close();
        }

        protected void InnerStart()
        {
            // A ThreadBase can be started only once, because InnerThread is never cleared.
            if (InnerThread != null)
            {
                throw new InvalidOperationException("Thread already started");
            }

            // Reset before the thread exists, so a stop signal left over from earlier cannot end
            // the new run at once.
            StopEvent.Reset();
            IsStopping = false;
            this.m_StoppedEvent.Reset();

            // IsBackground, Name and Priority are copied here, so later changes do not affect the
            // running thread. Unless set, Priority is ThreadPriority.Normal.
            InnerThread = new Thread(ThreadedStart)
                          {
                              IsBackground = IsBackground,
                              Name = Name,
                              Priority = Priority
                          };

            InnerThread.Start();
        }

        protected virtual void OnComplete(EventArgs e)
        {
            // Handlers run on the calling thread, which for Complete and ExceptionOccurred is the
            // worker thread.
            // Read once, so a handler removed on another thread after the check is still called.
            EventHandler handler = this.m_Complete;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnExceptionOccurred(ExceptionEventArgs e)
        {
            EventHandler<ExceptionEventArgs> handler = this.m_ExceptionOccurred;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnProgressUpdate(ProgressEventArgs e)
        {
            EventHandler<ProgressEventArgs> handler = this.m_ProgressUpdate;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Runs on the worker thread. An exception escaping it ends the thread with FatalError.
        /// </summary>
        protected abstract void DoExecute();

        #endregion Methods
    }
}
