using System;

namespace LogCutter.Core.Threading
{
    /// <summary>
    /// The event raised when a processing thread completes.
    /// </summary>
    public class CompletionEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the summary.
        /// </summary>
        /// <value>
        /// The summary.
        /// </value>
        public SearchSummary Summary
        {
            get
            {
                return m_Summary;
            }
        }
        private readonly SearchSummary m_Summary;

        /// <summary>
        /// Initializes a new instance of the <see cref="CompletionEventArgs"/> class.
        /// </summary>
        /// <param name="summary">The summary.</param>
        public CompletionEventArgs(SearchSummary summary)
        {
            // A completion event always carries a summary, so handlers need not check for null.
            if (summary == null)
            {
                throw new ArgumentNullException("summary");
            }
            m_Summary = summary;
        }
    }
}
