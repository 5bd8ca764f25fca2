/*
 * Kinds of parser that can be chosen, with None as zero.
 */
namespace LogCutter.Core.Config
{
	public enum ParserType
	{
		None
		, Log4Net
		, Regex
		, StandardLog4Net
	}
}
