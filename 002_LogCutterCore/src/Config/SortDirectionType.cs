/*
 * Sort order, with Ascending as zero and so the default.
 */
namespace LogCutter.Core.Config
{
	public enum SortDirectionType
	{
		Ascending
		, Descending
	}
}
