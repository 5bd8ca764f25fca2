/*
 * Handles the engine's completion event. The button, progress and status updates run on the UI
 * thread through Form.Invoke, and the model is then marked complete. The output file is opened
 * when the run's arguments ask for an external viewer and for opening output, and the file exists.
 * The parameterless DoExecute throws, so this command works only through the event overload.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Threading;
using LogCutter.Core.Threading;


namespace LogCutter.Commands
{
    public class SearchCompleteCommand : LogCutterCommandBase
    {
        public SearchCompleteCommand(LogCutter.Core.Engine.ISearchEngine engine, MainForm form)
            : base(engine, form)
        {
        }

        protected override void DoExecute()
        {
            throw new NotSupportedException();
        }
        protected override void DoExecute(object sender, EventArgs e)
        {
            try
            {
                // Event args of any other type fail this cast; the outer catch reports that
                // through OnExceptionOccurred.
                LogCutter.Core.Threading.CompletionEventArgs args = (LogCutter.Core.Threading.CompletionEventArgs)e;
                ThreadStart action = new ThreadStart(
                    delegate
                    {
                        try
                        {
                            Form.BtnSearch.Enabled = true;
                            Form.BtnCancel.Enabled = false;
                            // Progress is set to 100 directly, without the clamping used for
                            // progress updates.
                            Form.PbProgress.Value = 100;
                            Form.LblStatus.Text = args.Summary.Summary;
                        }
                        catch (ThreadAbortException)
                        {
                            // Resetting the abort lets the thread go on instead of ending here.
                            Thread.ResetAbort();
                        }
                        catch (Exception exc2)
                        {
                            // Errors inside the UI delegate are reported here rather than passed
                            // back through Invoke.
                            OnExceptionOccurred(new ExceptionEventArgs(exc2));
                        }
                    }
                );
                Form.Invoke(action);
                // Runs after Invoke returns, so the buttons and status are already reset.
                Form.Model.Complete();

                if (args.Summary.Arguments != null)
                {
                    if (args.Summary.Arguments.Results.UseExternalResultViewer)
                    {
                        if (args.Summary.Arguments.Results.OpenOutput && File.Exists(args.Summary.Arguments.Results.OutputFile))
                        {
                            // Mono's shell execute finds xdg-open but never runs it, so on Unix
                            // xdg-open is run by name.
                            bool unix = Environment.OSVersion.Platform == PlatformID.Unix;
                            string outputFile = args.Summary.Arguments.Results.OutputFile;
                            // On Unix the path is quoted so a path with spaces reaches xdg-open as
                            // one argument.
                            Process.Start(new ProcessStartInfo
                            {
                                FileName = unix ? "xdg-open" : outputFile,
                                Arguments = unix ? "\"" + outputFile + "\"" : string.Empty,
                                UseShellExecute = true
                            });
                        }
                    }
                }

                // Forces a full garbage collection after every completed search.
                GC.Collect();
            }
            catch (ThreadAbortException)
            {
                Thread.ResetAbort();
            }
            catch (Exception exc)
            {
                OnExceptionOccurred(new ExceptionEventArgs(exc));
            }
        }
    }
}
