namespace LogCutter.Core.Search.Numeric
{
    /// <summary>
    /// Matches when the numeric property value is at most the search value.
    /// </summary>
    public class LessThanOrEqualToMatcher : NumericMatcherBase
    {
        #region Constructors
        public LessThanOrEqualToMatcher(string propertyName, string searchText)
            : base (propertyName, searchText)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Determines whether a match occurs for the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> if a match is found; otherwise, <c>false</c>.</returns>
        protected override bool IsMatch(float value)
        {
            // A NaN value on either side makes this false.
            return value <= SearchValue;
        }
        #endregion
    }
}
