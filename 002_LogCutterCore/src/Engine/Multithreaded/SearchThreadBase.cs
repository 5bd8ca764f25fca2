/*
 * Base for search threads that share the search arguments and a search context. Both are checked
 * for null on construction and exposed read-only. Start hands off to the inherited InnerStart.
 */
using System;
using LogCutter.Core.Config;
using LogCutter.Core.Threading;

namespace LogCutter.Core.Engine.Multithreaded
{
	public abstract class SearchThreadBase : ThreadBase
	{
		private readonly Arguments m_Arguments;

		private readonly SearchContext m_Context;

		public Arguments Arguments
		{
			get
			{
				return m_Arguments;
			}
		}

		public SearchContext Context
		{
			get
			{
				return m_Context;
			}
		}

		protected SearchThreadBase(Arguments arguments, SearchContext context)
		{
			if (arguments == null)
			{
				throw new ArgumentNullException("arguments");
			}
			if (context == null)
			{
				throw new ArgumentNullException("context");
			}
			m_Arguments = arguments;
			m_Context = context;
		}

		public void Start()
		{
			InnerStart();
		}
	}
}
