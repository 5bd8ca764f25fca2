using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace LogCutter.Core.Config
{
    /// <summary>
    /// Settings for one matcher rule; MatchType changes raise change events for both the enum and
    /// its wrapper.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class MatcherArguments : PropertyNotifierBase
    {
        private SearchMatchType m_MatchType;
        private string m_MatchTypeClass;
        private bool m_CaseSensitive;
        private bool m_Enabled;
        private bool m_InvertMatch;
        private string m_PropertyName;
        private string m_SearchText;

        /// <summary>
        /// Whether to take into account character case when matching.  This is ignored if the match type is
        /// SearchMatchType.Regex.
        /// </summary>
        public bool CaseSensitive
        {
            get
            {
                return m_CaseSensitive;
            }
            set
            {
                if (m_CaseSensitive != value)
                {
                    m_CaseSensitive = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("CaseSensitive"));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled.
        /// </summary>
        /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
        public bool Enabled
        {
            get
            {
                return m_Enabled;
            }
            set
            {
                if (m_Enabled != value)
                {
                    m_Enabled = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Enabled"));
                }
            }
        }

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
        /// The full name of the registered matcher class to use; when empty, MatchType chooses the
        /// matcher.  Kept as a name because XmlSerializer cannot write a System.Type.
        /// </summary>
        public string MatchTypeClass
        {
            get
            {
                return m_MatchTypeClass;
            }
            set
            {
                if (m_MatchTypeClass != value)
                {
                    m_MatchTypeClass = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("MatchTypeClass"));
                    OnPropertyChanged(new PropertyChangedEventArgs("MatchTypeClassTypeWrapped"));
                }
            }
        }

        /// <summary>
        /// Not serialized and hidden from the grid because it only mirrors MatchTypeClass.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public TypeWrapper MatchTypeClassTypeWrapped
        {
            get
            {
                Type type = string.IsNullOrEmpty(MatchTypeClass) ? null : Type.GetType(MatchTypeClass);
                return type == null ? null : new TypeWrapper(type);
            }
            set
            {
                // A null assignment is ignored and leaves MatchTypeClass unchanged.
                if (value != null)
                {
                    this.MatchTypeClass = value.Value.FullName;
                }
            }
        }

        /// <summary>
        /// Whether the filter keeps the entities that do not match rather than those that do.
        /// </summary>
        public bool InvertMatch
        {
            get
            {
                return m_InvertMatch;
            }
            set
            {
                if (m_InvertMatch != value)
                {
                    m_InvertMatch = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("InvertMatch"));
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the property.
        /// </summary>
        /// <value>The name of the property.</value>
        public string PropertyName
        {
            get
            {
                return m_PropertyName;
            }
            set
            {
                if (m_PropertyName != value)
                {
                    m_PropertyName = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("PropertyName"));
                }
            }
        }

        /// <summary>
        /// What to search the input lines for.  This is a string if the match type is
        /// SearchMatchType.Contains, SearchMatchType.StartsWith, or SearchMatchType.EndsWith.  It is
        /// a complete regular expression structure if the match type is SearchMatchType.Regex.
        /// </summary>
        public string SearchText
        {
            get
            {
                return m_SearchText;
            }
            set
            {
                if (m_SearchText != value)
                {
                    m_SearchText = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("SearchText"));
                }
            }
        }

    }
}
