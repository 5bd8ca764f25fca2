/*
 * Base for matchers that compare a named property numerically. The search text is parsed once as a
 * float in the current culture. IsMatch reads the entity's value as a float and passes it to the
 * subclass comparison.
 */
namespace LogCutter.Core.Search.Numeric
{
    using System.Globalization;
    using LogCutter.Core.Entities;

    public abstract class NumericMatcherBase : FilterMatcherBase
    {
        #region Fields (1)

        private readonly float m_SearchValue;

        #endregion Fields

        #region Constructors (1)

        protected NumericMatcherBase(string propertyName, string searchText)
            : base(propertyName, searchText, false)
        {
            // The current culture sets the decimal separator, and text that does not parse as a
            // float makes the constructor throw.
            m_SearchValue = float.Parse(searchText, CultureInfo.CurrentCulture);
        }

        #endregion Constructors

        #region Properties (1)

        protected float SearchValue
        {
            get { return m_SearchValue; }
        }

        #endregion Properties

        #region Methods (3)

        // Public Methods (1) 

        public override bool IsMatch(Entity entity)
        {
            bool match;
            // A missing property, or one that TryGetSingleValue cannot read as a float, counts as
            // no match, so the subclass comparison sees only numbers.
            if (entity.ContainsValue(PropertyName))
            {
                float value;
                if (entity.TryGetSingleValue(PropertyName, out value))
                {
                    match = IsMatch(value);
                }
                else
                {
                    match = false;
                }
            }
            else
            {
                match = false;
            }

            return match;
        }

        // Protected Methods (1) 

        protected abstract bool IsMatch(float value);

        #endregion Methods
    }
}
