using System;
using System.Globalization;
using LogCutter.Core.Config;
using LogCutter.Core.Search;

namespace LogCutter.Core.Parsing
{
	/// <summary>
	/// Maps each parser type to its parser; ParserType.None gives no parser at all.
	/// </summary>
	public static class ParserFactory
	{
		public static IMatcher GetParser(ParserType parserType, string propertyName, string pattern)
		{
			switch (parserType)
			{
			case ParserType.None:
				return null;
			case ParserType.Log4Net:
				return new Log4NetParser(propertyName, pattern);
			case ParserType.Regex:
				return new RegexParser(propertyName, pattern);
			case ParserType.StandardLog4Net:
				// The standard layout has a fixed pattern, so the given one is ignored.
				return new StandardLog4NetParser(propertyName);
			default:
			{
				string message = string.Format(CultureInfo.CurrentCulture, "Parser type not supported: {0}", parserType);
				throw new NotSupportedException(message);
			}
			}
		}
	}
}
