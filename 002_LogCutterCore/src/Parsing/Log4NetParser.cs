/*
 * Turns a log4net-style layout pattern into a regex and passes that regex to RegexParser. It
 * escapes square brackets, then replaces %date, %thread and %-logger with named groups.
 */
using System;

namespace LogCutter.Core.Parsing
{
	public class Log4NetParser : RegexParser
	{
		public Log4NetParser(string propertyName, string log4netPattern)
			: base(propertyName, ConvertLog4netPatternToRegex(log4netPattern))
		{
		}

		private static string ConvertLog4netPatternToRegex(string log4netPattern)
		{
			string text = log4netPattern;
			// Brackets are escaped before the groups are added, so the brackets inside the groups'
			// own character classes stay unescaped.
			text = text.Replace("[", "\\[");
			text = text.Replace("]", "\\]");
			// Only the date part goes into the Date group; the time that follows is matched but
			// not captured.
			text = text.Replace("%date", "(?<Date>[\\d]{4}-[\\d]{2}-[\\d]{2})\\s+[\\d]{2}:[\\d]{2}:[\\d]{2},[\\d]{3}");
			text = text.Replace("%thread", "(?<Thread>[^\\]]+)");
			text = text.Replace("%-logger", "(?<Logger>[^\\[]+)");
			return text;
		}
	}
}
