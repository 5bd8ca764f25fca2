/*
 * Collects file paths from each semicolon-separated input folder, walking subfolders level by
 * level when Recurse is set. It then keeps only files that match the first input filter, sorts
 * them and keeps the first or last N. GetFiles rebuilds the matchers before any folder is read, so
 * filtering always follows the current arguments. With LimitPerFolder the filter, sort and trim
 * step runs on each folder's list as it is read. When Recurse or LimitPerFolder is off, the step
 * also runs on each input folder's whole list. FilesFound fires once per folder read, and Complete
 * fires after the last input folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LogCutter.Core.Config;
using LogCutter.Core.Entities;
using LogCutter.Core.Search;
using LogCutter.Core.Search.Text;

namespace LogCutter.Core.Engine
{
	public class FileSource
	{
		private const string AllFilesFilter = "*";

		private readonly Arguments m_Arguments;

		/// <summary>
		/// RefreshMatchers leaves this group empty when Filter1 has no search text, and this flag
		/// allows that.
		/// </summary>
		private readonly OrGroupMatcher m_FileMatchers = new OrGroupMatcher
		{
			AllowZeroMatchers = true
		};

		/// <summary>
		/// Starting each event with an empty handler lets it be raised without a null check.
		/// </summary>
		public event EventHandler Complete = delegate { };

		public event EventHandler<ItemEventArgs<FileList>> FilesFound = delegate { };

		public FileSource(Arguments arguments)
		{
			if (arguments == null)
			{
				throw new ArgumentNullException("arguments");
			}
			m_Arguments = arguments;
		}

		public FileList GetFiles()
		{
			// Clears and rebuilds the matchers from Filter1, so settings changed since the last
			// call take effect.
			RefreshMatchers();
			string[] array = m_Arguments.Input.InputFolder.Split(';');
			FileList fileList = new FileList();
			string folder;
			for (int i = 0; i < array.Length; i++)
			{
				folder = array[i];
				fileList.AddRange(GetFiles(folder));
			}
			OnComplete(new EventArgs());
			return fileList;
		}

		protected virtual void OnComplete(EventArgs e)
		{
			this.Complete(this, e);
		}

		protected virtual void OnFilesFound(ItemEventArgs<FileList> e)
		{
			this.FilesFound(this, e);
		}

		private static bool IsIndexInRange(List<string> files, int index)
		{
			return index >= 0 && index < files.Count;
		}

		private void RefreshMatchers()
		{
			m_FileMatchers.Matchers.Clear();
			MatcherArguments filter = m_Arguments.Input.Filter1;
			if (!string.IsNullOrEmpty(filter.SearchText))
			{
				// With no property chosen the filter applies to the file name.
				string propertyName = string.IsNullOrEmpty(filter.PropertyName) ? FileEntityWrapper.PropertyNameFile : filter.PropertyName;
				// Non-regex text is split on semicolons into one matcher each, so "*.log;*.txt"
				// puts two matchers in the or-group. Regex text, chosen by match type or by naming
				// the RegexMatcher class, stays whole.
				if (filter.MatchType != SearchMatchType.Regex && filter.MatchTypeClass != typeof(RegexMatcher).FullName)
				{
					string[] array = filter.SearchText.Split(';');
					foreach (string searchText in array)
					{
						// File filters are always case-insensitive and never inverted.
						m_FileMatchers.Matchers.Add(MatcherFactory.Instance.GetMatcher(filter.MatchType, filter.MatchTypeClass, propertyName, searchText, false, false));
					}
				}
				else
				{
					m_FileMatchers.Matchers.Add(MatcherFactory.Instance.GetMatcher(filter.MatchType, filter.MatchTypeClass, propertyName, filter.SearchText, false, false));
				}
			}
		}

		private IEnumerable<string> GetFiles(string folder)
		{
			FileList fileList = new FileList();
			if (m_Arguments.Input.Recurse)
			{
				Queue<string> queue = new Queue<string>();
				queue.Enqueue(folder);
				int level = 0;
				while (queue.Count > 0)
				{
					// Each pass takes one level of folders. Their subfolders are queued only while
					// they stay within MaximumFolderDepth levels below the input folder; 0 means no
					// limit.
					level++;
					bool queueSubFolders = m_Arguments.Input.MaximumFolderDepth == 0 || level <= m_Arguments.Input.MaximumFolderDepth;
					// The count is taken before the loop, so subfolders queued in this pass wait
					// for the next pass and its level. With MaximumFolderDepth 1, pass 1 reads the
					// input folder and queues its subfolders. Pass 2 reads those but queues
					// nothing, since 2 > 1.
					for (int count = queue.Count; count > 0; count--)
					{
						fileList.AddRange(GetFilesForFolder(queue.Dequeue(), queueSubFolders ? queue : null));
					}
				}
			}
			else
			{
				fileList.AddRange(GetFilesForFolder(folder));
			}
			// The step runs per input folder unless the per-folder step already ran while
			// recursing.
			if (!m_Arguments.Input.Recurse || !m_Arguments.Input.LimitPerFolder)
			{
				fileList = FilterSortTrimFiles(fileList);
			}
			return fileList;
		}

		private IEnumerable<string> GetFilesForFolder(string folderToProcess, Queue<string> subFolders = null)
		{
			// A null queue means this folder's subfolders are not walked.
			if (subFolders != null)
			{
				string[] directories = Directory.GetDirectories(folderToProcess);
				foreach (string value in directories)
				{
					subFolders.Enqueue(value);
				}
			}
			FileList fileList = new FileList(Directory.GetFiles(folderToProcess, "*", SearchOption.TopDirectoryOnly));
			if (m_Arguments.Input.LimitPerFolder)
			{
				fileList = FilterSortTrimFiles(fileList);
			}
			// Fires with this folder's list, already filtered and trimmed when LimitPerFolder is
			// set.
			OnFilesFound(new ItemEventArgs<FileList>(fileList));
			return fileList;
		}

		private FileList FilterSortTrimFiles(FileList files)
		{
			FilterFiles(files);
			files.Sort(m_Arguments.Input.SortType, m_Arguments.Input.SortDirection);
			return TrimFiles(files);
		}

		private void FilterFiles(FileList files)
		{
			FileEntityWrapper fileEntityWrapper = new FileEntityWrapper();
			// Walks backwards so RemoveAt never shifts an entry that has not been checked yet.
			for (int num = files.Count - 1; num >= 0; num--)
			{
				string fileName = files[num];
				// One wrapper is reused for every file, with only its file name reset.
				fileEntityWrapper.FileName = fileName;
				if (!m_FileMatchers.IsMatch(fileEntityWrapper.Entity))
				{
					files.RemoveAt(num);
				}
			}
		}

		private FileList TrimFiles(FileList files)
		{
			FileList fileList;
			// A positive count keeps the first N: with 5 files and a count of 3, indexes 0 to 2
			// are kept. A negative count keeps the last N: with -2, indexes 3 and 4 are kept. With
			// -10, j starts at -5, and the range check skips the negative indexes, so all 5 files
			// are kept. Zero returns the list unchanged.
			if (m_Arguments.Input.FileCountToProcess > 0)
			{
				fileList = new FileList();
				for (int i = 0; i < m_Arguments.Input.FileCountToProcess && i < files.Count; i++)
				{
					if (IsIndexInRange(files, i))
					{
						fileList.Add(files[i]);
					}
				}
			}
			else if (m_Arguments.Input.FileCountToProcess < 0)
			{
				fileList = new FileList();
				for (int j = files.Count + m_Arguments.Input.FileCountToProcess; j < files.Count; j++)
				{
					if (IsIndexInRange(files, j))
					{
						fileList.Add(files[j]);
					}
				}
			}
			else
			{
				fileList = files;
			}
			return fileList;
		}
	}
}
