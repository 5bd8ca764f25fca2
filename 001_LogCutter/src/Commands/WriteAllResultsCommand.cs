/*
 * Asks for a target with a save dialog and writes every line in the result model to it; cancelling
 * the dialog writes nothing.
 */
using System.Windows.Forms;

namespace LogCutter.Commands
{
    public class WriteAllResultsCommand : WriteResultsCommandBase
    {
        public WriteAllResultsCommand(LogCutter.Core.Engine.ISearchEngine engine, MainForm form)
            : base(engine, form)
        {
        }

        protected override void DoExecute()
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    WriteResults(saveFileDialog.FileName, Form.Model.Lines);
                }
            }
        }
    }
}
