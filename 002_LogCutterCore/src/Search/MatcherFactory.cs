using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.ExceptionServices;
using LogCutter.Core.Config;
using LogCutter.Core.Search.Aggregate;
using LogCutter.Core.Search.Numeric;
using LogCutter.Core.Search.Text;

namespace LogCutter.Core.Search
{
	/// <summary>
	/// Builds matchers from the registered matcher classes, or by match type when no class is
	/// chosen; an unlisted match type throws NotSupportedException.
	/// </summary>
	public class MatcherFactory
	{
		private static readonly MatcherFactory m_Instance = new MatcherFactory();

		private readonly List<Type> m_Matchers = new List<Type>();

		private MatcherFactory()
		{
		}

		public static MatcherFactory Instance
		{
			get { return m_Instance; }
		}

		/// <summary>
		/// Adds a matcher class; classes are listed in the order they were registered.
		/// </summary>
		public void Register(Type matcherType)
		{
			if (!m_Matchers.Contains(matcherType))
			{
				m_Matchers.Add(matcherType);
			}
		}

		public Type[] GetMatchers()
		{
			return m_Matchers.ToArray();
		}

		public IMatcher GetMatcher(MatcherArguments arguments)
		{
			return GetMatcher(arguments.MatchType, arguments.MatchTypeClass, arguments.PropertyName, arguments.SearchText, arguments.CaseSensitive, arguments.InvertMatch);
		}

		/// <summary>
		/// Builds the registered class whose full name is matchTypeClass, or falls back to the match
		/// type when no class is named. With invert set the result matches what the built matcher
		/// does not.
		/// </summary>
		public IMatcher GetMatcher(SearchMatchType matchType, string matchTypeClass, string propertyName, string searchText, bool caseSensitive, bool invert)
		{
			IMatcher matcher;
			if (string.IsNullOrEmpty(matchTypeClass))
			{
				matcher = GetMatcher(matchType, propertyName, searchText, caseSensitive);
			}
			else
			{
				Type matcherType = m_Matchers.Find(type => type.FullName == matchTypeClass);
				if (matcherType == null)
				{
					string message = string.Format(CultureInfo.CurrentCulture, "Matcher class not registered: {0}", matchTypeClass);
					throw new NotSupportedException(message);
				}
				matcher = CreateMatcher(matcherType, propertyName, searchText, caseSensitive);
			}

			return invert ? new InvertMatcher(matcher) : matcher;
		}

		/// <summary>
		/// Calls the class's constructor with what it takes: a string named propertyName gets the
		/// property name, any other string the search text, and a bool the case flag.
		/// </summary>
		private static IMatcher CreateMatcher(Type matcherType, string propertyName, string searchText, bool caseSensitive)
		{
			ConstructorInfo constructor = matcherType.GetConstructors()[0];
			ParameterInfo[] parameters = constructor.GetParameters();
			object[] values = new object[parameters.Length];
			for (int i = 0; i < parameters.Length; i++)
			{
				if (parameters[i].ParameterType == typeof(bool))
				{
					values[i] = caseSensitive;
				}
				else
				{
					values[i] = parameters[i].Name == "propertyName" ? propertyName : searchText;
				}
			}

			try
			{
				return (IMatcher)constructor.Invoke(values);
			}
			catch (TargetInvocationException ex)
			{
				// The matcher's own error, such as a bad regex, is reported rather than the
				// reflection wrapper, so the search summary names it.
				ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
				throw;
			}
		}

		public IMatcher GetMatcher(SearchMatchType matchType, string propertyName, string searchText, bool caseSensitive)
		{
			switch (matchType)
			{
			case SearchMatchType.Aggregate:
				return new AggregateMatcher(propertyName, searchText, caseSensitive);
			case SearchMatchType.Contains:
				return new ContainsMatcher(propertyName, searchText, caseSensitive);
			case SearchMatchType.EndsWith:
				return new EndsWithMatcher(propertyName, searchText, caseSensitive);
			case SearchMatchType.Exact:
				return new ExactMatcher(propertyName, searchText, caseSensitive);
			case SearchMatchType.FirstUnique:
				// Takes no search text; only the property and case flag are used.
				return new FirstUniqueMatcher(propertyName, caseSensitive);
			// Numeric matchers ignore case sensitivity.
			case SearchMatchType.GreaterThan:
				return new GreaterThanMatcher(propertyName, searchText);
			case SearchMatchType.GreaterThanOrEqualTo:
				return new GreaterThanOrEqualToMatcher(propertyName, searchText);
			case SearchMatchType.LessThan:
				return new LessThanMatcher(propertyName, searchText);
			case SearchMatchType.LessThanOrEqualTo:
				return new LessThanOrEqualToMatcher(propertyName, searchText);
			case SearchMatchType.None:
				// None yields a matcher that accepts every entity.
				return new AlwaysMatcher();
			case SearchMatchType.Regex:
				return new RegexMatcher(propertyName, searchText, caseSensitive);
			case SearchMatchType.StartsWith:
				return new StartsWithMatcher(propertyName, searchText, caseSensitive);
			case SearchMatchType.Wildcard:
				// Wildcard matching takes no case flag.
				return new WildcardMatcher(propertyName, searchText);
			default:
			{
				string message = string.Format(CultureInfo.CurrentCulture, "Search match type not supported: {0}", matchType);
				throw new NotSupportedException(message);
			}
			}
		}
	}
}
