using System;
using System.Threading;

namespace LogCutter.Core.Threading
{
    /// <summary>
    /// Provides an easy-to-use threading class.
    /// </summary>
    public class ThreadEx : ThreadBase
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ThreadEx"/> class.
        /// </summary>
        /// <param name="start">The start.</param>
        public ThreadEx(ParameterizedThreadStart start)
        {
            // Exactly one of the two delegates is set, and the matching Start overload must be
            // used.
            if (start == null)
            {
                throw new ArgumentNullException("start");
            }
            ParameterizedStart = start;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ThreadEx"/> class.
        /// </summary>
        /// <param name="start">The start.</param>
        public ThreadEx(ThreadStart start)
        {
            if (start == null)
            {
                throw new ArgumentNullException("start");
            }
            NonParameterizedStart = start;
        }

        /// <summary>
        /// For subclasses that override DoExecute and set neither delegate.
        /// </summary>
        protected ThreadEx()
        {
        }
        #endregion

        #region Properties

        private ThreadStart NonParameterizedStart { get; set; }

        private ParameterizedThreadStart ParameterizedStart { get; set; }

        private object Parameter { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Starts this instance.
        /// </summary>
        public void Start()
        {
            // Calling the parameterless Start on a parameterized thread throws here rather than on
            // the new thread.
            if (NonParameterizedStart == null)
            {
                throw new InvalidOperationException("A parameter must be passed to a ParameterizedThreadStart delegate");
            }
            InnerStart();
        }

        /// <summary>
        /// Starts the specified parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public void Start(object parameter)
        {
            if (ParameterizedStart == null)
            {
                throw new InvalidOperationException("Cannot pass a parameter to a ThreadStart delegate");
            }
            // Stored for DoExecute; it must be set before the thread starts.
            Parameter = parameter;
            InnerStart();
        }

        /// <summary>
        /// DoExecutes this instance.
        /// </summary>
        protected override void DoExecute()
        {
            // The delegate set at construction decides the path, so Start(null) on a
            // parameterized thread passes null to its delegate.
            if (ParameterizedStart != null)
            {
                ParameterizedStart.Invoke(Parameter);
            }
            else
            {
                NonParameterizedStart.Invoke();
            }
        }
        #endregion
    }
}
