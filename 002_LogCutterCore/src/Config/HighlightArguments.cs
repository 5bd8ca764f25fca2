using System.ComponentModel;

namespace LogCutter.Core.Config
{
	/// <summary>
	/// Lets a property grid expand the profiles in place.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class HighlightArguments
	{
		private HighlightProfile[] m_Profiles;

		public HighlightProfile[] Profiles
		{
			get
			{
				// Never returns null; a missing value reads as an empty array.
				if (m_Profiles == null)
				{
					m_Profiles = new HighlightProfile[0];
				}
				return m_Profiles;
			}
			set
			{
				m_Profiles = value;
			}
		}
	}
}
