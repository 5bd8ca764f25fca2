/*
 * Kinds of search source; FileSystem is the only member, so it is the default.
 */
namespace LogCutter.Core.Config
{
	public enum SearchSourceType
	{
		FileSystem
	}
}
