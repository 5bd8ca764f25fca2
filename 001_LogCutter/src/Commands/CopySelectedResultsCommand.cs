using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using LogCutter.Core.Engine;
using LogCutter.Core.Entities;

namespace LogCutter.Commands
{
    /// <summary>
    /// Copy selected search results to the clipboard.
    /// </summary>
    public class CopySelectedResultsCommand : WriteResultsCommandBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CopySelectedResultsCommand"/> class.
        /// </summary>
        /// <param name="engine">Engine to include in command.</param>
        /// <param name="form">Form to include in command.</param>
        public CopySelectedResultsCommand(ISearchEngine engine, MainForm form) : base(engine, form)
		{
		}

		/// <summary>
		/// Override the default execution behavior.
		/// </summary>
		protected override void DoExecute()
		{
			// Same steps as CopyAllResultsCommand, but only the selected lines are written.
			StringBuilder output = new StringBuilder();
			using (StringWriter writer = new StringWriter(output, CultureInfo.CurrentCulture)) {
				ResultWriter resultWriter = new ResultWriter(writer);
				// An empty selection still writes the arguments header, when enabled, and the
				// summary, so the clipboard never gets empty text.
				WriteResults(resultWriter, Form.Model.SelectedLines);
			}

			// Formatted with the current culture and placed on the clipboard as both ANSI and
			// Unicode text.
			Clipboard.SetText(output.ToString(), TextDataFormat.Text);
			Clipboard.SetText(output.ToString(), TextDataFormat.UnicodeText);
		}
	}
}
