namespace LogCutter.Core.Engine
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using LogCutter.Core.Config;
    using LogCutter.Core.Entities;

    /// <summary>
    /// Formats search output to a TextWriter. With no writer every write is skipped, but match and
    /// file counts are still kept for the summary.
    /// </summary>
    public class ResultWriter : DisposableBase
    {
        #region Constants (4)

        /// <summary>
        /// 1024 × 1024.
        /// </summary>
        private const int BytesInMegabyte = 1048576;

        private const string DateFormat = "yyyy-MM-dd HH:mm:ss,fff";

        private const string IndentString = "\t";

        private const string NullString = "[null]";

        #endregion Constants

        #region Fields (6)

        private readonly DateTime m_StartTime;

        private readonly TextWriter m_Writer;

        private long m_FileCount;

        private long m_FileMatchCount;

        private string m_Filename;

        private bool m_FilenameWritten;

        private DateTime m_FileStartTime;

        #endregion Fields

        #region Constructors (2)

        public ResultWriter(TextWriter writer)
        {
            m_StartTime = DateTime.Now;
            // The writer may be null. Close and Dispose close it, so this object takes ownership
            // of it.
            m_Writer = writer;
        }

        public ResultWriter(string fileName, bool writeResults)
        {
            m_StartTime = DateTime.Now;

            if (writeResults)
            {
                // Overwrites any existing file. AutoFlush makes each line reach the file as soon
                // as it is written.
                m_Writer = new StreamWriter(fileName, false) { AutoFlush = true };
            }
        }

        #endregion Constructors

        #region Properties (6)

        /// <summary>
        /// Gets or sets the matches found so far in the search.
        /// </summary>
        public long MatchCount { get; private set; }

        /// <summary>
        /// Only print the container name if it has one or more matches.
        /// </summary>
        public bool OnlyShowFilesWithMatches { get; set; }

        /// <summary>
        /// Prints the name of the file to the results when the search starts in the file.
        /// </summary>
        public bool PrintFileStartNotification { get; set; }

        /// <summary>
        /// Prints a summary of the file once the search has completed in it.
        /// </summary>
        public bool PrintFileSummaries { get; set; }

        /// <summary>
        /// Prints the line number with each line.
        /// </summary>
        public bool PrintLineNumbers { get; set; }

        /// <summary>
        /// Prints some space between each match.
        /// </summary>
        public bool PrintSpaceBetweenMatches { get; set; }

        #endregion Properties

        #region Methods (17)

        // Public Methods (8) 

        public void WriteSearchStart()
        {
            WriteLogLine("Started search");
        }

        public void ChangeContainerName(string fileName)
        {
            // The previous file's summary must be written before its counters are reset below. The
            // first call writes nothing, because no file name is set yet.
            CheckAndWriteFileSummary();
            m_FileCount++;
            m_Filename = fileName;
            m_FileMatchCount = 0;
            m_FileStartTime = DateTime.Now;
            m_FilenameWritten = false;

            // With OnlyShowFilesWithMatches, the header waits for the first match in WriteResult.
            CheckAndWriteFileStart();
        }

        public void WriteResult(OverflowDictionary<long, Entity> linesBuffer)
        {
            // One match per call, however many context lines the buffer holds.
            m_FileMatchCount++;
            MatchCount++;

            if (!m_FilenameWritten)
            {
                // m_FilenameWritten only becomes true when PrintFileStartNotification is on;
                // otherwise this call writes nothing.
                WriteFileStart();
            }

            if (PrintSpaceBetweenMatches)
            {
                WriteLine();
            }

            foreach (var lineNumber in linesBuffer.Keys)
            {
                var entity = linesBuffer[lineNumber];
                // Each line prints the entity's own line number, not the buffer key.
                WriteResult(entity.LineNumber, entity.Text);
            }
        }

        public void WriteResult(Entity entity)
        {
            // Counts toward MatchCount only, with no file match count, header or spacing.
            MatchCount++;
            WriteResult(entity.LineNumber, entity.Text);
        }

        public void Close()
        {
            if (m_Writer != null)
            {
                m_Writer.Close();
                m_Writer.Dispose();
            }
        }

        public string WriteSummary(long totalLinesSearched, long totalSize, bool cancelled)
        {
            // The summary is built before the last file summary is written. It is also returned,
            // so callers get it even with no writer.
            var summayString = GetSummary(totalLinesSearched, totalSize, cancelled);

            // Closes out the final file, which no later ChangeContainerName call would do.
            CheckAndWriteFileSummary();

            WriteLogLine(summayString);

            return summayString;
        }

        public void WriteArguments(Arguments arguments)
        {
            if (arguments != null)
            {
                WriteLogLine("The following arguments were used for the search");
                // A reflection dump of all public properties, nested with tab indents.
                WriteObject(string.Empty, "Arguments", arguments);
            }
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
            Close();
        }

        // Private Methods (9) 

        /// <summary>
        /// Write a line and the line number to the results window.
        /// </summary>
        /// <param name="lineNumber">The line number.</param>
        /// <param name="line">The line to write.</param>
        private void WriteResult(long lineNumber, string line)
        {
            var format = IndentString;

            if (PrintLineNumbers)
            {
                // {0,6} right-aligns the number to six characters, giving for example "\tLine
                // 42: text".
                format += string.Format(CultureInfo.CurrentCulture, "Line {0,6}: ", lineNumber);
            }

            format += line;
            WriteLine(format);
        }

        /// <summary>
        /// Checks if the file name should be written and writes it if
        /// </summary>
        private void CheckAndWriteFileStart()
        {
            if (!string.IsNullOrEmpty(m_Filename) && !OnlyShowFilesWithMatches)
            {
                WriteFileStart();
            }
        }

        /// <summary>
        /// Writes that the start of a new file.
        /// </summary>
        private void WriteFileStart()
        {
            if (PrintFileStartNotification)
            {
                this.WriteLogLine("Starting file {0}", this.m_Filename);
                this.m_FilenameWritten = true;
            }
        }

        /// <summary>
        /// Writes the summary of the search so far.
        /// </summary>
        private string GetSummary(long totalLinesSearched, long totalSize, bool cancelled)
        {
            var finish = DateTime.Now;
            var totalTime = finish - this.m_StartTime;
            // Example: 5,242,880 bytes is 5.00MB, and over 2 seconds that reports 2.50MB/s.
            var mbSize = (double) totalSize/BytesInMegabyte;
            var mbPerSecond = mbSize / totalTime.TotalSeconds;
            var summary =
                string.Format(
                    CultureInfo.CurrentCulture,
                    "Search {0}, found {1:#,##0} matches, searched {2:#,##0} lines from {3:#,##0.00}MB at {4:#,##0.00}MB/s across {5} files in {6}",
                    cancelled ? "cancelled" : "complete",
                    MatchCount,
                    totalLinesSearched,
                    mbSize,
                    mbPerSecond,
                    this.m_FileCount,
                    totalTime);

            return summary;
        }

        /// <summary>
        /// Checks if the previous file summary can be written and writes it if so.
        /// </summary>
        private void CheckAndWriteFileSummary()
        {
            if (!string.IsNullOrEmpty(this.m_Filename))
            {
                // With OnlyShowFilesWithMatches, a file with no matches gets no summary, just as
                // it gets no header.
                if (!this.OnlyShowFilesWithMatches || this.m_FileMatchCount > 0)
                {
                    this.WriteFileSummary();
                }
            }
        }

        /// <summary>
        /// Writes a summary of the file.
        /// </summary>
        private void WriteFileSummary()
        {
            if (this.PrintFileSummaries)
            {
                var searchTime = DateTime.Now - this.m_FileStartTime;
                this.WriteLogLine(
                    "File complete, found {0:#,##0} matches in {1} for file {2}",
                    this.m_FileMatchCount,
                    searchTime,
                    this.m_Filename);
            }
        }

        private void WriteObject(string indent, string name, object target)
        {
            if (target == null)
            {
                WriteSetting(indent, name, NullString);
                return;
            }

            var targetType = target.GetType();

            // Strings are checked before IEnumerable because a string enumerates as characters. It
            // would otherwise be written one character per line.
            if (targetType == typeof(string))
            {
                WriteSetting(indent, name, target.ToString());
                return;
            }

            var enumerable = target as System.Collections.IEnumerable;
            if (enumerable != null)
            {
                this.WriteLine("{0}{1}", indent, name);

                var index = 0;
                foreach (var item in enumerable)
                {
                    // Items are named after the collection with a zero-based index, for example
                    // "Files 0", "Files 1".
                    this.WriteObject(indent + IndentString, name + " " + index.ToString(CultureInfo.CurrentCulture), item);
                    index++;
                }
            }
            else if (targetType.IsClass)
            {
                this.WriteClass(indent, name, target, targetType);
            }
            else
            {
                // Value types such as numbers, enums and bools are written with ToString.
                this.WriteSetting(indent, name, target.ToString());
            }
        }

        private void WriteClass(string indent, string name, object target, Type targetType)
        {
            this.WriteLine("{0}{1}", indent, name);
            var properties = targetType.GetProperties();

            foreach (var property in properties)
            {
                var skip = false;

                var parameters = property.GetIndexParameters();
                // Indexers are skipped because GetValue with no index arguments cannot read them.
                if (parameters != null && parameters.Length > 0)
                {
                    skip = true;
                }
                else
                {
                    var attributes = property.GetCustomAttributes(typeof(System.ComponentModel.BrowsableAttribute), false);


                    // Properties marked [Browsable(false)] are left out of the dump.
                    foreach (System.ComponentModel.BrowsableAttribute attribute in attributes)
                    {
                        if (!attribute.Browsable)
                        {
                            skip = true;
                        }
                    }
                }

                if (skip == false)
                {
                    var value = property.GetValue(target, null);
                    this.WriteObject(indent + IndentString, property.Name, value);
                }
            }
        }

        /// <summary>
        /// Writes a line to the log using a DateTime ISO fromat as a prefix.
        /// </summary>
        /// <param name="format">The format of the line to write.</param>
        /// <param name="args">Optional arguments.</param>
        private void WriteLogLine(string format, params object[] args)
        {
            // Every log line starts with a local timestamp in DateFormat followed by a space.
            this.WriteLine(DateTime.Now.ToString(DateFormat, CultureInfo.CurrentCulture) + " " + string.Format(CultureInfo.CurrentCulture, format, args));
        }

        /// <summary>
        /// Writes the setting to the results
        /// </summary>
        private void WriteSetting(string indent, string name, object value)
        {
            this.WriteLine("{0}{1}={2}", indent, name, value);
        }

        /// <summary>
        /// Writes a line to the results window and redirect writer if one is set.
        /// </summary>
        /// <param name="format">The format of the line to write.</param>
        /// <param name="args">Optional arguments.</param>
        private void WriteLine(string format, params object[] args)
        {
            if (m_Writer != null)
            {
                // Without arguments the text is written as is, so braces in log lines are not
                // treated as format items.
                if (args == null || args.Length == 0)
                {
                    this.m_Writer.WriteLine(format);
                }
                else
                {
                    this.m_Writer.WriteLine(format, args);
                }
            }
        }

        /// <summary>
        /// Writes an empty line to the results window and redirect writer if one is set.
        /// </summary>
        private void WriteLine()
        {
            if (m_Writer != null)
            {
                this.m_Writer.WriteLine();
            }
        }

        #endregion Methods
    }
}
