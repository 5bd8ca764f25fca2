using System;
using System.Collections.Generic;

using LogCutter.Core.Config;
using LogCutter.Core.Entities;

namespace LogCutter.Core.Engine
{
	/// <summary>
	/// Carries one batch of matching lines, with the arguments of the search that found them.
	/// </summary>
	public class ResultEventArgs : EventArgs
	{
		private readonly Arguments m_Arguments;

		private readonly IList<Entity> m_Lines;

		public ResultEventArgs(Arguments arguments, IList<Entity> lines)
		{
			m_Arguments = arguments;
			m_Lines = lines;
		}

		public Arguments Arguments
		{
			get
			{
				return m_Arguments;
			}
		}

		public IList<Entity> Lines
		{
			get
			{
				return m_Lines;
			}
		}
	}
}
