namespace LogCutter.Core.Sources
{
	/// <summary>
	/// Represents a file that can be searched
	/// </summary>
	public class SearchContainer
	{
		/// <summary>
		/// Initialises an instance of the search container
		/// </summary>
		/// <param name="name">Name of the container</param>
		/// <param name="length">Length in bytes of the container</param>
		public SearchContainer(string name, long length)
		{
			Name = name;
			Length = length;
		}

		/// <summary>
		/// The length (in bytes) of the container
		/// </summary>
		public long Length { get; private set; }
		/// <summary>
		/// The file name of the container
		/// </summary>
		public string Name { get; private set; }
	}
}
