using System.Collections.Generic;
using System.IO;

using LogCutter.Core.Config;
using LogCutter.Core.Engine;
using LogCutter.Core.Entities;

namespace LogCutter.Core.Sources
{
	/// <summary>
	/// Searches the files that FileSource finds in the input folders, one container per file.
	/// </summary>
	public class FileSystemSearchSource : ISearchSource
	{
		private readonly Arguments m_Arguments;

		public FileSystemSearchSource(Arguments arguments)
		{
			m_Arguments = arguments;
		}

		public string SearchContainerName
		{
			get { return "file"; }
		}

		public List<SearchContainer> GetSearchContainers()
		{
			List<SearchContainer> containers = new List<SearchContainer>();
			foreach (string fileName in new FileSource(m_Arguments).GetFiles())
			{
				containers.Add(new SearchContainer(fileName, new FileInfo(fileName).Length));
			}
			return containers;
		}

		public ISearchContainerReader GetReader(string containerName)
		{
			return new FileLineReader(containerName);
		}

		public string[] GetContainerProperties()
		{
			return new[] { FileEntityWrapper.PropertyNameFile };
		}

		public string[] GetEntryProperties()
		{
			return new[] { LineEntityWrapper.PropertyNameFile, LineEntityWrapper.PropertyNameLength, LineEntityWrapper.PropertyNameLineNumber, LineEntityWrapper.PropertyNameText };
		}

		/// <summary>
		/// Offers the names of the files in the input folders that exist, for the file filter.
		/// </summary>
		public SearchContainerOptions GetSearchContainerOptions()
		{
			SearchContainerOptions options = new SearchContainerOptions();
			foreach (string folder in (m_Arguments.Input.InputFolder ?? string.Empty).Split(';'))
			{
				if (Directory.Exists(folder))
				{
					foreach (string fileName in Directory.GetFiles(folder))
					{
						options.AvailableSources.Add(Path.GetFileName(fileName));
					}
				}
			}
			return options;
		}
	}
}
