using System;
using System.Globalization;
using LogCutter.Core.Config;
using LogCutter.Core.Search.Aggregate;
using LogCutter.Core.Search.Numeric;
using LogCutter.Core.Search.Text;

namespace LogCutter.Core.Search
{
	/// <summary>
	/// Maps each match type to its matcher; an unlisted type throws NotSupportedException.
	/// </summary>
	public static class MatcherFactory
	{
		public static IMatcher GetMatcher(MatcherArguments arguments)
		{
			return GetMatcher(arguments.MatchType, arguments.PropertyName, arguments.SearchText, arguments.CaseSensitive);
		}

		public static IMatcher GetMatcher(SearchMatchType matchType, string propertyName, string searchText, bool caseSensitive)
		{
			switch (matchType)
			{
			case SearchMatchType.Aggregate:
				return new AggregateMatcher(propertyName, searchText, caseSensitive);
			case SearchMatchType.Contains:
				return new ContainsMatcher(propertyName, searchText, caseSensitive);
			case SearchMatchType.EndsWith:
				return new EndsWithMatcher(propertyName, searchText, caseSensitive);
			case SearchMatchType.Exact:
				return new ExactMatcher(propertyName, searchText, caseSensitive);
			case SearchMatchType.FirstUnique:
				// Takes no search text; only the property and case flag are used.
				return new FirstUniqueMatcher(propertyName, caseSensitive);
			// Numeric matchers ignore case sensitivity.
			case SearchMatchType.GreaterThan:
				return new GreaterThanMatcher(propertyName, searchText);
			case SearchMatchType.GreaterThanOrEqualTo:
				return new GreaterThanOrEqualToMatcher(propertyName, searchText);
			case SearchMatchType.LessThan:
				return new LessThanMatcher(propertyName, searchText);
			case SearchMatchType.LessThanOrEqualTo:
				return new RegexLessThanOrEqualToFilter(propertyName, searchText);
			case SearchMatchType.None:
				// None yields a matcher that accepts every entity.
				return new AlwaysMatcher();
			case SearchMatchType.Regex:
				return new RegexMatcher(propertyName, searchText, caseSensitive);
			case SearchMatchType.StartsWith:
				return new StartsWithMatcher(propertyName, searchText, caseSensitive);
			case SearchMatchType.Wildcard:
				// Wildcard matching takes no case flag.
				return new WildcardMatcher(propertyName, searchText);
			default:
			{
				string message = string.Format(CultureInfo.CurrentCulture, "Search match type not supported: {0}", matchType);
				throw new NotSupportedException(message);
			}
			}
		}
	}
}
