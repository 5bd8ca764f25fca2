namespace LogCutter.Commands
{
    using System.Windows.Forms;

    using LogCutter.Core.Engine;

    /// <summary>
    /// Prompt the user for an output file.
    /// </summary>
    public class BrowseOutputFileCommand : LogCutterCommandBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BrowseOutputFileCommand"/> class.
        /// </summary>
        /// <param name="engine">Engine to include in command.</param>
        /// <param name="form">Form to include in command.</param>
        public BrowseOutputFileCommand(ISearchEngine engine, MainForm form)
            : base(engine, form)
        {
        }

        /// <summary>
        /// Override the default execution behavior.
        /// </summary>
        protected override void DoExecute()
        {
            // Only a file name is chosen here; nothing is written to the file.
            using (SaveFileDialog form = new SaveFileDialog())
            {
                // Cancelling leaves the current output file text unchanged.
                if (form.ShowDialog() == DialogResult.OK)
                {
                    this.Form.CboOutputFile.Text = form.FileName;
                }
            }
        }
    }
}
