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

		/// <summary>
		/// The property names a container filter can use.
		/// </summary>
		string[] GetContainerProperties();

		/// <summary>
		/// The property names every entry read from a container has.
		/// </summary>
		string[] GetEntryProperties();

		SearchContainerOptions GetSearchContainerOptions();
	}
}
