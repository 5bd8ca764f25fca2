using System;

namespace LogCutter.Core
{
	/// <summary>
	/// Pairs a matcher class with a display name, its class name less a trailing "Matcher", as
	/// EnumWrapper does for an enum value.
	/// </summary>
	public class TypeWrapper
	{
		private const string MatcherSuffix = "Matcher";

		private readonly Type m_Value;

		public TypeWrapper(Type value)
		{
			m_Value = value;
		}

		public Type Value
		{
			get
			{
				return m_Value;
			}
		}

		/// <summary>
		/// Equal to another wrapper of the same type.
		/// </summary>
		public override bool Equals(object obj)
		{
			TypeWrapper typeWrapper = obj as TypeWrapper;
			return typeWrapper != null && m_Value == typeWrapper.Value;
		}

		public override int GetHashCode()
		{
			return m_Value.GetHashCode();
		}

		public override string ToString()
		{
			string name = m_Value.Name;
			return name.EndsWith(MatcherSuffix, StringComparison.Ordinal) ? name.Substring(0, name.Length - MatcherSuffix.Length) : name;
		}
	}
}
