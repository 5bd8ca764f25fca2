/*
 * Matches entities whose named property reads as a number strictly greater than the search value;
 * for example, search "5" matches 5.5 but not 5.
 */
namespace LogCutter.Core.Search.Numeric
{
    public class GreaterThanMatcher : NumericMatcherBase
    {
        #region Constructors (1)

        public GreaterThanMatcher(string propertyName, string searchText)
            : base(propertyName, searchText)
        {
        }

        #endregion Constructors

        #region Methods (1)

        // Protected Methods (1) 

        protected override bool IsMatch(float value)
        {
            return value > SearchValue;
        }

        #endregion Methods
    }
}
