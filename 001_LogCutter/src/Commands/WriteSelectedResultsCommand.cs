/*
 * Asks for a target with a save dialog and writes only the lines selected in the result model;
 * cancelling the dialog writes nothing.
 */
using System.Windows.Forms;

namespace LogCutter.Commands
{
    public class WriteSelectedResultsCommand : WriteResultsCommandBase
    {
        public WriteSelectedResultsCommand(LogCutter.Core.Engine.ISearchEngine engine, MainForm form)
            : base(engine, form)
        {
        }

        protected override void DoExecute()
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    WriteResults(saveFileDialog.FileName, Form.Model.SelectedLines);
                }
            }
        }
    }
}
