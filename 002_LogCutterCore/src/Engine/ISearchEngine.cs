/*
 * A search run is started with SearchAsync and can be stopped with Cancel. It reports its start,
 * progress, each result found, any exceptions and its completion through events.
 */
using System;
using LogCutter.Core.Threading;

namespace LogCutter.Core.Engine
{
	public interface ISearchEngine
	{
		void SearchAsync();
		void Cancel();

		event EventHandler<CompletionEventArgs> Complete;
		event EventHandler<ExceptionEventArgs> ExceptionOccurred;
		event EventHandler<ProgressEventArgs> ProgressUpdate;
		event EventHandler<ResultEventArgs> ResultFound;
		event EventHandler<EventArgs> Started;
	}
}
