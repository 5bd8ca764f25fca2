/*
 * Splits a line of the form "date time [thread] level logger [context] - message" into named
 * groups, whose names are the public constants.
 */
namespace LogCutter.Core.Parsing
{
	public class StandardLog4NetParser : RegexParser
	{
		public const string GroupNameTime = "Time";

		public const string GroupNameThread = "Thread";

		public const string GroupNameLevel = "Level";

		public const string GroupNameLogger = "Logger";

		public const string GroupNameThreadContext = "ThreadContext";

		public const string GroupNameMessage = "Message";

		/// <summary>
		/// Time is a date, whitespace, then hh:mm:ss,fff. Thread is the text inside the first
		/// brackets, and Level is one word. Logger runs up to the next '['. Message takes the rest
		/// of the line. The constructor passes this same text.
		/// </summary>
		private const string Pattern = "(?<Time>[\\d]{4}-[\\d]{2}-[\\d]{2}\\s+[\\d]{2}:[\\d]{2}:[\\d]{2},[\\d]{3})\\s+\\[(?<Thread>[^\\]]+)\\]\\s+(?<Level>[\\w]+)\\s+(?<Logger>[^\\[]+)\\s+\\[(?<ThreadContext>[^\\[]+)]\\s+-\\s+(?<Message>.*)$";

		public StandardLog4NetParser(string propertyName)
			: base(propertyName, "(?<Time>[\\d]{4}-[\\d]{2}-[\\d]{2}\\s+[\\d]{2}:[\\d]{2}:[\\d]{2},[\\d]{3})\\s+\\[(?<Thread>[^\\]]+)\\]\\s+(?<Level>[\\w]+)\\s+(?<Logger>[^\\[]+)\\s+\\[(?<ThreadContext>[^\\[]+)]\\s+-\\s+(?<Message>.*)$")
		{
		}
	}
}
