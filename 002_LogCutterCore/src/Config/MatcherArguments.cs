using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace LogCutter.Core.Config
{
    /// <summary>
    /// Settings for one matcher rule; MatchType changes raise change events for both the enum and
    /// its wrapper.
    /// </summary>
    public class MatcherArguments : PropertyNotifierBase
    {
        private SearchMatchType m_MatchType;

        /// <summary>
        /// Whether to take into account character case when matching.  This is ignored if the match type is
        /// SearchMatchType.Regex.
        /// </summary>
        public bool CaseSensitive { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled.
        /// </summary>
        /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
        public bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets the type of the match.
        /// </summary>
        /// <value>The type of the match.</value>
        public SearchMatchType MatchType
        {
            get
            {
                return m_MatchType;
            }
            set
            {
                if (m_MatchType != value)
                {
                    m_MatchType = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("MatchType"));
                    // The wrapper is computed from MatchType, so its change must be announced too
                    // or bound views show the old value.
                    OnPropertyChanged(new PropertyChangedEventArgs("MatchTypeWrapped"));
                }
            }
        }

        /// <summary>
        /// Not serialized and hidden from the grid because it only mirrors MatchType.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public EnumWrapper<SearchMatchType> MatchTypeWrapped
        {
            get
            {
                // A new wrapper is made on every read, so callers must not rely on getting the
                // same instance back.
                return new EnumWrapper<SearchMatchType>(MatchType);
            }
            set
            {
                // A null assignment is ignored and leaves MatchType unchanged.
                if (value != null)
                {
                    this.MatchType = value.Value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the property.
        /// </summary>
        /// <value>The name of the property.</value>
        public string PropertyName { get; set; }

        /// <summary>
        /// What to search the input lines for.  This is a string if the match type is
        /// SearchMatchType.Contains, SearchMatchType.StartsWith, or SearchMatchType.EndsWith.  It is
        /// a complete regular expression structure if the match type is SearchMatchType.Regex.
        /// </summary>
        public string SearchText { get; set; }

    }
}
