/*
 * Ways a search text is compared against a value. None is zero. Description attributes supply
 * display names for every member but None, Contains, Exact, Regex and Wildcard.
 */
using System.ComponentModel;

namespace LogCutter.Core.Config
{
	public enum SearchMatchType
	{
		None
		, Contains
		, [Description("Starts With")]StartsWith
		, [Description("Ends With")]EndsWith
		, Exact
		, Regex
		, Wildcard
		, [Description("Greater")]GreaterThan
		, [Description("Greater Or Equal")]GreaterThanOrEqualTo
		, [Description("Less")]LessThan
		, [Description("Less Or Equal")]LessThanOrEqualTo
		, [Description("First Unique")]FirstUnique
		, [Description("Aggregate")]Aggregate
	}
}
