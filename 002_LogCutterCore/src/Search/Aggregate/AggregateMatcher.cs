namespace LogCutter.Core.Search.Aggregate
{
    using System.Collections.Generic;
    using System.Globalization;
    using LogCutter.Core.Entities;

    /// <summary>
    /// Stateful: counts the lines for each distinct value of its property while the search runs and
    /// lists no line itself; FlushSummaries then gives one summary entity per value, in the order
    /// the values were first seen. Only values that contain the search text are counted, and all
    /// values are when it is empty.
    /// </summary>
    public class AggregateMatcher : FilterMatcherBase, IAggregateMatcher
    {
        #region Constants (1)

        public const string PropertyNameCount = "Count";

        #endregion Constants

        #region Fields (2)

        private readonly Dictionary<string, long> m_Counts = new Dictionary<string, long>();

        private readonly List<string> m_Values = new List<string>();

        #endregion Fields

        #region Constructors (1)

        public AggregateMatcher(string propertyName, string searchText, bool caseSensitive)
            : base(propertyName, searchText, caseSensitive)
        {
        }

        #endregion Constructors

        #region Methods (3)

        // Public Methods (3)

        /// <summary>
        /// Names the Count property of the summaries, so later filters can offer it.
        /// </summary>
        public override string[] GetProperties()
        {
            return new[] { PropertyNameCount };
        }

        /// <summary>
        /// Counts the line and always returns false, so no line is listed or written.
        /// </summary>
        public override bool IsMatch(Entity entity)
        {
            if (entity.ContainsValue(PropertyName))
            {
                string value = entity.GetValueString(PropertyName);
                // SearchText is upper-cased when case is ignored, so the value is upper-cased too.
                string comparedValue = CaseSensitive ? value : value.ToUpper(CultureInfo.CurrentCulture);
                if (comparedValue.Contains(SearchText))
                {
                    long count;
                    if (!m_Counts.TryGetValue(value, out count))
                    {
                        m_Values.Add(value);
                    }
                    m_Counts[value] = count + 1;
                }
            }

            return false;
        }

        public Entity[] FlushSummaries()
        {
            List<Entity> summaries = new List<Entity>();
            foreach (string value in m_Values)
            {
                string count = m_Counts[value].ToString(CultureInfo.CurrentCulture);
                Entity summary = new Entity();
                summary.SetValue(PropertyName, value);
                // Stored as text, like the parsed values, so text and numeric filters both read it.
                summary.SetValue(PropertyNameCount, count);
                summary.Text = string.Format(CultureInfo.CurrentCulture, "{0}: {1}, {2}: {3}", PropertyName, value, PropertyNameCount, count);
                summaries.Add(summary);
            }

            m_Values.Clear();
            m_Counts.Clear();
            return summaries.ToArray();
        }

        #endregion Methods
    }
}
