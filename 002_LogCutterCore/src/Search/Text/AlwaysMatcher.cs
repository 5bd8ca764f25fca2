/*
 * Matches every entity, ignoring the fixed property name, search text and case flag it gives the
 * base.
 */
using LogCutter.Core.Entities;

namespace LogCutter.Core.Search.Text
{
	public class AlwaysMatcher : FilterMatcherBase
	{
		public AlwaysMatcher()
			: base("Dummy Property Name", "Dummy Search Text", false)
		{
		}

		public override bool IsMatch(Entity entity)
		{
			return true;
		}
	}
}
