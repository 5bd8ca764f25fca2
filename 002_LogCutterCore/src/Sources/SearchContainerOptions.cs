using System.Collections.Generic;

namespace LogCutter.Core.Sources
{
	/// <summary>
	/// What a source offers for choosing containers, such as the names a filter can complete to.
	/// </summary>
	public class SearchContainerOptions
	{
		private readonly List<string> m_AvailableSources = new List<string>();

		public List<string> AvailableSources
		{
			get
			{
				return m_AvailableSources;
			}
		}
	}
}
