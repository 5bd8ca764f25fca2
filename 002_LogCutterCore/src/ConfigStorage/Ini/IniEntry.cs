/*
 * Holds one section, key and value, all settable, and formats them with the current culture as
 * "[section] key = value".
 */
using System.Globalization;

namespace LogCutter.Core.ConfigStorage.Ini
{
	public class IniEntry
	{
		public string Section { get; set; }

		public string Key { get; set; }

		public string Value { get; set; }

		public IniEntry(string section, string key, string value)
		{
			Section = section;
			Key = key;
			Value = value;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.CurrentCulture, "[{0}] {1} = {2}", Section, Key, Value);
		}
	}
}
