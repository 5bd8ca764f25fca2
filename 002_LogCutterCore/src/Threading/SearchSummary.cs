/*
 * Pairs the arguments a search ran with and the summary text it produced; both properties are set
 * only by the constructor.
 */
namespace LogCutter.Core.Threading
{
    using System;
    using LogCutter.Core.Config;

    public class SearchSummary
    {
        #region Constructors (1)

        public SearchSummary(Arguments arguments, string summary)
        {
            // Null arguments, null summary and empty summary are each rejected, so every instance
            // holds non-null arguments and non-empty summary text.
            if (arguments == null)
            {
                throw new ArgumentNullException("arguments");
            }

            if (summary == null)
            {
                throw new ArgumentNullException("summary");
            }

            if (summary.Length == 0)
            {
                throw new ArgumentException("Argument cannot be zero length", "summary");
            }

            Arguments = arguments;
            Summary = summary;
        }

        #endregion Constructors

        #region Properties (2)

        /// <summary>
        /// Gets the arguments for the search.
        /// </summary>
        public Arguments Arguments { get; private set; }

        /// <summary>
        /// Gets the summary of the search.
        /// </summary>
        public string Summary { get; private set; }

        #endregion Properties
    }
}
