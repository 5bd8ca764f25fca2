/*
 * Holds one named highlight profile, its on/off flag and its rules, and shows as its name in lists
 * and the property grid.
 */
using System.ComponentModel;

namespace LogCutter.Core.Config
{
	public class HighlightProfile
	{
		private HighlightRule[] m_Rules;

		public bool Enabled { get; set; }

		public string Name { get; set; }

		/// <summary>
		/// Names the array editor as HighlightArguments.Profiles does.
		/// </summary>
		[Editor("System.ComponentModel.Design.ArrayEditor, System.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public HighlightRule[] Rules
		{
			get
			{
				// Created empty on first read, so callers never get a null array, even after Rules
				// is set to null.
				if (m_Rules == null)
				{
					m_Rules = new HighlightRule[0];
				}
				return m_Rules;
			}
			set
			{
				m_Rules = value;
			}
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
