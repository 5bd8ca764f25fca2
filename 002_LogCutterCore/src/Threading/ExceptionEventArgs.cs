/*
 * Event data that carries one exception. The constructor rejects null, so Exception never returns
 * null.
 */
using System;

namespace LogCutter.Core.Threading
{
	public class ExceptionEventArgs : EventArgs
	{
		private readonly Exception m_Exception;

		public ExceptionEventArgs(Exception exception)
		{
			if (exception == null)
			{
				throw new ArgumentNullException("exception");
			}

			m_Exception = exception;
		}

		public Exception Exception
		{
			get
			{
				return m_Exception;
			}
		}
	}
}
