/*
 * Writes small sets of files into a temporary folder and checks which names FileSource.GetFiles
 * returns, and in what order, as the input settings change. The settings tested are a wildcard
 * filter, the log4net file-name sort with its direction and file count, and recursion with a
 * maximum folder depth.
 */
using System.IO;
using System.Linq;
using LogCutter.Core.Config;
using LogCutter.Core.Engine;
using LogCutter.Core.Search;
using LogCutter.Core.Search.Text;
using Xunit;

namespace LogCutter.Tests
{
    public class FileSourceTests
    {
        private static string[] GetFileNames(Arguments arguments)
        {
            // Only the names are compared, so the assertions don't depend on where the temporary
            // folder lives.
            return new FileSource(arguments).GetFiles().Select(Path.GetFileName).ToArray();
        }

        [Fact]
        public void FilterKeepsTheFilesThatMatchAnyOfItsAlternatives()
        {
            using (TempFolder folder = new TempFolder())
            {
                folder.Write("a.log");
                folder.Write("b.txt");
                folder.Write("c.csv");
                folder.Write("catalog");
                // Registered with MatcherFactory before Filter1 names it by its full class name.
                MatcherFactory.Instance.Register(typeof(WildcardMatcher));
                Arguments arguments = new Arguments();
                arguments.Input.InputFolder = folder.Path;
                arguments.Input.Filter1.MatchTypeClass = typeof(WildcardMatcher).FullName;
                // The semicolon separates alternatives, and a file is kept when any of them
                // matches. That drops c.csv, and also catalog, which contains "log" but not as an
                // extension.
                arguments.Input.Filter1.SearchText = "*.log;*.txt";

                Assert.Equal(new[] { "a.log", "b.txt" }, GetFileNames(arguments));
            }
        }

        [Fact]
        public void SortAndFileCountChooseTheFilesSearched()
        {
            using (TempFolder folder = new TempFolder())
            {
                folder.Write("app.log");
                folder.Write("app.log.1");
                folder.Write("app.log.2");
                folder.Write("app.log.10");
                Arguments arguments = new Arguments();
                arguments.Input.InputFolder = folder.Path;
                // The log4net sort orders by backup number. That puts app.log.10 after app.log.2,
                // where plain text order would place it between .1 and .2; descending then puts it
                // first.
                arguments.Input.SortType = FileSortType.Log4NetFileName;
                arguments.Input.SortDirection = SortDirectionType.Descending;

                Assert.Equal(new[] { "app.log.10", "app.log.2", "app.log.1", "app.log" }, GetFileNames(arguments));
                // A positive count keeps the first files of the sorted list: 2 gives app.log.10
                // and app.log.2.
                arguments.Input.FileCountToProcess = 2;
                Assert.Equal(new[] { "app.log.10", "app.log.2" }, GetFileNames(arguments));
                // A negative count keeps the last files instead: -3 drops app.log.10 and keeps the
                // other three in the same order.
                arguments.Input.FileCountToProcess = -3;
                Assert.Equal(new[] { "app.log.2", "app.log.1", "app.log" }, GetFileNames(arguments));
            }
        }

        [Fact]
        public void RecursionStopsAtTheMaximumFolderDepth()
        {
            using (TempFolder folder = new TempFolder())
            {
                folder.Write("top.log");
                folder.Write(Path.Combine("one", "one.log"));
                folder.Write(Path.Combine("one", "two", "two.log"));
                Arguments arguments = new Arguments();
                arguments.Input.InputFolder = folder.Path;
                // With the default depth, both sub-folder levels are searched.
                arguments.Input.Recurse = true;

                // Sorted by full path, so the sub-folders' files come first.
                Assert.Equal(new[] { "one.log", "two.log", "top.log" }, GetFileNames(arguments));
                // Depth 1 reaches "one" but not "one/two", so two.log drops out.
                arguments.Input.MaximumFolderDepth = 1;
                Assert.Equal(new[] { "one.log", "top.log" }, GetFileNames(arguments));
                // Without Recurse only the top folder is read, whatever the depth says.
                arguments.Input.Recurse = false;
                Assert.Equal(new[] { "top.log" }, GetFileNames(arguments));
            }
        }
    }
}
