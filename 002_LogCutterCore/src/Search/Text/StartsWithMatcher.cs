namespace LogCutter.Core.Search.Text
{
    using System;
    using System.Globalization;

    /// <summary>
    /// Matches when the property value starts with the search text under the configured case rule.
    /// </summary>
    public class StartsWithMatcher : TextMatcherBase
    {
        #region Constructors
        public StartsWithMatcher(string propertyName, string searchText, bool caseSensitive)
            : base(propertyName, searchText, caseSensitive)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Determines whether a match occurs for the specified line.
        /// </summary>
        /// <param name="text">The text to test.</param>
        /// <returns><c>true</c> if a match is found; otherwise, <c>false</c>.</returns>
        protected override bool IsMatch(string text)
        {
            // SearchText is upper-cased when case is ignored, so the value is upper-cased too.
            string value = CaseSensitive ? text : text.ToUpper(CultureInfo.CurrentCulture);
            return value.StartsWith(SearchText, StringComparison.Ordinal);
        }
        #endregion
    }
}
