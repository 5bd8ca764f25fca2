namespace LogCutter.Core.Search.Text
{
    using System.Collections.Generic;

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
            // This uses exact string equality, so the caseSensitive argument does not change which
            // values count as repeats.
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
