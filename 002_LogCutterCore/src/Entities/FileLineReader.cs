/*
 * Reads a text source line by line, wrapping each line in an entity that holds the file name, a
 * 1-based line number, the text and an estimated byte size. It can be built from a file name, a
 * stream or a reader, and disposing it disposes the reader. ReadLine returns null at the end.
 */
using System;
using System.IO;
using LogCutter.Core.ConfigStorage.Ini;
using LogCutter.Core.Sources;

namespace LogCutter.Core.Entities
{
	public class FileLineReader : DisposableBase, ISearchContainerReader, IDisposable
	{
		private int m_ByteCountMultiplier;

		private readonly string m_FileName;

		private int m_BytesPerCharacter;

		private long m_LineNumber;

		private StreamReader m_Reader;

		public long Length
		{
			get
			{
				return m_Reader.BaseStream.Length;
			}
		}

		public long Position
		{
			get
			{
				return m_Reader.BaseStream.Position;
			}
		}

		public FileLineReader(string fileName)
		{
			if (fileName == null)
			{
				throw new ArgumentNullException("fileName");
			}
			if (fileName.Length == 0)
			{
				throw new ArgumentException("argument cannot be zero length", "fileName");
			}
			m_FileName = fileName;
			// Opened read-only, while letting other processes keep writing to or deleting the file
			// as it is read.
			FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
			try
			{
				Initialize(fileStream);
			}
			catch
			{
				// If setting up the reader fails, the stream is closed here, since nothing else
				// holds it.
				fileStream.Dispose();
				throw;
			}
		}

		public FileLineReader(Stream stream)
		{
			Initialize(stream);
		}

		public FileLineReader(StreamReader reader)
		{
			// The reader is used as given; with this or the stream constructor, m_FileName stays
			// null.
			Initialise(reader);
		}

		public Entity ReadLine()
		{
			Entity result;
			string text = m_Reader.ReadLine();
			if (text != null)
			{
				m_LineNumber++;
				// The size is the text length times the byte count of "A" in the reader's
				// encoding, with the line break not counted. In UTF-8 an 80-character line gives
				// 80, and in UTF-16 it gives 160.
				result = new LineEntityWrapper(m_FileName, m_LineNumber, text, text.Length * m_BytesPerCharacter).Entity;
			}
			else
			{
				result = null;
			}
			return result;
		}

		protected override void DisposeManagedResources()
		{
			m_Reader.Dispose();
		}

		private void Initialize(Stream stream)
		{
			if (stream == null)
			{
				throw new ArgumentNullException("stream");
			}
			Initialise(new StreamReader(stream));
		}

		private void Initialise(StreamReader reader)
		{
			m_Reader = reader;
			m_BytesPerCharacter = m_Reader.CurrentEncoding.GetByteCount("A");
		}
	}
}
