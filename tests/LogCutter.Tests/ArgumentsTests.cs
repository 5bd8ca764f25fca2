/*
 * Round-trips a filled Arguments through XmlSerializerWrapper in a temporary folder. TryLoad fails
 * first because no file exists yet. Then Save writes the file, and TryLoad reads back each
 * setting, including a highlight rule's colours.
 */
using System.Drawing;
using System.IO;
using LogCutter.Core.Config;
using LogCutter.Core.ConfigStorage;
using LogCutter.Core.Search.Text;
using Xunit;

namespace LogCutter.Tests
{
    public class ArgumentsTests
    {
        [Fact]
        public void SaveThenTryLoadGivesTheSameSettings()
        {
            using (TempFolder folder = new TempFolder())
            {
                XmlSerializerWrapper<Arguments> serializer = new XmlSerializerWrapper<Arguments>();
                string fileName = Path.Combine(folder.Path, "settings.xml");
                Arguments saved = new Arguments();
                saved.InputFolders.Add("/logs");
                saved.Input.InputFolder = "/logs";
                saved.Input.MaximumFolderDepth = 2;
                saved.Input.Parser1.ParserType = ParserType.Regex;
                saved.Input.Parser1.Pattern = "(?<Level>\\w+)";
                // The filter stores its matcher as a full class name; the test reads it back as a
                // type through MatchTypeClassTypeWrapped.
                saved.Matching.Filter1.MatchTypeClass = typeof(ContainsMatcher).FullName;
                saved.Matching.Filter1.InvertMatch = true;
                saved.Results.LinesAfterMatch = 3;
                // ForeColour is left as Color.Empty, which ForeColourArgb writes as 0 and reads
                // back from 0 as unset.
                HighlightRule rule = new HighlightRule { Enabled = true, BackColour = Color.Red };
                saved.Highlights.Profiles = new[] { new HighlightProfile { Enabled = true, Name = "errors", Rules = new[] { rule } } };
                Arguments loaded;

                // Nothing has been saved yet, so TryLoad must report false here rather than throw.
                Assert.False(Arguments.TryLoad(serializer, fileName, out loaded));
                saved.Save(serializer, fileName);
                Assert.True(Arguments.TryLoad(serializer, fileName, out loaded));

                Assert.Equal(new[] { "/logs" }, new[] { loaded.InputFolders[0] });
                Assert.Equal("/logs", loaded.Input.InputFolder);
                Assert.Equal(2, loaded.Input.MaximumFolderDepth);
                Assert.Equal(ParserType.Regex, loaded.Input.Parser1.ParserType);
                Assert.Equal("(?<Level>\\w+)", loaded.Input.Parser1.Pattern);
                Assert.Equal(typeof(ContainsMatcher), loaded.Matching.Filter1.MatchTypeClassTypeWrapped.Value);
                Assert.True(loaded.Matching.Filter1.InvertMatch);
                Assert.Equal(3, loaded.Results.LinesAfterMatch);
                HighlightRule loadedRule = loaded.Highlights.Profiles[0].Rules[0];
                // Compared as ARGB numbers, because a Color rebuilt from an integer does not equal
                // the named Color.Red even with the same channels.
                Assert.Equal(Color.Red.ToArgb(), loadedRule.BackColour.ToArgb());
                // An unset colour stays unset rather than coming back transparent.
                Assert.Equal(Color.Empty, loadedRule.ForeColour);
            }
        }
    }
}
