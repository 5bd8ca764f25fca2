using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Threading;

using log4net;

using LogCutter.Core.Config;
using LogCutter.Core.Engine.Multithreaded;
using LogCutter.Core.Entities;
using LogCutter.Core.Parsing;
using LogCutter.Core.Search;
using LogCutter.Core.Search.Aggregate;
using LogCutter.Core.Threading;

namespace LogCutter.Core.Engine
{
	/// <summary>
	/// Engine capable of searching for lines that match the rules
	/// specified in the arguments. Multiple threads are used, but only 
	/// one for the actual search.
	/// </summary>
	public class SingleThreadedSearchEngine : SearchEngineBase
	{
		/// <summary>
		/// Per-file state: line numbers restart at 1 for each file, and the buffer holds the lines
		/// around the line being searched.
		/// </summary>
		private class SearchState
		{
			private readonly OverflowDictionary<long, Entity> m_LinesBuffer;
			private readonly ResultWriter m_Writer;

			public SearchState(ResultWriter writer, int capacity)
			{
				m_Writer = writer;
				// Capacity is the lines before plus the lines after plus one, so the buffer covers
				// one match together with its context.
				m_LinesBuffer = new OverflowDictionary<long, Entity>(capacity);
				ReadLineNumber = 1;
				SearchLineNumber = 1;
			}

			public OverflowDictionary<long, Entity> LinesBuffer
			{
				get { return m_LinesBuffer; }
			}

			public long ReadLineNumber { get; set; }
			public long SearchLineNumber { get; set; }
			public ResultWriter Writer
			{
				get { return m_Writer; }
			}
		}
		private const int ProgressUpdateMs = 2000;

		private static readonly ILog Logger = LogManager.GetLogger(typeof(SingleThreadedSearchEngine));

		private readonly List<IMatcher> m_Matchers = new List<IMatcher>();
		private readonly TimeSpanWrapper m_TimeSpanWrapper = new TimeSpanWrapper();

		private SearchContext m_Context;
		private FindFilesThread m_FindFilesThread;
		private int m_ProcessedFileCount;
		private long m_ProcessedLineCount;
		private long m_ProcessedSearchSizeBytes;
		private ReadFilesThread m_ReadFilesThread;
		private Stopwatch m_SearchTime = new Stopwatch();
		private SearchSummary m_SearchSummary;
		private ThreadEx m_SearchThread;
		private DateTime m_TimeOfLastProgressUpdate;

		/// <summary>
		/// Initialises an instance fof the search engine
		/// </summary>
		/// <param name="arguments">Search arguments</param>
		public SingleThreadedSearchEngine(Arguments arguments)
			: base(arguments)
		{
		}

		/// <summary>
		/// Begins a search using one thread per file and one thread to search for matches
		/// </summary>
		public override void SearchAsync()
		{
			if (m_SearchThread != null)
			{
				throw new InvalidOperationException("Cannot start a search when one is in progress");
			}

			m_SearchThread = new ThreadEx(ThreadSearch)
				{
					IsBackground = true,
					Name = "SearchThread"
				};
			m_SearchThread.Complete += SearchThreadComplete;
			m_SearchThread.ExceptionOccurred += ThreadExceptionHandler;

			m_SearchThread.Start();
		}

		private void ThreadExceptionHandler(object sender, ExceptionEventArgs e)
		{
			OnExceptionOccurred(e);
		}

		private void ThreadProgressUpdateHandler(object sender, ProgressEventArgs e)
		{
			OnProgressUpdate(e);
		}

		private void ThreadSearch()
		{
			try
			{
				OnStarted(new EventArgs());

				m_SearchSummary = Search();
			}
			catch (Exception ex)
			{
				if (ThreadBase.IsThreadAbort(ex))
				{
					m_SearchSummary = new SearchSummary(Arguments, "Cancelled");
				}
				else
				{
					OnExceptionOccurred(new ExceptionEventArgs(ex));
					m_SearchSummary = new SearchSummary(Arguments, "Errored: " + ex.Message);
				}
			}
		}

		/// <summary>
		/// Performs the actual search of the log files
		/// </summary>
		public SearchSummary Search()
		{
			StartSearch();
			using (var writer = new ResultWriter(Arguments.Results.OutputFile, Arguments.Results.UseExternalResultViewer))
			{
				writer.OnlyShowFilesWithMatches = Arguments.Results.OnlyShowFilesWithMatches;
				writer.PrintFileStartNotification = Arguments.Results.PrintFileStartNotification;
				writer.PrintFileSummaries = Arguments.Results.PrintFileSummaries;
				writer.PrintLineNumbers = Arguments.Results.PrintLineNumbers;
				writer.PrintSpaceBetweenMatches = Arguments.Results.PrintSpaceBetweenMatches;
				writer.WriteSearchStart();
				if (Arguments.Results.PrintArguments)
				{
					writer.WriteArguments(Arguments);
				}

				// Example: 2 lines before and 3 after give a capacity of 6.
				int bufferCapacity = Arguments.Results.LinesBeforeMatch
					+ Arguments.Results.LinesAfterMatch
					+ 1; // +1 for the search line

				List<Entity> lines;
				var currentFile = string.Empty;
				SearchState searchState = null;
				do
				{
					if (m_Context.DequeueLineToSearch(out lines))
					{
						foreach (Entity line in lines)
						{
							var fileName = line.File;
							// A change of file name flushes pending results and starts a new
							// buffer, so context lines never cross from one file into the next.
							if (fileName != currentFile)
							{
								SearchHeldBackLines(searchState);
								FinalizeBatch();
								writer.ChangeContainerName(fileName);
								searchState = new SearchState(writer, bufferCapacity);
								m_ProcessedFileCount++;
								currentFile = fileName;
							}

							// Every line goes into the buffer, which holds the lines before, the
							// line searched and the lines after, so WriteResult on the buffer prints
							// a match with its context.
							searchState.LinesBuffer[searchState.ReadLineNumber] = line;

							SearchLine(searchState, line);
						}

						if (CanRaiseProgressUpdate())
						{
							RaiseProgressUpdate(writer);
							// Flushing after each progress report means results reach the viewer
							// at least about every two seconds, not only when 1000 have built up.
							FinalizeBatch();
						}
					}
					else
					{
						Thread.Sleep(10);
					}
				}
				// The loop continues until cancelled, or until the reader thread has finished and
				// no queued batches remain. The flag is read before the count, since the reader
				// sets it only after queuing its last batch.
				while (!IsCancelled()
					&& (!m_Context.IsReadFilesThreadComplete || m_Context.LineBatchCountToSearch > 0));

				// Joining asks the find and read threads to stop, so a cancelled search leaves no
				// thread running and no file open; after a finished search they have already ended.
				ThreadBase.JoinAll(m_FindFilesThread, m_ReadFilesThread);

				SearchHeldBackLines(searchState);

				List<Entity> resultsList = new List<Entity>();
				foreach (IMatcher matcher in m_Matchers)
				{
					var aggregateMatcher = matcher as IAggregateMatcher;
					if (aggregateMatcher != null)
					{
						resultsList.AddRange(aggregateMatcher.FlushSummaries());
					}
					else
					{
						// Non-aggregate matchers only filter summaries produced by aggregate
						// matchers that came earlier in the list, so the order of the matchers
						// matters.
						for (var i = resultsList.Count - 1; i >= 0; i--)
						{
							var line = resultsList[i];
							if (!matcher.IsMatch(line))
							{
								resultsList.Remove(line);
							}
						}
					}
				}
				foreach (Entity result in resultsList)
				{
					AddToBatch(result);
					searchState.Writer.WriteResult(result);
				}
				string complete = FinalizeSearch(writer);
				return new SearchSummary(Arguments, complete);
			}
		}

		private void LogTiming(string name, Stopwatch elapsed, Stopwatch total)
		{
			LogTiming(name, elapsed.Elapsed, total.Elapsed);
		}

		private void LogTiming(string name, TimeSpan elapsed, TimeSpan total)
		{
			var percent = elapsed.TotalSeconds / total.TotalSeconds * 100;
			Logger.InfoFormat("{0}: {1} ({2:##0.#} %)", name, elapsed, percent);
		}
		/// <summary>
		/// Cancels a search
		/// </summary>
		public override void Cancel()
		{
			if (m_SearchThread == null)
			{
				throw new InvalidOperationException("No search thread has been started");
			}

			// Waits at most 500 ms for the search thread to end.
			m_SearchThread.Join(500);
		}

		private void SearchThreadComplete(object sender, EventArgs e)
		{
			OnComplete(new CompletionEventArgs(m_SearchSummary));

			// Clearing the thread lets SearchAsync be called again.
			m_SearchThread = null;
		}

		private void StartSearch()
		{
			// A second search on the same engine starts from nothing: no matchers, time or files
			// of the last one.
			m_Matchers.Clear();
			m_SearchTime.Restart();
			m_ProcessedFileCount = 0;
			// Null parsers are skipped; filters are added only when enabled. All matchers must
			// pass for a line to match.
			IMatcher parser1Matcher = ParserFactory.GetParser(Arguments.Input.Parser1.ParserType, "Text", Arguments.Input.Parser1.Pattern);
			if (parser1Matcher != null)
			{
				m_Matchers.Add(parser1Matcher);
			}
			IMatcher parser2Matcher = ParserFactory.GetParser(Arguments.Input.Parser2.ParserType, "Text", Arguments.Input.Parser2.Pattern);
			if (parser2Matcher != null)
			{
				m_Matchers.Add(parser2Matcher);
			}
			if (Arguments.Matching.Filter1.Enabled)
			{
				m_Matchers.Add(MatcherFactory.Instance.GetMatcher(Arguments.Matching.Filter1));
			}
			if (Arguments.Matching.Filter2.Enabled)
			{
				m_Matchers.Add(MatcherFactory.Instance.GetMatcher(Arguments.Matching.Filter2));
			}

			// The threads that find and read the files start once the matchers are built, so a bad
			// filter stops the search before any file is read; starting them here lets Search be
			// called directly as well as from the search thread.
			m_Context = new SearchContext();

			m_FindFilesThread = new FindFilesThread(Arguments, m_Context);
			m_FindFilesThread.ExceptionOccurred += ThreadExceptionHandler;
			m_FindFilesThread.ProgressUpdate += ThreadProgressUpdateHandler;
			m_FindFilesThread.IsBackground = true;
			m_FindFilesThread.Start();

			m_ReadFilesThread = new ReadFilesThread(Arguments, m_Context);

			m_ReadFilesThread.ExceptionOccurred += ThreadExceptionHandler;
			m_ReadFilesThread.ProgressUpdate += ThreadProgressUpdateHandler;
			m_ReadFilesThread.IsBackground = true;
			m_ReadFilesThread.Start();

			m_ProcessedLineCount = 0;
			m_ProcessedSearchSizeBytes = 0;
			// MinValue makes the first progress check pass at once.
			m_TimeOfLastProgressUpdate = DateTime.MinValue;
		}

		private string FinalizeSearch(ResultWriter writer)
		{
			FinalizeBatch();
			m_SearchTime.Stop();
			var completionReason = writer.WriteSummary(
				m_ProcessedLineCount,
				m_ProcessedSearchSizeBytes,
				IsCancelled());

			return completionReason;
		}

		private bool IsCancelled()
		{
			return m_SearchThread != null 
				&& m_SearchThread.IsStopping;
		}

		private void LogTime(string name, Stopwatch segment, Stopwatch total)
		{
			var percent = segment.Elapsed.TotalSeconds / total.Elapsed.TotalSeconds * 100;
			Logger.InfoFormat("{0}: {1}s ({2} %)", name, segment.Elapsed, percent);
		}

		private void SearchLine(SearchState state, Entity lineJustRead)
		{
			// With no after-context the line is searched as soon as it is read; otherwise
			// searching lags reading until LinesAfterMatch later lines are buffered.
			if (Arguments.Results.LinesAfterMatch == 0)
			{
				long lineSize = SearchBuffer(state, lineJustRead);
				m_ProcessedSearchSizeBytes += lineSize;
				// search it immediately
				state.SearchLineNumber++;
			}
			else if (state.LinesBuffer.Count > Arguments.Results.LinesAfterMatch)
			{
				long lineSize = SearchBuffer(state);
				m_ProcessedSearchSizeBytes += lineSize;
				state.SearchLineNumber++;
			}

			m_ProcessedLineCount++;
			state.ReadLineNumber++;
		}

		/// <summary>
		/// Lines still held back for their after-context are searched once no further lines of
		/// their file will arrive: at a change of file and at the end of the search.
		/// </summary>
		private void SearchHeldBackLines(SearchState state)
		{
			if (state != null)
			{
				while (state.SearchLineNumber < state.ReadLineNumber)
				{
					long lineSize = SearchBuffer(state);
					m_ProcessedSearchSizeBytes += lineSize;
					state.SearchLineNumber++;
				}
			}
		}

		private long SearchBuffer(SearchState state)
		{
			Entity searchLine = state.LinesBuffer[state.SearchLineNumber];
			return SearchBuffer(state, searchLine);
		}

		private long SearchBuffer(SearchState state, Entity searchLine)
		{
			// The returned length is added to the processed byte count that drives the progress
			// and time-remaining figures.
			var length = searchLine.Length;
			var isMatch = true;
			foreach (IMatcher matcher in m_Matchers)
			{
				if (!matcher.IsMatch(searchLine))
				{
					isMatch = false;
					break;
				}
			}

			if (isMatch)
			{
				state.Writer.WriteResult(GetContextLines(state));
				if (Arguments.Results.UseInternalResultViewer)
				{
					AddToBatch(searchLine);
				}
			}

			return length;
		}

		/// <summary>
		/// The buffered lines from LinesBeforeMatch before the line searched on. At the end of a
		/// file the buffer still holds older lines that no later line pushed out.
		/// </summary>
		private OverflowDictionary<long, Entity> GetContextLines(SearchState state)
		{
			var contextLines = new OverflowDictionary<long, Entity>(state.LinesBuffer.Capacity);
			foreach (long lineNumber in state.LinesBuffer.Keys)
			{
				if (lineNumber >= state.SearchLineNumber - Arguments.Results.LinesBeforeMatch)
				{
					contextLines[lineNumber] = state.LinesBuffer[lineNumber];
				}
			}
			return contextLines;
		}

		private bool CanRaiseProgressUpdate()
		{
			// Progress is reported at most once every 2000 ms.
			return DateTime.Now.Subtract(m_TimeOfLastProgressUpdate).TotalMilliseconds > ProgressUpdateMs;
		}

		private void RaiseProgressUpdate(ResultWriter writer)
		{
			string message;
			float percentage;
			GetProgressUpdate(writer.MatchCount, out message, out percentage);

			OnProgressUpdate(new ProgressEventArgs((int)percentage, message));

			m_TimeOfLastProgressUpdate = DateTime.Now;
		}

		private void GetProgressUpdate(long matchCount, out string message, out float percentageComplete)
		{
			double MBSearched = m_ProcessedSearchSizeBytes / 1024.0 / 1024;
			double MBPerSec = MBSearched / m_SearchTime.Elapsed.TotalSeconds;
			double MBRemaining = (m_Context.Stats.TotalSearchSizeBytes - m_ProcessedSearchSizeBytes) / 1024.0 / 1024;
			// Example: 100 MB left at 20 MB/s gives 5 seconds; zero speed gives zero rather than a
			// division by zero.
			TimeSpan remaining = TimeSpan.FromSeconds(MBPerSec > 0 ? MBRemaining / MBPerSec : 0);

			m_TimeSpanWrapper.Value = remaining;

			// Example: 50 of 200 MB processed gives 25.
			percentageComplete = m_ProcessedSearchSizeBytes;
			percentageComplete /= m_Context.Stats.TotalSearchSizeBytes;
			percentageComplete *= 100f;

			message = string.Format(CultureInfo.CurrentCulture, "Matches: {0:#,##0}, progress: {1:0.0}/{2:0.0}MB from {3}/{4} files ({5:##0}%), speed: {6:0.0}MB/s, time remaining: {7:hh:mm:ss}",
					matchCount,
					MBSearched,
					m_Context.Stats.TotalSearchSizeMB,
					m_ProcessedFileCount,
					m_Context.Stats.TotalSearchFileCount,
					percentageComplete,
					MBPerSec,
					m_TimeSpanWrapper
					);
		}
	}
}
