/*
 * Writes a settings object to a file and reads it back; Extension supplies the default file
 * suffix.
 */
namespace LogCutter.Core.ConfigStorage
{
	public interface ISerializer<T>
	{
		string Extension { get; }

		T Deserialize(string fileName);

		void Serialize(string fileName, object source);
	}
}
