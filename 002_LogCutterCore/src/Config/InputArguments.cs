using System.Xml.Serialization;
using System.ComponentModel;

namespace LogCutter.Core.Config
{
    /// <summary>
    /// Expands in a property grid so the input settings can be edited in place.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class InputArguments : PropertyNotifierBase
    {
        /// <summary>
        /// Name of the settings section these values are stored under.
        /// </summary>
        public const string SettingSectionInput = "Input";

        /// <summary>
        /// Backing fields; each setter raises a change event only when the value actually changes.
        /// </summary>
        private int m_FileCountToProcess;
        private MatcherArguments m_Filter1;
        private string m_InputFilter;
        private SearchMatchType m_InputFilterType;
        private string m_InputFolder;
        private bool m_LimitPerFolder;
        private int m_MaximumFolderDepth;
        private ParserArguments m_Parser1;
        private ParserArguments m_Parser2;
        private bool m_Recurse;
        private SearchSourceType m_SourceType;
        private SortDirectionType m_SortDirection;
        private FileSortType m_SortType;

        /// <summary>
        /// The number of files to process in the search.  If there are more files found then the search will stop after this many.  Set to 0 (zero) to
        /// disable this and process all files.  Set to a negative figure to process the last x files rather than the first x files.
        /// </summary>
        /// <value>The file count to process.</value>
        [Description("The number of files to process in the search.  If there are more files found then the search will stop after this many.  Set to 0 (zero) to disable this and process all files.  Set to a negative figure to process the last x files rather than the first x files.")]
        public int FileCountToProcess
        {
            get
            {
                return m_FileCountToProcess;
            }
            set
            {
                // Equal values are skipped so bound views are not refreshed needlessly.
                if (m_FileCountToProcess != value)
                {
                    m_FileCountToProcess = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("FileCountToProcess"));
                }
            }
        }

        /// <summary>
        /// The file filter: its text is a semi-colon delimited list of filters (a regex is taken
        /// whole), matched against the chosen property, or the file name when none is chosen.
        /// Created on first read, as Parser1 is.
        /// </summary>
        public MatcherArguments Filter1
        {
            get
            {
                if (m_Filter1 == null)
                {
                    m_Filter1 = new MatcherArguments();
                }
                return m_Filter1;
            }
            set
            {
                m_Filter1 = value;
            }
        }

        /// <summary>
        /// Gets or sets the input file filter.
        /// </summary>
        /// <value>The input filter.</value>
        /// <remarks>
        /// A semi-colon delimited list of input file filters (the format must match that expected by the InputFilterType).
        /// </remarks>
        [Description("A semi-colon delimited list of input file filters (the format must match that expected by the InputFilterType).")]
        public string InputFilter
        {
            get
            {
                return m_InputFilter;
            }
            set
            {
                if (m_InputFilter != value)
                {
                    m_InputFilter = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("InputFilter"));
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of the input filter to use.
        /// </summary>
        /// <value>The type of the input filter.</value>
        [Description("How to use the text of the input filter text")]
        public SearchMatchType InputFilterType
        {
            get
            {
                return m_InputFilterType;
            }
            set
            {
                if (m_InputFilterType != value)
                {
                    m_InputFilterType = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("InputFilterType"));
                    // The wrapper property is derived from InputFilterType, so it is announced
                    // together with it.
                    OnPropertyChanged(new PropertyChangedEventArgs("InputFilterTypeWrapped"));
                }
            }
        }

        /// <summary>
        /// Not serialized and hidden from the grid because it only mirrors InputFilterType.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public EnumWrapper<SearchMatchType> InputFilterTypeWrapped
        {
            get
            {
                return new EnumWrapper<SearchMatchType>(InputFilterType);
            }
            set
            {
                // A null assignment is ignored and keeps the current filter type.
                if (value != null)
                {
                    this.InputFilterType = value.Value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the input folder.
        /// </summary>
        /// <value>The input folder.</value>
        /// <remarks>
        /// A semi-colon delimited list of input folders.
        /// </remarks>
        [Description("A semi-colon delimited list of input folders.")]
        public string InputFolder
        {
            get
            {
                return m_InputFolder;
            }
            set
            {
                if (m_InputFolder != value)
                {
                    m_InputFolder = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("InputFolder"));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [limit per folder].
        /// </summary>
        /// <value><c>true</c> if [limit per folder]; otherwise, <c>false</c>.</value>
        [Description("Whether the maximum number of files to process should be calculated per folder and subfolder or for all files found.  This makes no difference when Recurse is set to false.")]
        public bool LimitPerFolder
        {
            get
            {
                return m_LimitPerFolder;
            }
            set
            {
                if (m_LimitPerFolder != value)
                {
                    m_LimitPerFolder = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("LimitPerFolder"));
                }
            }
        }

        /// <summary>
        /// How many folder levels below each input folder the search recurses; 0 means no limit.
        /// </summary>
        [Description("How many levels of sub-folders below each input folder are searched when Recurse is set.  Set to 0 (zero) to search all levels.")]
        public int MaximumFolderDepth
        {
            get
            {
                return m_MaximumFolderDepth;
            }
            set
            {
                if (m_MaximumFolderDepth != value)
                {
                    m_MaximumFolderDepth = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("MaximumFolderDepth"));
                }
            }
        }

        /// <summary>
        /// Created on first read so callers never see null; assigning null just resets it to a
        /// fresh default on the next read.
        /// </summary>
        public ParserArguments Parser1
        {
            get
            {
                // The lazy creation is not locked, so concurrent first reads could each create an
                // instance.
                if (m_Parser1 == null)
                {
                    m_Parser1 = new ParserArguments();
                }
                return m_Parser1;
            }
            set
            {
                // Unlike the other settings, assigning a parser raises no change event.
                m_Parser1 = value;
            }
        }

        /// <summary>
        /// Created on first read, the same way as Parser1.
        /// </summary>
        public ParserArguments Parser2
        {
            get
            {
                if (m_Parser2 == null)
                {
                    m_Parser2 = new ParserArguments();
                }
                return m_Parser2;
            }
            set
            {
                m_Parser2 = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether sub-folders should be recursed.
        /// </summary>
        /// <value><c>true</c> if sub-folders should be searched; otherwise, <c>false</c>.</value>
        [Description("Whether the search should recurse through sub-folders.")]
        public bool Recurse
        {
            get
            {
                return m_Recurse;
            }
            set
            {
                if (m_Recurse != value)
                {
                    m_Recurse = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Recurse"));
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of the search source.
        /// </summary>
        /// <value>The type of the search source.</value>
        [Description("The input search source type.")]
        public SearchSourceType SourceType
        {
            get
            {
                return m_SourceType;
            }
            set
            {
                if (m_SourceType != value)
                {
                    m_SourceType = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("SourceType"));
                    // The wrapper is derived from SourceType, so both names are announced.
                    OnPropertyChanged(new PropertyChangedEventArgs("SourceTypeWrapped"));
                }
            }
        }
        /// <summary>
        /// Not serialized and hidden from the grid because it only mirrors SourceType.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public EnumWrapper<SearchSourceType> SourceTypeWrapped
        {
            get
            {
                return new EnumWrapper<SearchSourceType>(SourceType);
            }
            set
            {
                if (value != null)
                {
                    this.SourceType = value.Value;
                }
            }
        }

        /// <summary>
        /// The direction to sort the list of files, which controls the order in which the files are processed.
        /// </summary>
        [Description("The direction to sort the files to control which files are searched first.")]
        public SortDirectionType SortDirection
        {
            get
            {
                return m_SortDirection;
            }
            set
            {
                if (m_SortDirection != value)
                {
                    m_SortDirection = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("SortDirection"));
                    // The wrapper is derived from SortDirection, so both names are announced.
                    OnPropertyChanged(new PropertyChangedEventArgs("SortDirectionWrapped"));
                }
            }
        }
        /// <summary>
        /// Not serialized and hidden from the grid because it only mirrors SortDirection.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public EnumWrapper<SortDirectionType> SortDirectionWrapped
        {
            get
            {
                return new EnumWrapper<SortDirectionType>(SortDirection);
            }
            set
            {
                if (value != null)
                {
                    this.SortDirection = value.Value;
                }
            }
        }

        /// <summary>
        /// The way to sort the list of files, which controls the order in which the files are processed.
        /// </summary>
        [Description("The way in which to sort the files to control which files are searched first.")]
        public FileSortType SortType
        {
            get
            {
                return m_SortType;
            }
            set
            {
                if (m_SortType != value)
                {
                    m_SortType = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("SortType"));
                    // The wrapper is derived from SortType, so both names are announced.
                    OnPropertyChanged(new PropertyChangedEventArgs("SortTypeWrapped"));
                }
            }
        }

        /// <summary>
        /// Not serialized and hidden from the grid because it only mirrors SortType.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public EnumWrapper<FileSortType> SortTypeWrapped
        {
            get
            {
                return new EnumWrapper<FileSortType>(SortType);
            }
            set
            {
                // A null assignment is ignored and keeps the current sort type.
                if (value != null)
                {
                    this.SortType = value.Value;
                }
            }
        }
    }
}
