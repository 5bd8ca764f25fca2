/*
 * Pairs a value with the text of its Description attribute, or with its name when it has none, for
 * display. The wrapper equals another wrapper, or a bare T, holding an equal value, and it hashes
 * as that value.
 */
using System;
using System.ComponentModel;

namespace LogCutter.Core
{
	public class EnumWrapper<T>
	{
		private readonly string m_Description;

		private readonly T m_Value;

		public string Description
		{
			get
			{
				return m_Description;
			}
		}

		public T Value
		{
			get
			{
				return m_Value;
			}
		}

		public EnumWrapper(T value)
		{
			m_Value = value;
			object[] customAttributes = m_Value.GetType().GetField(m_Value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
			// Only the first Description attribute is read. For example, a member marked
			// [Description("Ends with")] shows as "Ends with".
			m_Description = ((customAttributes.Length == 0) ? m_Value.ToString() : ((DescriptionAttribute)customAttributes[0]).Description);
		}

		public override bool Equals(object obj)
		{
			EnumWrapper<T> enumWrapper = obj as EnumWrapper<T>;
			bool result;
			if (enumWrapper != null)
			{
				T value = Value;
				result = value.Equals(enumWrapper.Value);
			}
			else if (obj is T)
			{
				T obj2 = (T)obj;
				result = Value.Equals(obj2);
			}
			else
			{
				result = false;
			}
			return result;
		}

		public override int GetHashCode()
		{
			return Value.GetHashCode();
		}

		public override string ToString()
		{
			return Description;
		}
	}
}
