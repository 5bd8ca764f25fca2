/*
 * Extracts values from one property of an entity with a regular expression. Each capture group
 * other than the whole match becomes a value on the entity under that group's name. GetProperties
 * reports those group names, so callers can learn which properties parsing may add.
 */
namespace LogCutter.Core.Parsing
{
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using LogCutter.Core.Entities;

    public class RegexParser : ParserBase
    {
        #region Fields (2)

        private readonly List<string> m_GroupNames = new List<string>();
        private readonly Regex m_Regex;

        #endregion Fields

        #region Constructors (1)

        public RegexParser(string propertyName, string pattern)
            : base(propertyName)
        {
            // Compiled makes construction slower but makes the matching that runs on every entity
            // faster.
            m_Regex = new Regex(pattern, RegexOptions.Compiled);
            // GetGroupNames includes "0" for the whole match and lists unnamed groups by number.
            // For example, (?<level>\w+) (\d+) gives 0, 1, level, and after skipping "0" the list
            // is 1, level.
            var groupNames = m_Regex.GetGroupNames();
            foreach (var groupName in groupNames)
            {
                if (groupName != "0")
                {
                    m_GroupNames.Add(groupName);
                }
            }
        }

        #endregion Constructors

        #region Properties (2)

        protected List<string> GroupNames
        {
            get { return m_GroupNames; }
        }

        protected Regex Regex
        {
            get { return m_Regex; }
        }

        #endregion Properties

        #region Methods (3)

        // Public Methods (1) 

        public override string[] GetProperties()
        {
            return m_GroupNames.ToArray();
        }

        // Protected Methods (1) 

        protected override void Parse(Entity entity)
        {
            var match = Regex.Match(entity.GetValueString(PropertyName));

            // A failed match leaves the entity unchanged. A group that took no part in the match
            // is skipped, so any earlier value under that name stays.
            if (match.Success)
            {
                foreach (var groupName in GroupNames)
                {
                    if (match.Groups[groupName].Success)
                    {
                        entity.SetValue(groupName, match.Groups[groupName].Value);
                    }
                }
            }
        }

        #endregion Methods
    }
}
