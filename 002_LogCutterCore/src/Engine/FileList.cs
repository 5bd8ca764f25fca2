/*
 * Holds file paths and orders them by one of five keys, taken from the path text or from the file
 * system. Sort picks a comparison, lets List<string>.Sort run it in ascending order, and only then
 * applies the direction. Each comparer is therefore written for ascending order only.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using LogCutter.Core.Config;

namespace LogCutter.Core.Engine
{
    public class FileList : List<string>
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="FileList"/> class.
        /// </summary>
        public FileList()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileList"/> class.
        /// </summary>
        /// <param name="fileNames">The file names.</param>
        public FileList(IEnumerable<string> fileNames)
            : base(fileNames)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Sorts this instance by the property specified by sortType and the direction specified by sortDirection.
        /// </summary>
        /// <param name="sortType">Type of the sort.</param>
        /// <param name="sortDirection">The sort direction.</param>
        public void Sort(FileSortType sortType, SortDirectionType sortDirection)
        {
            // What sort will we use?
            switch (sortType)
            {
                case FileSortType.CreationDate:
                    Sort(CreationDateSorter);
                    break;
                // Orders by the default string comparer over whole paths, so folder names decide
                // the order before file names do.
                case FileSortType.FileName:
                    Sort();
                    break;
                case FileSortType.LastAccessedDate:
                    Sort(LastAccessedDateSorter);
                    break;
                case FileSortType.LastModifiedDate:
                    Sort(LastModifiedDateSorter);
                    break;
                case FileSortType.Log4NetFileName:
                    Sort(Log4NetFilenameSorter);
                    break;
                // An unrecognised sort type throws before any sorting, so the list keeps its
                // previous order.
                default:
                    string msg = string.Format(CultureInfo.CurrentCulture, "Unsupported file sort type: {0}", sortType);
                    throw new NotSupportedException(msg);
            }

            // What direction sort do we do?
            switch (sortDirection)
            {
                case SortDirectionType.Ascending:
                    break;
                // Descending order is made by reversing the finished ascending list.
                case SortDirectionType.Descending:
                    Reverse();
                    break;
                // An unrecognised direction throws only after the list has already been sorted
                // ascending.
                default:
                    string msg = string.Format(CultureInfo.CurrentCulture, "Unsupported file sort direction type: {0}", sortDirection);
                    throw new NotSupportedException(msg);
            }
        }

        /// <summary>
        /// A missing file compares as DateTime.MinValue, so it comes first in ascending order. Both
        /// dates are read from disk again on every comparison.
        /// </summary>
        private static int CreationDateSorter(string fileName1, string fileName2)
        {
            DateTime d1 = (File.Exists(fileName1)) ? File.GetCreationTime(fileName1) : DateTime.MinValue;
            DateTime d2 = (File.Exists(fileName2)) ? File.GetCreationTime(fileName2) : DateTime.MinValue;
            return d1.CompareTo(d2);
        }

        private static int LastAccessedDateSorter(string fileName1, string fileName2)
        {
            DateTime d1 = (File.Exists(fileName1)) ? File.GetLastAccessTime(fileName1) : DateTime.MinValue;
            DateTime d2 = (File.Exists(fileName2)) ? File.GetLastAccessTime(fileName2) : DateTime.MinValue;
            return d1.CompareTo(d2);
        }

        private static int LastModifiedDateSorter(string fileName1, string fileName2)
        {
            DateTime d1 = (File.Exists(fileName1)) ? File.GetLastWriteTime(fileName1) : DateTime.MinValue;
            DateTime d2 = (File.Exists(fileName2)) ? File.GetLastWriteTime(fileName2) : DateTime.MinValue;
            return d1.CompareTo(d2);
        }

        /// <summary>
        /// Compares the numeric suffixes, so app.log.10 comes after app.log.9 rather than between
        /// .1 and .2 as it would in text order.
        /// </summary>
        private static int Log4NetFilenameSorter(string fileName1, string fileName2)
        {
            int i1 = GetFileNameIndex(fileName1);
            int i2 = GetFileNameIndex(fileName2);
            return i1.CompareTo(i2);
        }

        /// <summary>
        /// Reads the text after the last dot anywhere in the path. app.log.3 gives 3, app.log gives
        /// -1 because "log" is not a number, and a path with no dot at all gives 0, so app.log
        /// sorts ahead of its numbered files.
        /// </summary>
        private static int GetFileNameIndex(string fileName)
        {
            int index;
            int lastDot = fileName.LastIndexOf('.');
            if (lastDot >= 0)
            {
                if (!int.TryParse(fileName.Substring(lastDot + 1), out index))
                {
                    index = -1;
                }
            }
            else
            {
                index = 0;
            }
            return index;
        }
        #endregion
    }
}
