namespace LogCutter.Commands
{
    using System;
    using System.Threading;

    using LogCutter.Core.Threading;
    using LogCutter.Properties;

    /// <summary>
    /// Base class for a Command pattern implementation.
    /// </summary>
    public abstract class CommandBase : ICommand
    {
        /// <summary>
        /// Occurs when an exception happens while executing the command.
        /// </summary>
        public event EventHandler<ExceptionEventArgs> ExceptionOccurred;

        /// <summary>
        /// Executes the command.
        /// </summary>
        public void Execute()
        {
            // Failures are reported through ExceptionOccurred instead of being thrown to the
            // caller; with no subscribers they are dropped.
            try
            {
                this.DoExecute();
            }
            catch (ThreadAbortException)
            {
                // Rethrown so a thread abort is never turned into an ExceptionOccurred event; the
                // runtime would raise it again after the catch block anyway.
                throw;
            }
            catch (Exception ex)
            {
                this.OnExceptionOccurred(new ExceptionEventArgs(ex));
            }
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        public void Execute(object sender, EventArgs e)
        {
            try
            {
                this.DoExecute(sender, e);
            }
            catch (ThreadAbortException)
            {
                throw;
            }
            catch (Exception ex)
            {
                this.OnExceptionOccurred(new ExceptionEventArgs(ex));
            }
        }

        /// <summary>
        /// Override the default execution behavior.
        /// </summary>
        protected abstract void DoExecute();

        /// <summary>
        /// Override the default execution behavior for event handlers.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        protected virtual void DoExecute(object sender, EventArgs e)
        {
            // Ignores sender and e by default; ExceptionHandlerCommand overrides this to read e.
            this.DoExecute();
        }

        /// <summary>
        /// Triggers the <see cref="ExceptionOccurred"/> event.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected virtual void OnExceptionOccurred(ExceptionEventArgs e)
        {
            if (this.ExceptionOccurred != null)
            {
                this.ExceptionOccurred(this, e);
            }
        }
    }
}
