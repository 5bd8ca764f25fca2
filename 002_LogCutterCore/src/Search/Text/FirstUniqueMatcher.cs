namespace LogCutter.Core.Search.Text
{
    using System.Collections.Generic;
    using System.Globalization;

    /// <summary>
    /// Stateful: it matches only the first entity carrying each value. One instance must see every
    /// entity of a search, in order. The remembered list grows with each distinct value.
    /// </summary>
    public class FirstUniqueMatcher : TextMatcherBase
    {
        #region Fields (1)

        private readonly List<string> m_UniqueValues = new List<string>();

        #endregion Fields

        #region Constructors (1)

        public FirstUniqueMatcher(string propertyName, bool caseSensitive)
            : base(propertyName, string.Empty, caseSensitive)
        {
        }

        #endregion Constructors

        #region Methods (1)

        // Protected Methods (1) 

        protected override bool IsMatch(string text)
        {
            bool match;
            // Without case sensitivity values are kept upper-cased, as the search text is, so
            // values that differ only in case count as repeats.
            if (!CaseSensitive)
            {
                text = text.ToUpper(CultureInfo.CurrentCulture);
            }
            if (m_UniqueValues.Contains(text))
            {
                match = false;
            }
            else
            {
                match = true;
                m_UniqueValues.Add(text);
            }

            return match;
        }

        #endregion Methods
    }
}
