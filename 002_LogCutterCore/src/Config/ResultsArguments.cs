using System.ComponentModel;

namespace LogCutter.Core.Config
{
    /// <summary>
    /// Expands in a property grid so the result settings can be edited in place.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class ResultsArguments : PropertyNotifierBase
    {
        public const string SettingSectionResults = "Results";

        /// <summary>
        /// Backing fields of the settings the window binds to; each setter raises a change event
        /// only when the value actually changes.
        /// </summary>
        private int m_LinesAfterMatch;
        private int m_LinesBeforeMatch;
        private bool m_OpenOutput;
        private string m_OutputFile;
        private bool m_UseExternalResultViewer;
        private bool m_UseInternalResultViewer;
        private bool m_WordWrapSelectedCellResults;

        /// <summary>
        /// Only show the files that had matche(s) in them in the results.
        /// </summary>
        /// <value><c>true</c> if only files with matches should be shown in the results; otherwise, <c>false</c>.</value>
        public bool OnlyShowFilesWithMatches { get; set; }

        /// <summary>
        /// Gets or sets whether the output should be opened automatically.
        /// </summary>
        /// <value><c>true</c> if the output results should be opened automatically; otherwise, <c>false</c>.</value>
        public bool OpenOutput
        {
            get
            {
                return m_OpenOutput;
            }
            set
            {
                if (m_OpenOutput != value)
                {
                    m_OpenOutput = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("OpenOutput"));
                }
            }
        }

        /// <summary>
        /// The name of the file to write the results to.  If this file exists then it is overwritten. If this
        /// is left blank then the results are written to the log.
        /// </summary>
        /// <value>The name of the output file.</value>
        public string OutputFile
        {
            get
            {
                return m_OutputFile;
            }
            set
            {
                if (m_OutputFile != value)
                {
                    m_OutputFile = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("OutputFile"));
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to print a copy of the arguments to the output.
        /// </summary>
        /// <value><c>true</c> if an arguments copy should be printed; otherwise, <c>false</c>.</value>
        public bool PrintArguments { get; set; }

        /// <summary>
        /// Print that a new file was found to the output.
        /// </summary>
        /// <value><c>true</c> if start notifications should be printed; otherwise, <c>false</c>.</value>
        public bool PrintFileStartNotification { get; set; }

        /// <summary>
        /// Gets or sets whether the results / summaries for each file should be printed.
        /// </summary>
        /// <value><c>true</c> if summary should be printed; otherwise, <c>false</c>.</value>
        public bool PrintFileSummaries { get; set; }

        /// <summary>
        /// Show the number of the line on which a match was found.
        /// </summary>
        /// <value><c>true</c> if line numbers should be printed; otherwise, <c>false</c>.</value>
        public bool PrintLineNumbers { get; set; }

        /// <summary>
        /// Whether to put an empty space in between matches to make the output easier to read.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if space between matches should be printed; otherwise, <c>false</c>.
        /// </value>
        public bool PrintSpaceBetweenMatches { get; set; }

        /// <summary>
        /// Whether to use the external result viewer set in the environment.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if the external result viewer should be used; otherwise, <c>false</c>.
        /// </value>
        public bool UseExternalResultViewer
        {
            get
            {
                return m_UseExternalResultViewer;
            }
            set
            {
                if (m_UseExternalResultViewer != value)
                {
                    m_UseExternalResultViewer = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("UseExternalResultViewer"));
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to use an internal results viewer to display the output.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if the internal result viewer should be used; otherwise, <c>false</c>.
        /// </value>
        public bool UseInternalResultViewer
        {
            get
            {
                return m_UseInternalResultViewer;
            }
            set
            {
                if (m_UseInternalResultViewer != value)
                {
                    m_UseInternalResultViewer = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("UseInternalResultViewer"));
                }
            }
        }

        /// <summary>
        /// Whether to display the full file name in the internal results viewer.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if the full file name should be displayed; otherwise, <c>false</c> if only the relative portion of the file name should be displayed.
        /// </value>
        public bool DisplayFullFileNameInInternalViewer { get; set; }

        /// <summary>
        /// The number of lines after the line that was matched to print to the output.
        /// </summary>
        /// <value>
        /// The number of lines to print after a match
        /// </value>
        public int LinesAfterMatch
        {
            get
            {
                return m_LinesAfterMatch;
            }
            set
            {
                if (m_LinesAfterMatch != value)
                {
                    m_LinesAfterMatch = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("LinesAfterMatch"));
                }
            }
        }

        /// <summary>
        /// The number of lines before the line that was matched to print to the output.
        /// </summary>
        /// <value>
        /// The number of lines to print before a match
        /// </value>
        public int LinesBeforeMatch
        {
            get
            {
                return m_LinesBeforeMatch;
            }
            set
            {
                if (m_LinesBeforeMatch != value)
                {
                    m_LinesBeforeMatch = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("LinesBeforeMatch"));
                }
            }
        }

        /// <summary>
        /// Whether the text of the selected result cell wraps in the box below the results.
        /// </summary>
        public bool WordWrapSelectedCellResults
        {
            get
            {
                return m_WordWrapSelectedCellResults;
            }
            set
            {
                if (m_WordWrapSelectedCellResults != value)
                {
                    m_WordWrapSelectedCellResults = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("WordWrapSelectedCellResults"));
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResultsArguments"/> class.
        /// </summary>
        public ResultsArguments()
        {
            // Only the flags listed here default to true; the other flags stay false and the line
            // counts stay 0 unless set.
            OnlyShowFilesWithMatches = true;
            OpenOutput = true;
            PrintArguments = true;
            PrintFileStartNotification = true;
            PrintFileSummaries = true;
            PrintLineNumbers = true;
            UseInternalResultViewer = true;
        }
    }
}
