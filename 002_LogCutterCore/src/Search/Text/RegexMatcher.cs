namespace LogCutter.Core.Search.Text
{
    using System.Text.RegularExpressions;

    /// <summary>
    /// Matches when the regular expression finds a match in the property value.
    /// </summary>
    public class RegexMatcher : TextMatcherBase
    {
        #region Fields (1)

        private readonly Regex m_Regex;

        #endregion Fields

        #region Constructors (1)

        public RegexMatcher(string propertyName, string pattern, bool caseSensitive)
            : base(propertyName, pattern, caseSensitive)
        {
            // Built from the pattern as typed: SearchText may be upper-cased, which would change
            // escapes such as \d into \D. The case flag is ignored; the pattern says it with (?i).
            // A bad pattern throws ArgumentException here, when the matcher is built.
            m_Regex = new Regex(pattern);
        }

        #endregion Constructors

        #region Methods (1)

        protected override bool IsMatch(string text)
        {
            return m_Regex.IsMatch(text);
        }

        #endregion Methods
    }
}
