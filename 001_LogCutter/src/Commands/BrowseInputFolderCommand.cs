namespace LogCutter.Commands
{
    using System.Windows.Forms;

    using LogCutter.Core.Engine;
    using LogCutter.Properties;

    /// <summary>
    /// Prompt the user to select a search folder.
    /// </summary>
    public class BrowseInputFolderCommand : LogCutterCommandBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BrowseInputFolderCommand"/> class.
        /// </summary>
        /// <param name="engine">Engine to include in command.</param>
        /// <param name="form">Form to include in command.</param>
        public BrowseInputFolderCommand(ISearchEngine engine, MainForm form)
            : base(engine, form)
        {
        }

        /// <summary>
        /// Override the default execution behavior.
        /// </summary>
        protected override void DoExecute()
        {
            // The dialog is disposed after use.
            using (FolderBrowserDialog form = new FolderBrowserDialog())
            {
                // Cancelling leaves the current folder text unchanged.
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // Only the text is set; the combo's history items are not touched.
                    this.Form.CboInputFolder.Text = form.SelectedPath;
                }
            }
        }
    }
}
