/*
 * Matches only values strictly below SearchValue: with 10, 9.5 matches but 10 does not.
 */
namespace LogCutter.Core.Search.Numeric
{
	public class LessThanMatcher : NumericMatcherBase
	{
		public LessThanMatcher(string propertyName, string searchText)
			: base(propertyName, searchText)
		{
		}

		protected override bool IsMatch(float value)
		{
			return value < SearchValue;
		}
	}
}
