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
			base.Context.Source = SourceFactory.GetSource(base.Arguments);
			OnProgressUpdate(new ProgressEventArgs(0, string.Format("Looking for {0}s...", base.Context.Source.SearchContainerName)));
			base.Context.EnqueueFilesToSearch(base.Context.Source.GetSearchContainers());
			// Set last, so a reader seeing true knows every container is already queued.
			base.Context.IsFindFilesThreadComplete = true;
		}
	}
}
