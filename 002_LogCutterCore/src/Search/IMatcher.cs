/*
 * Defines the matcher contract and its base classes. IMatcher reports which entity properties it
 * uses or sets and decides whether an entity matches. MatcherBase holds case sensitivity and the
 * StringComparison derived from it. FilterMatcherBase adds a required property name and a search
 * text, stored upper-cased when matching ignores case. GroupMatcherBase holds a list of child
 * matchers, joins their property lists, and hands matching to a subclass unless the list is empty.
 */
namespace LogCutter.Core.Search
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using LogCutter.Core.Entities;

    public abstract class MatcherBase : IMatcher
    {
        #region Fields (2)

        private readonly bool m_CaseSensitive;
        private readonly StringComparison m_ComparisonType;

        #endregion Fields

        #region Constructors (1)

        protected MatcherBase(bool caseSensitive)
        {
            m_CaseSensitive = caseSensitive;
            // Case-sensitive maps to CurrentCulture and otherwise to CurrentCultureIgnoreCase, for
            // subclasses that compare with string methods.
            m_ComparisonType = caseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
        }

        #endregion Constructors

        #region Properties (2)

        protected bool CaseSensitive
        {
            get { return m_CaseSensitive; }
        }

        protected StringComparison ComparisonType
        {
            get { return m_ComparisonType; }
        }

        #endregion Properties

        #region Methods (2)

        // Public Methods (2) 

        public virtual string[] GetProperties()
        {
            // The default for a matcher that names no properties is an empty array, not null.
            return new string[0];
        }

        public abstract bool IsMatch(Entity entity);

        #endregion Methods
    }

    public abstract class FilterMatcherBase : MatcherBase
    {
        #region Fields (2)

        private readonly string m_PropertyName;
        private readonly string m_SearchText;

        #endregion Fields

        #region Constructors (1)

        protected FilterMatcherBase(string propertyName, string searchText, bool caseSensitive)
            : base(caseSensitive)
        {
            if (propertyName == null)
            {
                throw new ArgumentNullException("propertyName");
            }

            if (propertyName.Length == 0)
            {
                throw new ArgumentException("The argument cannot be zero length", "propertyName");
            }

            m_PropertyName = propertyName;

            // Case-insensitive search text is upper-cased once here, so subclasses compare against
            // upper-cased input; for example, "error" becomes "ERROR". The case-sensitive path
            // stores searchText exactly as given, including null.
            m_SearchText = caseSensitive ? searchText : searchText.ToUpper(CultureInfo.CurrentCulture);
        }

        #endregion Constructors

        #region Properties (2)

        protected string PropertyName
        {
            get { return m_PropertyName; }
        }

        protected string SearchText
        {
            get { return m_SearchText; }
        }

        #endregion Properties
    }

    public abstract class GroupMatcherBase : IMatcher
    {
        #region Fields (1)

        /// <summary>
        /// Matchers exposes this live list, so callers add children to it directly.
        /// </summary>
        private readonly List<IMatcher> m_Matchers = new List<IMatcher>();

        #endregion Fields

        #region Properties (2)

        /// <summary>
        /// If true the IsMatch method will return true where there are no matchers.
        /// </summary>
        public bool AllowZeroMatchers { get; set; }

        public IList<IMatcher> Matchers
        {
            get { return this.m_Matchers; }
        }

        #endregion Properties

        #region Methods (4)

        /// <summary>
        /// Children's lists are joined in order with no duplicate removal, so two children that
        /// both use "Level" report it twice.
        /// </summary>
        public string[] GetProperties()
        {
            var properties = new List<string>();
            foreach (var matcher in this.Matchers)
            {
                properties.AddRange(matcher.GetProperties());
            }

            return properties.ToArray();
        }

        public bool IsMatch(Entity entity)
        {
            bool isMatch;
            // With no children, the result is AllowZeroMatchers (false unless set), so DoIsMatch
            // runs only when at least one child exists.
            if (this.Matchers.Count > 0)
            {
                isMatch = this.DoIsMatch(entity);
            }
            else
            {
                isMatch = this.AllowZeroMatchers;
            }

            return isMatch;
        }

        // Protected Methods (1) 

        protected abstract bool DoIsMatch(Entity entity);

        #endregion Methods
    }

    public interface IMatcher
    {
        string[] GetProperties();

        bool IsMatch(Entity entity);
    }
}
