using System;
using LogCutter.Core.Config;
using LogCutter.Core.Entities;
using LogCutter.Core.Parsing;
using LogCutter.Core.Search;
using LogCutter.Core.Search.Aggregate;
using LogCutter.Core.Search.Numeric;
using LogCutter.Core.Search.Text;
using Xunit;

namespace LogCutter.Tests
{
    public class MatcherTests
    {
        private static Entity Line(string text)
        {
            // The fourth argument is the text's length.
            return new LineEntityWrapper("app.log", 1, text, text.Length).Entity;
        }

        private static bool IsMatch(SearchMatchType matchType, string searchText, bool caseSensitive, string text)
        {
            return MatcherFactory.Instance.GetMatcher(matchType, null, "Text", searchText, caseSensitive, false).IsMatch(Line(text));
        }

        [Fact]
        public void ContainsMatchesAnywhereAndIgnoresCaseUnlessAsked()
        {
            // With case ignored, "err" finds "ERROR". With case sensitivity on, only "ERR" does.
            Assert.True(IsMatch(SearchMatchType.Contains, "err", false, "an ERROR here"));
            Assert.False(IsMatch(SearchMatchType.Contains, "err", true, "an ERROR here"));
            Assert.True(IsMatch(SearchMatchType.Contains, "ERR", true, "an ERROR here"));
            Assert.False(IsMatch(SearchMatchType.Contains, "warn", false, "an ERROR here"));
        }

        [Fact]
        public void StartsWithMatchesOnlyTheStart()
        {
            Assert.True(IsMatch(SearchMatchType.StartsWith, "error", false, "ERROR at start"));
            Assert.False(IsMatch(SearchMatchType.StartsWith, "error", true, "ERROR at start"));
            // "start" appears in the text but not at its start, so it fails.
            Assert.False(IsMatch(SearchMatchType.StartsWith, "start", false, "ERROR at start"));
        }

        [Fact]
        public void EndsWithMatchesOnlyTheEnd()
        {
            // "START" matches the trailing "start" only when case is ignored. "error" appears only
            // at the start, so it fails.
            Assert.True(IsMatch(SearchMatchType.EndsWith, "START", false, "ERROR at start"));
            Assert.False(IsMatch(SearchMatchType.EndsWith, "START", true, "ERROR at start"));
            Assert.False(IsMatch(SearchMatchType.EndsWith, "error", false, "ERROR at start"));
        }

        [Fact]
        public void RegexKeepsItsPatternAsTypedAndRejectsABadOne()
        {
            // Upper-casing the pattern would turn \d into \D.
            Assert.True(IsMatch(SearchMatchType.Regex, @"id=\d+", false, "user id=42"));
            // A false caseSensitive does not make a regex ignore case: "error" misses "ERROR", and
            // ignoring case needs the inline (?i) option.
            Assert.False(IsMatch(SearchMatchType.Regex, "error", false, "ERROR"));
            Assert.True(IsMatch(SearchMatchType.Regex, "(?i)error", true, "ERROR"));
            // The lambda covers both building and matching, so the ArgumentException from an
            // invalid pattern is caught wherever it is raised.
            Assert.Throws<ArgumentException>(() => IsMatch(SearchMatchType.Regex, "([", false, "x"));
        }

        [Fact]
        public void NumericMatchersCompareNumbersAndRejectText()
        {
            // The line's value is the left operand: 10 > 9 passes, 10 > 10 does not, and 10 <= 10
            // does.
            Assert.True(IsMatch(SearchMatchType.GreaterThan, "9", false, "10"));
            Assert.False(IsMatch(SearchMatchType.GreaterThan, "10", false, "10"));
            Assert.True(IsMatch(SearchMatchType.LessThanOrEqualTo, "10", false, "10"));
            // Line text that is not a number simply fails to match, whereas a search text that is
            // not a number throws FormatException.
            Assert.False(IsMatch(SearchMatchType.LessThan, "10", false, "not a number"));
            Assert.Throws<FormatException>(() => IsMatch(SearchMatchType.GreaterThan, "ten", false, "10"));
            float value;
            // Asking for a property the entity does not have returns false and sets the out value
            // to 0.
            Assert.False(Line("10").TryGetSingleValue("Missing", out value));
            Assert.Equal(0f, value);
        }

        [Fact]
        public void StandardLog4NetParserSplitsALineWhateverItsMessageHolds()
        {
            // The message contains a "$" and must come through unchanged. IsMatch fills Level and
            // Message on the same entity it is given.
            Entity line = Line("2024-01-02 10:00:01,456 [main] ERROR Some.Logger [ctx] - cost $5 failed");

            Assert.True(ParserFactory.GetParser(ParserType.StandardLog4Net, "Text", null).IsMatch(line));
            Assert.Equal("ERROR", line.Level);
            Assert.Equal("cost $5 failed", line.Message);
        }

        [Fact]
        public void RegisteredClassIsBuiltByNameAndInvertedOnRequest()
        {
            // Registering a type lets MatchTypeClass select it by full name. Here WildcardMatcher
            // is used even though MatchType says Contains, and "*.log" matches the line's file
            // name app.log.
            MatcherFactory.Instance.Register(typeof(WildcardMatcher));
            MatcherFactory.Instance.Register(typeof(LessThanOrEqualToMatcher));
            MatcherArguments arguments = new MatcherArguments { MatchType = SearchMatchType.Contains, PropertyName = "FileName", SearchText = "*.log" };
            arguments.MatchTypeClass = typeof(WildcardMatcher).FullName;

            Assert.True(MatcherFactory.Instance.GetMatcher(arguments).IsMatch(Line("x")));
            arguments.InvertMatch = true;
            Assert.False(MatcherFactory.Instance.GetMatcher(arguments).IsMatch(Line("x")));
            arguments.MatchTypeClass = "No.Such.Matcher";
            // An unknown class name fails when the matcher is built, not when it is used.
            Assert.Throws<NotSupportedException>(() => MatcherFactory.Instance.GetMatcher(arguments));
        }

        [Fact]
        public void AggregateCountsTheValuesThatContainTheTextAndListsNoLine()
        {
            Entity error = Line("e1");
            error.Level = "ERROR";
            Entity warn = Line("w1");
            warn.Level = "WARN";
            // Aggregating Level with text "r": ERROR and WARN both contain "r", so both are
            // counted. IsMatch returns false for every line here, so no source line is listed, and
            // a line without a Level adds nothing. FlushSummaries then gives one entity per value
            // in first-seen order, with Count as text: ERROR 2, WARN 1.
            IMatcher matcher = MatcherFactory.Instance.GetMatcher(SearchMatchType.Aggregate, null, "Level", "r", false, false);

            Assert.False(matcher.IsMatch(error));
            Assert.False(matcher.IsMatch(warn));
            Assert.False(matcher.IsMatch(error));
            Assert.False(matcher.IsMatch(Line("no level")));
            Assert.Equal(new[] { "Count" }, matcher.GetProperties());

            Entity[] summaries = ((IAggregateMatcher)matcher).FlushSummaries();
            Assert.Equal(2, summaries.Length);
            Assert.Equal("ERROR", summaries[0].Level);
            Assert.Equal("2", summaries[0].GetValueString("Count"));
            Assert.Equal("WARN", summaries[1].Level);
            Assert.Equal("1", summaries[1].GetValueString("Count"));
        }
    }
}
