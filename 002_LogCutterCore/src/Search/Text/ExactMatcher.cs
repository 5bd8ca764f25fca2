namespace LogCutter.Core.Search.Text
{
    /// <summary>
    /// Matches when the whole property value equals the search text under the configured case rule.
    /// </summary>
    public class ExactMatcher : TextMatcherBase
    {
        #region Constructors
        public ExactMatcher(string propertyName, string searchText, bool caseSensitive)
            : base (propertyName, searchText, caseSensitive)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Determines whether a match occurs for the specified line.
        /// </summary>
        /// <param name="line">The line to test.</param>
        /// <returns><c>true</c> if a match is found; otherwise, <c>false</c>.</returns>
        protected override bool IsMatch(string line)
        {
            // Compare treats two nulls as equal and null as less than any string.
            return string.Compare(line, SearchText, ComparisonType) == 0;
        }
        #endregion
    }
}
