namespace LogCutter.Commands
{
    using System;
    using System.Threading;

    using LogCutter.Core.Engine;
    using LogCutter.Core.Threading;

    /// <summary>
    /// Displays a dialog box containing the exception information.
    /// </summary>
    public class ExceptionHandlerCommand : LogCutterCommandBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExceptionHandlerCommand"/> class.
        /// </summary>
        /// <param name="engine">Engine to include in command.</param>
        /// <param name="form">Form to include in command.</param>
        public ExceptionHandlerCommand(ISearchEngine engine, MainForm form)
            : base(engine, form)
        {
        }

        /// <summary>
        /// Override the default execution behavior.
        /// </summary>
        protected override void DoExecute()
        {
            // Only the event-handler overload is meaningful; this throw becomes an
            // ExceptionOccurred event through CommandBase.Execute.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Override the default execution behavior for event handlers.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        protected override void DoExecute(object sender, EventArgs e)
        {
            Exception exception;
            if (e is UnhandledExceptionEventArgs)
            {
                // ExceptionObject may be something other than an Exception; then as gives null and
                // no dialog is shown.
                exception = ((UnhandledExceptionEventArgs)e).ExceptionObject as Exception;
            }
            else if (e is ExceptionEventArgs)
            {
                exception = ((ExceptionEventArgs)e).Exception;
            }
            else
            {
                exception = null;
            }

            if (exception != null)
            {
                ThreadStart ts = () =>
                {
                    using (ExceptionDialog form = new ExceptionDialog())
                    {
                        form.Exception = exception;
                        form.ShowDialog();
                    }
                };

                // The dialog must be shown on the form's UI thread; Invoke blocks the calling
                // thread until the dialog is closed.
                if (this.Form.InvokeRequired)
                {
                    this.Form.Invoke(ts);
                }
                else
                {
                    ts();
                }
            }
        }
    }
}
