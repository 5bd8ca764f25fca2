using System.ComponentModel;
using System.Xml.Serialization;

namespace LogCutter.Core.Config
{
	/// <summary>
	/// Settings for one line parser; each change is announced, since the parser decides which
	/// property names the filters can offer.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ParserArguments : PropertyNotifierBase
	{
		private string m_Pattern;
		private ParserType m_ParserType;

		/// <summary>
		/// The log4net layout for ParserType.Log4Net, or the regular expression with named groups for
		/// ParserType.Regex; the other parser types ignore it.
		/// </summary>
		[Description("The log4net layout or regular expression that splits each line into properties.")]
		public string Pattern
		{
			get
			{
				return m_Pattern;
			}
			set
			{
				if (m_Pattern != value)
				{
					m_Pattern = value;
					OnPropertyChanged(new PropertyChangedEventArgs("Pattern"));
				}
			}
		}

		[Description("How each line is split into properties.")]
		public ParserType ParserType
		{
			get
			{
				return m_ParserType;
			}
			set
			{
				if (m_ParserType != value)
				{
					m_ParserType = value;
					OnPropertyChanged(new PropertyChangedEventArgs("ParserType"));
					OnPropertyChanged(new PropertyChangedEventArgs("ParserTypeWrapped"));
				}
			}
		}

		/// <summary>
		/// Not serialized and hidden from the grid because it only mirrors ParserType.
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		public EnumWrapper<ParserType> ParserTypeWrapped
		{
			get
			{
				return new EnumWrapper<ParserType>(ParserType);
			}
			set
			{
				if (value != null)
				{
					this.ParserType = value.Value;
				}
			}
		}
	}
}
