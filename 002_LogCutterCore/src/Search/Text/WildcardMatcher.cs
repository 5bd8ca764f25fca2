namespace LogCutter.Core.Search.Text
{
    using System.Text.RegularExpressions;

    public class WildcardMatcher : TextMatcherBase
    {
        #region Fields (1)

        private readonly Regex m_Regex;

        #endregion Fields

        #region Constructors (1)

        public WildcardMatcher(string propertyName, string wildcard)
            : base(propertyName, wildcard, false)
        {
            // Matching is always case-insensitive. The base class is told false, so SearchText
            // holds the upper-cased wildcard.
            this.m_Regex = new Regex(RegexPatternFromWildcard(wildcard), RegexOptions.IgnoreCase);
        }

        #endregion Constructors

        #region Methods (2)

        // Protected Methods (1) 

        protected override bool IsMatch(string text)
        {
            var match = this.m_Regex.Match(text);
            return match.Success;
        }

        // Private Methods (1) 

        private static string RegexPatternFromWildcard(string wildcard)
        {
            // Example: "*.log" splits into "*" and "log" and becomes (^|/|\\).*[.]log$. The
            // prefix lets a match begin at the start or after a slash or backslash, and $ anchors
            // the end. Other regex characters pass through unescaped.
            var pattern = string.Empty;
            var split = wildcard.Split('.');
            foreach (var part in split)
            {
                if (pattern.Length > 0)
                {
                    pattern += @"[.]";
                }

                pattern += part.Replace("*", ".*");
            }

            pattern = pattern.Insert(0, @"(^|/|\\)");
            pattern += "$";
            return pattern;
        }

        #endregion Methods
    }
}
