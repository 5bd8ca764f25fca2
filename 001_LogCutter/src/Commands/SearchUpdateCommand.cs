/*
 * Shows engine progress by setting the status text and progress bar value on the UI thread through
 * Form.Invoke. Errors inside that delegate go to OnExceptionOccurred.
 */
using System;
using LogCutter.Core.Threading;
using System.Threading;

namespace LogCutter.Commands
{
    public class SearchUpdateCommand : LogCutterCommandBase
    {
        public SearchUpdateCommand(LogCutter.Core.Engine.ISearchEngine engine, MainForm form)
            : base(engine, form)
        {
        }

        protected override void DoExecute()
        {
            throw new NotSupportedException();
        }

        protected override void DoExecute(object sender, EventArgs e)
        {
            ProgressEventArgs args = (ProgressEventArgs)e;
            ThreadStart action = new ThreadStart(
                delegate
                {
                    try
                    {
                        Form.LblStatus.Text = args.Message;

                        Form.PbProgress.Value = GetValueInRange(Form.PbProgress.Minimum, Form.PbProgress.Maximum, args.Progress);
                    }
                    catch (Exception exc)
                    {
                        OnExceptionOccurred(new ExceptionEventArgs(exc));
                    }
                }
            );

            Form.Invoke(action);
        }

        private static int GetValueInRange(int min, int max, int value)
        {
            // Clamps into the bar's range: with 0..100, -5 gives 0 and 130 gives 100, so the
            // ProgressBar.Value setter never gets an out-of-range value.
            return Math.Min(max, Math.Max(min, value));
        }
    }
}
