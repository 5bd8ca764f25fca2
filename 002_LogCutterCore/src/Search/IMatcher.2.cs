using LogCutter.Core.Entities;

namespace LogCutter.Core.Search
{
	/// <summary>
	/// Tests one parsed entity; GetProperties names the entity fields it reads.
	/// </summary>
	public interface IMatcher
	{
		string[] GetProperties();
		bool IsMatch(Entity entity);
	}
}
