using LogCutter.Core.Config;
using LogCutter.Core.Sources;
using LogCutter.Core.Threading;

namespace LogCutter.Core.Engine.Multithreaded
{
	/// <summary>
	/// Resolves the source, queues every container it finds and then flags that finding is done.
	/// </summary>
	public class FindFilesThread : SearchThreadBase
	{
		public FindFilesThread(Arguments arguments, SearchContext context)
			: base(arguments, context)
		{
		}

		protected override void DoExecute()
		{
			try
			{
				base.Context.Source = SourceFactory.GetSource(base.Arguments);
				OnProgressUpdate(new ProgressEventArgs(0, string.Format("Looking for {0}s...", base.Context.Source.SearchContainerName)));
				base.Context.EnqueueFilesToSearch(base.Context.Source.GetSearchContainers());
			}
			finally
			{
				// Set last, so a reader seeing true knows every container is already queued, and
				// in finally so the reader also stops when finding fails, such as for a missing
				// folder.
				base.Context.IsFindFilesThreadComplete = true;
			}
		}
	}
}
