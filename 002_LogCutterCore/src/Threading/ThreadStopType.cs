/*
 * Reasons a thread stopped: aborted, fatal error, stop signalled, or completed.
 */
namespace LogCutter.Core.Threading
{
	public enum ThreadStopType
	{
		Aborted
		, FatalError
		, StopSignaled
		, Completed
	}
}
