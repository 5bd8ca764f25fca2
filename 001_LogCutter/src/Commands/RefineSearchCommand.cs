/*
 * Turns the last output file into the next search's input. The input folder and file filter are
 * set from the output path, and a new output name is built by incrementing the number in the name
 * or by appending "2".
 */
using System;
using System.Text.RegularExpressions;
using System.Globalization;

namespace LogCutter.Commands
{
    public class RefineSearchCommand : LogCutterCommandBase
    {
        public RefineSearchCommand(LogCutter.Core.Engine.ISearchEngine engine, MainForm form)
            : base(engine, form)
        {
        }

        protected override void DoExecute()
        {
            string path = Form.CboOutputFile.Text;
            Form.CboInputFolder.Text = System.IO.Path.GetDirectoryName(path);
            Form.CboFileFilterText.Text = System.IO.Path.GetFileName(path);

            string text = System.IO.Path.GetFileNameWithoutExtension(path);
            // Lazy name, then the first digit run: for "log12b.txt" the name is "log" and the
            // number is 12, giving "log13.txt", so the text after the digits is dropped.
            Match match = System.Text.RegularExpressions.Regex.Match(text, @"(?<name>.*?)(?<number>\d+)");
            if (match.Success)
            {
                // A digit run beyond the Int32 range makes Parse throw.
                int number = Int32.Parse(match.Groups["number"].Value, CultureInfo.CurrentCulture);
                number++;
                text = match.Groups["name"].Value + number;
            }
            else
            {
                // No digits: "out.txt" becomes "out2.txt".
                text += "2";
            }
            text += System.IO.Path.GetExtension(path);
            Form.CboOutputFile.Text = System.IO.Path.Combine(Form.CboInputFolder.Text, text);
        }
    }
}
