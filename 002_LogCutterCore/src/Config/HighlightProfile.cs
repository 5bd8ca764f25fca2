namespace LogCutter.Core.Config
{
	public class HighlightProfile
	{
		private HighlightRule[] m_Rules;

		public bool Enabled { get; set; }

		public string Name { get; set; }

		public HighlightRule[] Rules
		{
			get
			{
				// Never returns null; unset rules read as an empty array.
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
