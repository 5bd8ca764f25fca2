using LogCutter.Core.Entities;

namespace LogCutter.Core.Search
{
    /// <summary>
    /// Matches only when every child matches and stops at the first failure; with no children it
    /// always matches.
    /// </summary>
    public class AndGroupMatcher : GroupMatcherBase
    {
        /// <summary>
        /// Determines whether a match occurs for the specified line.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns><c>true</c> if a match is found; otherwise, <c>false</c>.</returns>
        protected override bool DoIsMatch(Entity entity)
        {
            bool match = true;
            foreach (IMatcher matcher in Matchers)
            {
                if (!matcher.IsMatch(entity))
                {
                    match = false;
                    break;
                }
            }
            return match;
        }
    }
}
