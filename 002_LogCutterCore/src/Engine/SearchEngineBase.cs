using System;
using System.Collections.Generic;

using LogCutter.Core.Config;
using LogCutter.Core.Entities;
using LogCutter.Core.Threading;

namespace LogCutter.Core.Engine
{
	/// <summary>
	/// Provides search logic that can be reused in different threading models
	/// </summary>
	public abstract class SearchEngineBase : ISearchEngine
	{
		/// <summary>
		/// Results are handed to the ResultFound event in lists of this many entities; the last
		/// partial list is sent by FinalizeBatch.
		/// </summary>
		private const int BatchSize = 1000;

		private readonly Arguments m_Arguments;

		/// <summary>
		/// Replaced with a new list each time a batch is raised, so a list passed to a handler is
		/// never added to again by the engine.
		/// </summary>
		private List<Entity> m_CurrentBatch = new List<Entity>();

		/// <summary>
		/// Initializes an instance of the search engine
		/// </summary>
		/// <param name="arguments"></param>
		protected SearchEngineBase(Arguments arguments)
		{
			if (arguments == null)
			{
				throw new ArgumentNullException("arguments");
			}

			m_Arguments = arguments;
		}

		/// <summary>
		/// Raised when an asynchronous search completes
		/// </summary>
		public event EventHandler<CompletionEventArgs> Complete = delegate { };

		/// <summary>
		/// Raised when an exception occurs during an asynchronous search
		/// </summary>
		public event EventHandler<ExceptionEventArgs> ExceptionOccurred = delegate { };

		/// <summary>
		/// Raised when progress is made during an asynchronous search
		/// </summary>
		public event EventHandler<ProgressEventArgs> ProgressUpdate = delegate { };

		/// <summary>
		/// Raised when matches are found during an asynchronous search
		/// </summary>
		public event EventHandler<ResultEventArgs> ResultFound = delegate { };

		/// <summary>
		/// Raised when an asynchronous search is started
		/// </summary>
		public event EventHandler<EventArgs> Started = delegate { };

		/// <summary>
		/// Gets the arguments for the search
		/// </summary>
		public Arguments Arguments
		{
			get { return m_Arguments; }
		}

		/// <summary>
		/// Cancels a search
		/// </summary>
		public abstract void Cancel();
		/// <summary>
		/// Begins a new search
		/// </summary>
		public abstract void SearchAsync();

		/// <summary>
		/// Adds a result to the current batch
		/// </summary>
		/// <param name="line">The result to add</param>
		protected void AddToBatch(Entity line)
		{
			m_CurrentBatch.Add(line);

			if (m_CurrentBatch.Count >= BatchSize)
			{
				// The full list is handed off and a fresh one started before the event is raised,
				// because handlers run on other threads and may still be reading it.
				var currentBatch = m_CurrentBatch;
				m_CurrentBatch = new List<Entity>();
				OnResultFound(new ResultEventArgs(m_Arguments, currentBatch));
			}
		}

		/// <summary>
		/// Send the final results from the search
		/// </summary>
		protected void FinalizeBatch()
		{
			// An empty batch is never raised, so calling this repeatedly (on file change, after
			// progress, at the end) sends nothing extra.
			if (m_CurrentBatch.Count > 0)
			{
				var currentBatch = m_CurrentBatch;
				m_CurrentBatch = new List<Entity>();
				OnResultFound(new ResultEventArgs(m_Arguments, currentBatch));
			}
		}

		/// <summary>
		/// Raises the Complete event
		/// </summary>
		/// <param name="e">Arguments for the event</param>
		protected virtual void OnComplete(CompletionEventArgs e)
		{
			CallEventAsynchronously(Complete, e);
		}

		/// <summary>
		/// Raises the ExceptionOccurred event
		/// </summary>
		/// <param name="e">Arguments for the event</param>
		protected virtual void OnExceptionOccurred(ExceptionEventArgs e)
		{
			CallEventAsynchronously(ExceptionOccurred, e);
		}

		/// <summary>
		/// Raises the ProgressUpdate event
		/// </summary>
		/// <param name="e">Arguments for the event</param>
		protected virtual void OnProgressUpdate(ProgressEventArgs e)
		{
			CallEventAsynchronously(ProgressUpdate, e);
		}

		/// <summary>
		/// Raises the ResultFound event
		/// </summary>
		/// <param name="e">Arguments for the event</param>
		protected virtual void OnResultFound(ResultEventArgs e)
		{
			CallEventAsynchronously(ResultFound, e);
		}

		/// <summary>
		/// Raises the Started event.
		/// </summary>
		/// <param name="e">Arguments for the event</param>
		protected virtual void OnStarted(EventArgs e)
		{
			// Raised on the calling thread and awaited, so its handlers, which clear the previous
			// results, are done before the first result of this search is raised.
			Started(this, e);
		}

		/// <summary>
		/// Each handler is started separately with BeginInvoke, so the caller does not wait and
		/// handlers may run concurrently and out of order; the empty default delegate means the
		/// invocation list is never empty.
		/// </summary>
		private void CallEventAsynchronously<T>(EventHandler<T> e, T args) where T : EventArgs
		{
			foreach (EventHandler<T> handler in e.GetInvocationList())
			{
				handler.BeginInvoke(this, args, null, null);
			}
		}
	}
}
