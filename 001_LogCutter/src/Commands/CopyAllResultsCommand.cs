using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using LogCutter.Core.Engine;

namespace LogCutter.Commands
{
	/// <summary>
	/// Copy search results to the clipboard.
	/// </summary>
	public class CopyAllResultsCommand : WriteResultsCommandBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CopyAllResultsCommand"/> class.
		/// </summary>
		/// <param name="engine">Engine to include in command.</param>
		/// <param name="form">Form to include in command.</param>
		public CopyAllResultsCommand(ISearchEngine engine, MainForm form) : base(engine, form)
		{
		}

		/// <summary>
		/// Override the default execution behavior.
		/// </summary>
		protected override void DoExecute()
		{
			StringBuilder output = new StringBuilder();
			// Written through the current culture; the writer is closed before the builder's text
			// is read.
			using (StringWriter writer = new StringWriter(output, CultureInfo.CurrentCulture)) {
				ResultWriter resultWriter = new ResultWriter(writer);
				// Copies every line in the model, not only the selected ones.
				WriteResults(resultWriter, Form.Model.Lines);
			}

			// Clipboard calls need an STA thread; any failure goes to ExceptionOccurred through
			// CommandBase.Execute.
			Clipboard.SetText(output.ToString(), TextDataFormat.Text);
			Clipboard.SetText(output.ToString(), TextDataFormat.UnicodeText);
		}
	}
}
