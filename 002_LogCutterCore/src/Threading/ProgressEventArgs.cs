using System;

namespace LogCutter.Core.Threading
{
	/// <summary>
	/// Reports how far a worker has got, as a percentage, with a message to show.
	/// </summary>
	public class ProgressEventArgs : EventArgs
	{
		private readonly string m_Message;

		private readonly int m_Progress;

		public ProgressEventArgs(int progress, string message)
		{
			m_Progress = progress;
			m_Message = message;
		}

		public string Message
		{
			get
			{
				return m_Message;
			}
		}

		public int Progress
		{
			get
			{
				return m_Progress;
			}
		}
	}
}
