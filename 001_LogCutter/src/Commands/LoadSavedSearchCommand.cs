/*
 * Loads the saved search named by the combo text plus SavedSearchSuffix. It copies the result into
 * the existing Form.Arguments object only when loading succeeds, and otherwise leaves the form
 * unchanged.
 */
using LogCutter.Core.Config;

namespace LogCutter.Commands
{
    public class LoadSavedSearchCommand : LogCutterCommandBase
    {
        public LoadSavedSearchCommand(LogCutter.Core.Engine.ISearchEngine engine, MainForm form)
            : base(engine, form)
        {
        }

        protected override void DoExecute()
        {
            string text = Form.CboSavedSearchName.Text;
            string filename = text + SavedSearchSuffix;
            Arguments arguments;
            if (TryLoadArguments(filename, out arguments))
            {
                Form.Arguments.CopyFrom(arguments);
            }
        }
    }
}
