/*
 * Starts a search. It puts the current texts of four combos at the front of their histories, fills
 * the arguments, and sets a new single-threaded engine as the inner engine of the shared proxy. It
 * then toggles the Search and Cancel buttons and starts the search asynchronously. The constructor
 * rejects any engine that isn't a SearchEngineProxy, because DoExecute swaps that proxy's inner
 * engine.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Windows.Forms;
using LogCutter.Core.Engine;
using LogCutter.Core.Config;

namespace LogCutter.Commands
{
    public class SearchCommand : LogCutterCommandBase
    {
        public SearchCommand(LogCutter.Core.Engine.ISearchEngine engine, MainForm form)
            : base(engine, form)
        {
            if (!(engine is SearchEngineProxy))
            {
                string error;
                error = String.Format(System.Globalization.CultureInfo.CurrentCulture, "This class can only work with search engines of type: {0}", typeof(SearchEngineProxy).FullName);
                throw new ArgumentException(error);
            }
        }

        protected override void DoExecute()
        {
            HandleHistory(Form.Arguments.InputFilters, Form.CboFileFilterText);
            HandleHistory(Form.Arguments.InputFolders, Form.CboInputFolder);
            HandleHistory(Form.Arguments.OutputFiles, Form.CboOutputFile);
            HandleHistory(Form.Arguments.SearchTexts, Form.CboLineFilterText1);

            // History is recorded before the arguments are filled from the form.
            FillArguments();

            if (Form.Arguments.Matching.Multithreaded)
            {
                throw new NotSupportedException("Multithreaded search engine not supported");
            }
            else
            {
                LogCutter.Core.Engine.ISearchEngine engine;
                // A new engine is built on every run from the arguments just filled.
                engine = new SingleThreadedSearchEngine(Form.Arguments);

                ((SearchEngineProxy)Engine).InnerEngine = engine;
            }
            // The buttons change only once a search is set to start, so a refusal above leaves
            // the window as it was.
            Form.BtnSearch.Enabled = false;
            Form.BtnCancel.Enabled = true;
            Engine.SearchAsync();
        }

        private static void HandleHistory(StringCollection history, ComboBox source)
        {
            // Only a text not yet in the history is inserted, at the front of both the history and
            // the combo; a known text keeps its place, even if it isn't first.
            if (!history.Contains(source.Text))
            {
                history.Insert(0, source.Text);
                source.Items.Insert(0, source.Text);
            }
        }
    }
}
