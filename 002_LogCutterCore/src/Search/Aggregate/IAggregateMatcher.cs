/*
 * A matcher that hands back its summary entities as an array.
 */
using LogCutter.Core.Entities;

namespace LogCutter.Core.Search.Aggregate
{
	public interface IAggregateMatcher
	{
		Entity[] FlushSummaries();
	}
}
