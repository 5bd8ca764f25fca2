/*
 * Base for matchers that test the text of a named entity property. An entity without that property
 * never matches; otherwise its value as a string goes to the subclass's IsMatch(string).
 */
namespace LogCutter.Core.Search.Text
{
    using LogCutter.Core.Entities;

    public abstract class TextMatcherBase : FilterMatcherBase
    {
        #region Constructors (1)

        protected TextMatcherBase(string propertyName, string searchText, bool caseSensitive)
            : base(propertyName, searchText, caseSensitive)
        {
        }

        #endregion Constructors

        #region Methods (2)

        // Public Methods (1) 

        public override bool IsMatch(Entity entity)
        {
            bool match;
            // The presence check comes first, so a subclass is never handed a missing property.
            if (entity.ContainsValue(PropertyName))
            {
                match = IsMatch(entity.GetValueString(PropertyName));
            }
            else
            {
                match = false;
            }

            return match;
        }

        // Protected Methods (1) 

        protected abstract bool IsMatch(string text);

        #endregion Methods
    }
}
