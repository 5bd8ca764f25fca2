/*
 * Holds one search's settings as four nested sections, four string lists and a flag, and moves
 * them to and from a settings file. The section getters build their object on first read, so they
 * never return null, even after a setter was given null. CopyFrom uses reflection to copy another
 * instance into this one without replacing any section or list object. TryLoad and Save go through
 * an ISerializer, whose Extension picks the default file name.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using LogCutter.Core.ConfigStorage;
using LogCutter.Core.ConfigStorage.Ini;

namespace LogCutter.Core.Config
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Arguments : PropertyNotifierBase
	{
		private const string SettingsFileName = "LogCutterSettings";
		/// <summary>
		/// The lists are readonly and their properties have no setter, so their contents can only
		/// change in place.
		/// </summary>
		private readonly StringCollection m_InputFilters = new StringCollection();
		private readonly StringCollection m_InputFolders = new StringCollection();
		private readonly StringCollection m_OutputFiles = new StringCollection();
		private readonly StringCollection m_SearchTexts = new StringCollection();
		/// <summary>
		/// Highlight and Input start null and Matching and Results start built, but every getter
		/// below builds the object if the field is null.
		/// </summary>
		private HighlightArguments m_Highlight = null;
		private InputArguments m_Input = null;
		private MatchingArguments m_Matching = new MatchingArguments();
		private ResultsArguments m_Results = new ResultsArguments();
		private bool m_UseBasicSettings = false;

		[IniSection]
		public HighlightArguments Highlights
		{
			get
			{
				return m_Highlight ?? (m_Highlight = new HighlightArguments());
			}
			set
			{
				m_Highlight = value;
			}
		}

		[IniSection]
		public InputArguments Input
		{
			get
			{
				return m_Input ?? (m_Input = new InputArguments());
			}
			set
			{
				m_Input = value;
			}
		}

		[IniSection]
		public MatchingArguments Matching
		{
			get
			{
				return m_Matching ?? (m_Matching = new MatchingArguments());
			}
			set
			{
				m_Matching = value;
			}
		}

		[IniSection]
		public ResultsArguments Results
		{
			get
			{
				return m_Results ?? (m_Results = new ResultsArguments());
			}
			set
			{
				m_Results = value;
			}
		}

		[Browsable(false), IniSection("Input Filters", true)]
		public StringCollection InputFilters
		{
			get
			{
				return m_InputFilters;
			}
		}

		[Browsable(false), IniSection("Input Folders", true)]
		public StringCollection InputFolders
		{
			get
			{
				return m_InputFolders;
			}
		}

		[IniSection("Output Files", true), Browsable(false)]
		public StringCollection OutputFiles
		{
			get
			{
				return m_OutputFiles;
			}
		}

		[IniSection("Search Texts", true), Browsable(false)]
		public StringCollection SearchTexts
		{
			get
			{
				return m_SearchTexts;
			}
		}
		[Description("Whether the search should recurse through sub-folders.")]
		public bool UseBasicSettings
		{
			get
			{
				return m_UseBasicSettings;
			}
			set
			{
				// The change notice is raised only when the value differs, so setting the same
				// value twice notifies once.
				if (m_UseBasicSettings != value)
				{
					m_UseBasicSettings = value;

					OnPropertyChanged(new PropertyChangedEventArgs("UseBasicSettings"));
				}
			}
		}

		/// <summary>
		/// Copies another search's settings into these arguments and their sections in place, so
		/// whatever is bound to these objects stays bound, and announces each value copied.
		/// </summary>
		public void CopyFrom(Arguments source)
		{
			CopyProperties(source, this);
		}

		/// <summary>
		/// Sections that announce changes are copied into property by property, string lists are
		/// refilled, and other values are assigned; the wrapper properties only mirror others.
		/// </summary>
		private static void CopyProperties(object source, object target)
		{
			foreach (PropertyInfo property in target.GetType().GetProperties())
			{
				if (property.IsDefined(typeof(XmlIgnoreAttribute), false))
				{
					continue;
				}

				// The PropertyInfo comes from the target's type but is read from source, so source
				// must be an instance of the type declaring each property, or GetValue throws.
				object value = property.GetValue(source, null);
				StringCollection strings = value as StringCollection;
				if (strings != null)
				{
					// The target list is refilled, not replaced, because it has no setter. For
					// example, a source holding "a" and "b" leaves the target holding exactly "a"
					// and "b", whatever it held before.
					StringCollection targetStrings = (StringCollection)property.GetValue(target, null);
					targetStrings.Clear();
					foreach (string text in strings)
					{
						targetStrings.Add(text);
					}
				}
				else if (value is PropertyNotifierBase)
				{
					// Recursing into the target's own section object leaves that object in place,
					// along with anything bound to it.
					CopyProperties(value, property.GetValue(target, null));
				}
				else if (property.CanWrite)
				{
					// Getter-only properties of other types are skipped entirely. A null value is
					// not a notifier, so it is assigned here as null.
					property.SetValue(target, value, null);
					// Announced even when unchanged, so a control still showing an edit that was
					// never written shows the copied value again.
					PropertyNotifierBase notifier = target as PropertyNotifierBase;
					if (notifier != null)
					{
						notifier.OnPropertyChanged(new PropertyChangedEventArgs(property.Name));
					}
				}
			}
		}

		public static bool TryLoad(ISerializer<Arguments> serializer, out Arguments arguments)
		{
			// The overloads without a file name use the default path from GetFilename.
			return TryLoad(serializer, GetFilename(serializer), out arguments);
		}

		public static bool TryLoad(ISerializer<Arguments> serializer, string fileName, out Arguments arguments)
		{
			// Returns false and sets arguments to null when the file is absent. An exception from
			// Deserialize reaches the caller.
			bool fileExists = File.Exists(fileName);

			arguments = fileExists ? serializer.Deserialize(fileName) : null;

			return fileExists;
		}

		public void Save(ISerializer<Arguments> serializer)
		{
			Save(serializer, GetFilename(serializer));
		}

		public void Save(ISerializer<Arguments> serializer, string fileName)
		{
			serializer.Serialize(fileName, this);
		}

		private static string GetFilename(ISerializer<Arguments> serializer)
		{
			// With an Extension of "xml", this gives LogCutterSettings.xml in the folder holding
			// the executing assembly.
			return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), SettingsFileName + "." + serializer.Extension);
		}
	}
}
