using System;
using LogCutter.Core.Threading;

namespace LogCutter.Core.Engine
{
	/// <summary>
	/// Stands for whichever engine it holds, so handlers hooked to its events once see the events
	/// of every engine put behind it.
	/// </summary>
	public class SearchEngineProxy : ISearchEngine
	{
		private ISearchEngine m_InnerEngine;

		public event EventHandler<CompletionEventArgs> Complete = delegate { };

		public event EventHandler<ExceptionEventArgs> ExceptionOccurred = delegate { };

		public event EventHandler<ProgressEventArgs> ProgressUpdate = delegate { };

		public event EventHandler<ResultEventArgs> ResultFound = delegate { };

		public event EventHandler<EventArgs> Started = delegate { };

		/// <summary>
		/// Setting a new engine unhooks the events of the one it replaces.
		/// </summary>
		public ISearchEngine InnerEngine
		{
			get
			{
				return m_InnerEngine;
			}
			set
			{
				if (m_InnerEngine != null)
				{
					m_InnerEngine.Complete -= InnerEngineComplete;
					m_InnerEngine.ExceptionOccurred -= InnerEngineExceptionOccurred;
					m_InnerEngine.ProgressUpdate -= InnerEngineProgressUpdate;
					m_InnerEngine.ResultFound -= InnerEngineResultFound;
					m_InnerEngine.Started -= InnerEngineStarted;
				}
				m_InnerEngine = value;
				if (m_InnerEngine != null)
				{
					m_InnerEngine.Complete += InnerEngineComplete;
					m_InnerEngine.ExceptionOccurred += InnerEngineExceptionOccurred;
					m_InnerEngine.ProgressUpdate += InnerEngineProgressUpdate;
					m_InnerEngine.ResultFound += InnerEngineResultFound;
					m_InnerEngine.Started += InnerEngineStarted;
				}
			}
		}

		public void SearchAsync()
		{
			InnerEngine.SearchAsync();
		}

		public void Cancel()
		{
			InnerEngine.Cancel();
		}

		// Each event is raised again with the proxy as its sender, the object its handlers were
		// registered on.
		private void InnerEngineComplete(object sender, CompletionEventArgs e)
		{
			Complete(this, e);
		}

		private void InnerEngineExceptionOccurred(object sender, ExceptionEventArgs e)
		{
			ExceptionOccurred(this, e);
		}

		private void InnerEngineProgressUpdate(object sender, ProgressEventArgs e)
		{
			ProgressUpdate(this, e);
		}

		private void InnerEngineResultFound(object sender, ResultEventArgs e)
		{
			ResultFound(this, e);
		}

		private void InnerEngineStarted(object sender, EventArgs e)
		{
			Started(this, e);
		}
	}
}
