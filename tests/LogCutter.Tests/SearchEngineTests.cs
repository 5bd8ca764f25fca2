/*
 * Runs SingleThreadedSearchEngine over temp folders of small log files and checks its summary
 * text, output file and events. CreateArguments sets up a search that writes matches to a file in
 * a second temp folder, with arguments, file start notices, summaries and line numbers turned off.
 * ReadResults then keeps only the tab-indented result lines. Tests that wait on engine events use
 * SpinWait, because the events can arrive on other threads.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using LogCutter.Core;
using LogCutter.Core.Config;
using LogCutter.Core.Engine;
using LogCutter.Core.Threading;
using Xunit;

namespace LogCutter.Tests
{
    public class SearchEngineTests
    {
        /// <summary>
        /// Slot 0 is a single seconds digit, slot 1 the level and slot 2 the message.
        /// </summary>
        private const string StandardLine = "2024-01-02 10:00:0{0},123 [main] {1} Some.Logger [ctx] - {2}";

        /// <summary>
        /// Arguments for a search of the folder that writes its results, one line each without
        /// line numbers or headers, to an output file outside the folder.
        /// </summary>
        private static Arguments CreateArguments(TempFolder folder, string outputFile)
        {
            Arguments arguments = new Arguments();
            arguments.Input.InputFolder = folder.Path;
            arguments.Results.OutputFile = outputFile;
            arguments.Results.UseExternalResultViewer = true;
            arguments.Results.PrintArguments = false;
            arguments.Results.PrintFileStartNotification = false;
            arguments.Results.PrintFileSummaries = false;
            arguments.Results.PrintLineNumbers = false;
            return arguments;
        }

        private static void SetFilter(MatcherArguments filter, SearchMatchType matchType, string propertyName, string searchText)
        {
            filter.Enabled = true;
            filter.MatchType = matchType;
            filter.PropertyName = propertyName;
            filter.SearchText = searchText;
        }

        /// <summary>
        /// The result lines of the output file, without the timestamped start and summary lines.
        /// </summary>
        private static string[] ReadResults(string outputFile)
        {
            // Result lines start with a tab, and every other line is dropped. Trim then removes
            // the tab.
            return File.ReadAllLines(outputFile).Where(line => line.StartsWith("\t")).Select(line => line.Trim()).ToArray();
        }

        [Fact]
        public void SearchFindsTheMatchingLinesAndWritesThemToTheOutputFile()
        {
            using (TempFolder folder = new TempFolder())
            using (TempFolder output = new TempFolder())
            {
                folder.Write("a.log", "first", "a hit here", "last");
                folder.Write("b.log", "HIT in b", "nothing");
                string outputFile = Path.Combine(output.Path, "out.txt");
                Arguments arguments = CreateArguments(folder, outputFile);
                SetFilter(arguments.Matching.Filter1, SearchMatchType.Contains, "Text", "hit");

                SearchSummary summary = new SingleThreadedSearchEngine(arguments).Search();

                // Five lines are read across both files and two match. The filter ignores case
                // here, so "HIT in b" counts.
                Assert.StartsWith("Search complete, found 2 matches, searched 5 lines", summary.Summary);
                Assert.Equal(new[] { "a hit here", "HIT in b" }, ReadResults(outputFile));
            }
        }

        [Fact]
        public void SearchingAgainWithTheSameEngineStartsAfresh()
        {
            using (TempFolder folder = new TempFolder())
            using (TempFolder output = new TempFolder())
            {
                folder.Write("a.log", "one", "two", "one");
                string outputFile = Path.Combine(output.Path, "out.txt");
                Arguments arguments = CreateArguments(folder, outputFile);
                // FirstUnique with empty text passes the first line of each distinct Text value:
                // from "one", "two", "one" it keeps "one" and "two".
                SetFilter(arguments.Matching.Filter1, SearchMatchType.FirstUnique, "Text", string.Empty);
                SingleThreadedSearchEngine engine = new SingleThreadedSearchEngine(arguments);

                engine.Search();
                engine.Search();

                // The first search's matcher has seen every value and would pass none of them.
                Assert.Equal(new[] { "one", "two" }, ReadResults(outputFile));
            }
        }

        [Fact]
        public void StandardLog4NetParserColumnsReachTheFilters()
        {
            using (TempFolder folder = new TempFolder())
            using (TempFolder output = new TempFolder())
            {
                // The first line has level INFO but "ERROR" in its message. Exact on Level must
                // skip it, which shows the filters read parsed columns rather than the whole line.
                folder.Write("app.log", string.Format(StandardLine, 1, "INFO", "ERROR in the message"), string.Format(StandardLine, 2, "ERROR", "failed"));
                string outputFile = Path.Combine(output.Path, "out.txt");
                Arguments arguments = CreateArguments(folder, outputFile);
                arguments.Input.Parser1.ParserType = ParserType.StandardLog4Net;
                SetFilter(arguments.Matching.Filter1, SearchMatchType.Exact, "Level", "ERROR");
                SetFilter(arguments.Matching.Filter2, SearchMatchType.Exact, "Message", "failed");

                new SingleThreadedSearchEngine(arguments).Search();

                Assert.Equal(new[] { string.Format(StandardLine, 2, "ERROR", "failed") }, ReadResults(outputFile));
            }
        }

        [Fact]
        public void AggregateListsOneSummaryPerValueThatTheCountFilterKeeps()
        {
            using (TempFolder folder = new TempFolder())
            using (TempFolder output = new TempFolder())
            {
                // The two files together hold INFO three times, ERROR twice and WARN once; the
                // plain line yields no level. Count > 1 keeps INFO 3 and ERROR 2 and drops WARN,
                // giving two matches listed in first-seen order.
                folder.Write("app.log", string.Format(StandardLine, 1, "INFO", "a"), string.Format(StandardLine, 2, "ERROR", "b"), string.Format(StandardLine, 3, "INFO", "c"), "not a log4net line");
                folder.Write("svc.log", string.Format(StandardLine, 4, "WARN", "d"), string.Format(StandardLine, 5, "INFO", "e"), string.Format(StandardLine, 6, "ERROR", "f"));
                string outputFile = Path.Combine(output.Path, "out.txt");
                Arguments arguments = CreateArguments(folder, outputFile);
                arguments.Input.Parser1.ParserType = ParserType.StandardLog4Net;
                SetFilter(arguments.Matching.Filter1, SearchMatchType.Aggregate, "Level", string.Empty);
                SetFilter(arguments.Matching.Filter2, SearchMatchType.GreaterThan, "Count", "1");

                SearchSummary summary = new SingleThreadedSearchEngine(arguments).Search();

                Assert.Contains("found 2 matches", summary.Summary);
                Assert.Equal(new[] { "Level: INFO, Count: 3", "Level: ERROR, Count: 2" }, ReadResults(outputFile));
            }
        }

        [Fact]
        public void ContextLinesSurroundEachMatchWithinItsFile()
        {
            using (TempFolder folder = new TempFolder())
            using (TempFolder output = new TempFolder())
            {
                folder.Write("a.log", "a1 hit", "a2", "a3", "a4", "a5 hit", "a6", "a7", "a8", "a9 hit");
                folder.Write("b.log", "b1", "b2 hit");
                string outputFile = Path.Combine(output.Path, "out.txt");
                Arguments arguments = CreateArguments(folder, outputFile);
                // With 2 lines before and 1 after: a1 brings in a2, a5 brings in a3, a4 and a6,
                // and a9 brings in a7 and a8. b2 brings in only b1, because context does not cross
                // into a.log. Every line of a.log is listed once and in order.
                arguments.Results.LinesBeforeMatch = 2;
                arguments.Results.LinesAfterMatch = 1;
                SetFilter(arguments.Matching.Filter1, SearchMatchType.Contains, "Text", "hit");

                new SingleThreadedSearchEngine(arguments).Search();

                // a9 is held back for its after-context when b.log starts, and is still searched.
                Assert.Equal(
                    new[] { "a1 hit", "a2", "a3", "a4", "a5 hit", "a6", "a7", "a8", "a9 hit", "b1", "b2 hit" },
                    ReadResults(outputFile));
            }
        }

        [Fact]
        public void MissingFolderEndsTheSearchAndReportsTheError()
        {
            using (TempFolder output = new TempFolder())
            {
                Arguments arguments = new Arguments();
                // The folder does not exist, and no filter or output file is set.
                arguments.Input.InputFolder = Path.Combine(output.Path, "missing");
                SingleThreadedSearchEngine engine = new SingleThreadedSearchEngine(arguments);
                ExceptionEventArgs error = null;
                engine.ExceptionOccurred += (sender, e) => error = e;

                // Search returns normally with a zero-line summary. The error arrives separately
                // through ExceptionOccurred, hence the wait.
                SearchSummary summary = engine.Search();

                Assert.Contains("searched 0 lines", summary.Summary);
                Assert.True(SpinWait(() => error != null));
                Assert.IsType<DirectoryNotFoundException>(error.Exception);
            }
        }

        [Fact]
        public void SearchAsyncRaisesItsEventsAndCancelEndsTheSearch()
        {
            using (TempFolder folder = new TempFolder())
            {
                // Half a million lines keep the search running after the first result arrives, so
                // Cancel can still interrupt it.
                string[] lines = new string[500000];
                for (int i = 0; i < lines.Length; i++)
                {
                    lines[i] = "line " + i + " of a large file";
                }
                folder.Write("big.log", lines);
                Arguments arguments = new Arguments();
                arguments.Input.InputFolder = folder.Path;
                // A line ends with "0 of a large file" only when its number ends in 0, so every
                // tenth line matches.
                SetFilter(arguments.Matching.Filter1, SearchMatchType.EndsWith, "Text", "0 of a large file");
                SingleThreadedSearchEngine engine = new SingleThreadedSearchEngine(arguments);
                bool started = false;
                int found = 0;
                string summary = null;
                engine.Started += (sender, e) => started = true;
                // ResultFound can be raised on another thread, so the count is added atomically.
                engine.ResultFound += (sender, e) => Interlocked.Add(ref found, e.Lines.Count);
                engine.Complete += (sender, e) => summary = e.Summary.Summary;

                // SearchAsync returns at once, and the search is cancelled as soon as any result
                // has come in.
                engine.SearchAsync();
                Assert.True(SpinWait(() => found > 0));
                engine.Cancel();

                Assert.True(SpinWait(() => summary != null));
                Assert.True(started);
                Assert.StartsWith("Search cancelled", summary);
                // The thread that reads the file, and so holds it open, has ended with the search.
                ThreadBase reader = (ThreadBase)typeof(SingleThreadedSearchEngine).GetField("m_ReadFilesThread", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(engine);
                Assert.False(reader.IsAlive);
            }
        }

        [Fact]
        public void ContextBufferKeepsItsEntriesWhenAKeyIsSetAgain()
        {
            // Built with 2, so the two keys fill it. Setting key 2 again must replace its value
            // without pushing out key 1, and the keys stay in insertion order.
            OverflowDictionary<long, string> buffer = new OverflowDictionary<long, string>(2);
            buffer[1] = "a";
            buffer[2] = "b";
            buffer[2] = "c";

            Assert.Equal(new long[] { 1, 2 }, buffer.Keys.ToArray());
            Assert.Equal("c", buffer[2]);
        }

        /// <summary>
        /// Engine events are raised asynchronously, so the test waits a little for them.
        /// </summary>
        internal static bool SpinWait(System.Func<bool> condition)
        {
            // SpinUntil polls until the condition holds or 30 seconds pass, and returns whether it
            // held.
            return System.Threading.SpinWait.SpinUntil(condition, 30000);
        }
    }
}
