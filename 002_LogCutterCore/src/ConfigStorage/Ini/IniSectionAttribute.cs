using System;

namespace LogCutter.Core.ConfigStorage.Ini
{
	/// <summary>
	/// Marks a property stored as its own INI section; Name stays null when the parameterless form
	/// is used, and IsCollection marks a list stored one value a line.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class IniSectionAttribute : Attribute
	{
		public string Name { get; private set; }

		public bool IsCollection { get; private set; }

		public IniSectionAttribute()
		{
		}

		public IniSectionAttribute(string name, bool isCollection)
		{
			Name = name;
			IsCollection = isCollection;
		}
	}
}
