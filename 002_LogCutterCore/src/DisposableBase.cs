using System;

namespace LogCutter.Core
{
	/// <summary>
	/// Disposes the managed resources of a subclass once, however often Dispose is called.
	/// </summary>
	public abstract class DisposableBase : IDisposable
	{
		private bool m_Disposed;

		public void Dispose()
		{
			if (!m_Disposed)
			{
				m_Disposed = true;
				DisposeManagedResources();
			}
		}

		protected virtual void DisposeManagedResources()
		{
		}
	}
}
