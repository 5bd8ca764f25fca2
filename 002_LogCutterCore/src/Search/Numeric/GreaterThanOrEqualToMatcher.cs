/*
 * Matches a value equal to or above SearchValue, so with SearchValue 10 both 10 and 12.5 match.
 */
namespace LogCutter.Core.Search.Numeric
{
	public class GreaterThanOrEqualToMatcher : NumericMatcherBase
	{
		public GreaterThanOrEqualToMatcher(string propertyName, string searchText)
			: base(propertyName, searchText)
		{
		}

		protected override bool IsMatch(float value)
		{
			return value >= SearchValue;
		}
	}
}
