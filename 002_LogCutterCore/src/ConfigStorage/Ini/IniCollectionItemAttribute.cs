/*
 * Marks a property with an optional name; the parameterless constructor leaves Name null.
 */
using System;

namespace LogCutter.Core.ConfigStorage.Ini
{
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class IniCollectionItemAttribute : Attribute
	{
		public string Name { get; private set; }

		public IniCollectionItemAttribute()
		{
		}

		public IniCollectionItemAttribute(string name)
		{
			Name = name;
		}
	}
}
