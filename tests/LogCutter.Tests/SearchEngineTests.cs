using System;
using System.IO;
using LogCutter.Core.Config;
using LogCutter.Core.Engine;
using Xunit;

namespace LogCutter.Tests
{
    public class SearchEngineTests
    {
        [Fact]
        public void Probe()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllLines(Path.Combine(folder, "a.log"), new[] { "a1", "a2", "a3 hit", "a4", "a5", "a6", "a7 hit" });
            File.WriteAllLines(Path.Combine(folder, "b.log"), new[] { "b1 hit", "b2", "b3" });
            var arguments = new Arguments();
            arguments.Input.InputFolder = folder;
            arguments.Results.OutputFile = Path.GetTempFileName();
            arguments.Results.UseExternalResultViewer = true;
            arguments.Results.LinesBeforeMatch = 2;
            arguments.Results.LinesAfterMatch = 1;
            arguments.Results.PrintArguments = false;
            arguments.Matching.Filter1.Enabled = true;
            arguments.Matching.Filter1.MatchType = SearchMatchType.Contains;
            arguments.Matching.Filter1.PropertyName = "Text";
            arguments.Matching.Filter1.SearchText = "hit";
            var engine = new SingleThreadedSearchEngine(arguments);
            var done = new System.Threading.ManualResetEvent(false);
            string summary = null;
            engine.Complete += (s, e) => { summary = e.Summary.Summary; done.Set(); };
            engine.SearchAsync();
            done.WaitOne(10000);
            Console.WriteLine(summary);
            Console.WriteLine(File.ReadAllText(arguments.Results.OutputFile));
        }
    }
}
