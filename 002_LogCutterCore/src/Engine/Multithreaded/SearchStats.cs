/*
 * Keeps running totals of searched files: their count, their bytes, and the bytes in megabytes.
 * One writer lock updates all three together. Each property reads its total under the reader lock,
 * so a long or double is never seen half-written.
 */
using System.Threading;

namespace LogCutter.Core.Engine.Multithreaded
{
	public class SearchStats
	{
		public const double BytesInMb = 1048576D;

		private readonly ReaderWriterLock m_SyncRoot = new ReaderWriterLock();

		private int m_TotalSearchFileCount;

		private long m_TotalSearchSizeBytes;

		private double m_TotalSearchSizeMB;

		public int TotalSearchFileCount
		{
			get
			{
				return ReadValue(ref m_TotalSearchFileCount);
			}
		}

		public long TotalSearchSizeBytes
		{
			get
			{
				return ReadValue(ref m_TotalSearchSizeBytes);
			}
		}

		public double TotalSearchSizeMB
		{
			get
			{
				return ReadValue(ref m_TotalSearchSizeMB);
			}
		}

		private T ReadValue<T>(ref T source)
		{
			// A timeout of -1 waits without limit.
			m_SyncRoot.AcquireReaderLock(-1);
			T result;
			try
			{
				result = source;
			}
			finally
			{
				m_SyncRoot.ReleaseReaderLock();
			}
			return result;
		}

		public void IncrementSearchFileDetails(long fileSizeInBytes)
		{
			m_SyncRoot.AcquireWriterLock(-1);
			try
			{
				m_TotalSearchFileCount++;
				m_TotalSearchSizeBytes += fileSizeInBytes;
				// Recomputed from the byte total on each call, so 3145728 bytes gives exactly 3.0
				// MB.
				m_TotalSearchSizeMB = m_TotalSearchSizeBytes / 1048576.0;
			}
			finally
			{
				m_SyncRoot.ReleaseWriterLock();
			}
		}
	}
}
