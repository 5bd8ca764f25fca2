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

		/// <summary>
		/// Names the array editor, which the property grid offers for arrays on .NET but not on
		/// Mono, so profiles can be added in the Options dialog.
		/// </summary>
		[Editor("System.ComponentModel.Design.ArrayEditor, System.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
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
