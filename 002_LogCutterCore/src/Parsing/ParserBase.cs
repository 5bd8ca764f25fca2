/*
 * Base for matchers that parse a named property of an entity rather than filter on it. IsMatch
 * runs the subclass's Parse, which may set values on the entity, and then reports a match every
 * time, so a parser never drops an entity. The base matcher is given caseSensitive false.
 */
namespace LogCutter.Core.Parsing
{
    using System;
    using LogCutter.Core.Entities;
    using LogCutter.Core.Search;

    public abstract class ParserBase : MatcherBase
    {
        #region Fields (1)

        private readonly string m_PropertyName;

        #endregion Fields

        #region Constructors (1)

        public ParserBase(string propertyName)
            : base(false)
        {
            // Null and empty property names are both rejected up front, each with its own
            // exception type.
            if (propertyName == null)
            {
                throw new ArgumentNullException("propertyName");
            }

            if (propertyName.Length == 0)
            {
                throw new ArgumentException("The argument cannot be zero length", "propertyName");
            }

            m_PropertyName = propertyName;
        }

        #endregion Constructors

        #region Properties (1)

        protected string PropertyName
        {
            get { return m_PropertyName; }
        }

        #endregion Properties

        #region Methods (2)

        // Public Methods (1) 

        public override bool IsMatch(Entity entity)
        {
            Parse(entity);
            return true;
        }

        // Protected Methods (1) 

        protected abstract void Parse(Entity entity);

        #endregion Methods
    }
}
