using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;

namespace LogCutter.Core.Config
{
	/// <summary>
	/// Colours the result rows that its filter matches.
	/// </summary>
	public class HighlightRule
	{
		private MatcherArguments m_Filter;

		public bool Enabled { get; set; }

		/// <summary>
		/// Created on first read, so the property grid always has a filter to expand.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public MatcherArguments Filter
		{
			get
			{
				return m_Filter ?? (m_Filter = new MatcherArguments());
			}
			set
			{
				m_Filter = value;
			}
		}

		/// <summary>
		/// XmlSerializer writes a Color as nothing, so the colour is stored through BackColourArgb.
		/// An unset colour, Color.Empty, is stored as 0 and read back from 0 as unset.
		/// </summary>
		[XmlIgnore]
		public Color BackColour { get; set; }

		[XmlIgnore]
		public Color ForeColour { get; set; }

		[Browsable(false)]
		public int BackColourArgb
		{
			get
			{
				return BackColour.ToArgb();
			}
			set
			{
				BackColour = value == 0 ? Color.Empty : Color.FromArgb(value);
			}
		}

		[Browsable(false)]
		public int ForeColourArgb
		{
			get
			{
				return ForeColour.ToArgb();
			}
			set
			{
				ForeColour = value == 0 ? Color.Empty : Color.FromArgb(value);
			}
		}
	}
}
