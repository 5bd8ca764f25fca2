namespace LogCutter.Core.Config
{
    /// <summary>
    /// Expands in a property grid so the result settings can be edited in place.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class ResultsArguments
    {
        public const string SettingSectionResults = "Results";

        /// <summary>
        /// Only show the files that had matche(s) in them in the results.
        /// </summary>
        /// <value><c>true</c> if only files with matches should be shown in the results; otherwise, <c>false</c>.</value>
        public bool OnlyShowFilesWithMatches { get; set; }

        /// <summary>
        /// Gets or sets whether the output should be opened automatically.
        /// </summary>
        /// <value><c>true</c> if the output results should be opened automatically; otherwise, <c>false</c>.</value>
        public bool OpenOutput { get; set; }

        /// <summary>
        /// The name of the file to write the results to.  If this file exists then it is overwritten. If this
        /// is left blank then the results are written to the log.
        /// </summary>
        /// <value>The name of the output file.</value>
        public string OutputFile { get; set; }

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
        public bool UseExternalResultViewer { get; set; }

        /// <summary>
        /// Gets or sets whether to use an internal results viewer to display the output.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if the internal result viewer should be used; otherwise, <c>false</c>.
        /// </value>
        public bool UseInternalResultViewer { get; set; }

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
        public int LinesAfterMatch { get; set; }

        /// <summary>
        /// The number of lines before the line that was matched to print to the output.
        /// </summary>
        /// <value>
        /// The number of lines to print before a match
        /// </value>
        public int LinesBeforeMatch { get; set; }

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
