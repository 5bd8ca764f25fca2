using System;

namespace LogCutter.Core
{
	/// <summary>
	/// Provides base extensions for all objects
	/// </summary>
	public static class ObjectExtensions
	{
		/// <summary>
		/// Invokes <see cref="object.ToString()"/> on the target.
		/// </summary>
		/// <param name="target">target object</param>
		/// <returns>If target is null an empty string is returned</returns>
		public static string ToStringOrEmpty(this object target)
		{
			return ToStringOrDefault(target, String.Empty);
		}

		/// <summary>
		/// Invokes <see cref="object.ToString()"/> on the target.
		/// </summary>
		/// <param name="target">target object</param>
		/// <param name="defaultValue">default value</param>
		/// <returns>If target is null specified default value is returned</returns>
		public static string ToStringOrDefault(object target, string defaultValue)
		{
			if (target == null)
			{
				return defaultValue;
			}
			return target.ToString();
		}
	}
}
