/*
 * Saves the current arguments under the combo text plus SavedSearchSuffix. It adds that name to
 * the combo's list only if it is not already there, so repeated saves list it once.
 */
using System;

namespace LogCutter.Commands
{
    public class SaveSavedSearchCommand : LogCutterCommandBase
    {
        public SaveSavedSearchCommand(LogCutter.Core.Engine.ISearchEngine engine, MainForm form)
            : base(engine, form)
        {
        }

        protected override void DoExecute()
        {
            string text = Form.CboSavedSearchName.Text;
            string filename = text + SavedSearchSuffix;
            SaveArguments(filename);
            if (!Form.CboSavedSearchName.Items.Contains(text))
            {
                Form.CboSavedSearchName.Items.Add(text);
            }
        }
    }
}
