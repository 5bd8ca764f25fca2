using System.Collections.Generic;

namespace LogCutter.Core.Sources
{
	/// <summary>
	/// Lists searchable containers and opens a reader for one by name.
	/// </summary>
	public interface ISearchSource
	{
		string SearchContainerName { get; }
		List<SearchContainer> GetSearchContainers();
		ISearchContainerReader GetReader(string containerName);
	}
}
