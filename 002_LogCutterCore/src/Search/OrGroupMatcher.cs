using LogCutter.Core.Entities;

namespace LogCutter.Core.Search
{
    /// <summary>
    /// Matches when any child matches and stops at the first success; with no children it never
    /// matches.
    /// </summary>
    public class OrGroupMatcher : GroupMatcherBase
    {
        /// <summary>
        /// Determines whether a match occurs for the specified line.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns><c>true</c> if a match is found; otherwise, <c>false</c>.</returns>
        protected override bool DoIsMatch(Entity entity)
        {
            bool match = false;
            foreach (IMatcher matcher in Matchers)
            {
                if (matcher.IsMatch(entity))
                {
                    match = true;
                    break;
                }
            }
            return match;
        }
    }
}
