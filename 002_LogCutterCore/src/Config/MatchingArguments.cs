/*
 * Groups two matcher settings and a Multithreaded flag. Each filter getter builds its object on
 * first read, so it never returns null. Multithreaded is a plain auto-property that raises no
 * change notice.
 */
using System.ComponentModel;

namespace LogCutter.Core.Config
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class MatchingArguments : PropertyNotifierBase
	{
		public const string SettingSectionMatching = "Matching";

		private MatcherArguments m_Filter1;
		private MatcherArguments m_Filter2;

		public MatcherArguments Filter1
		{
			get { return m_Filter1 ?? (m_Filter1 = new MatcherArguments()); }
			set { m_Filter1 = value; }
		}

		public MatcherArguments Filter2
		{
			get { return m_Filter2 ?? (m_Filter2 = new MatcherArguments()); }
			set { m_Filter2 = value; }
		}

		public bool Multithreaded { get; set; }
	}
}
