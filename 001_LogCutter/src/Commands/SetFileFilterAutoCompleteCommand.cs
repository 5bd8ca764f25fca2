/*
 * Sets the file filter box's autocomplete list from the current source's container options. It
 * runs when called directly, or on a property change only when the changed property is SourceType.
 */
using System;
using System.ComponentModel;

namespace LogCutter.Commands
{
    public class SetFileFilterAutoCompleteCommand : LogCutterCommandBase
    {
        public SetFileFilterAutoCompleteCommand(LogCutter.Core.Engine.ISearchEngine engine, MainForm form)
            : base(engine, form)
        {
        }

        protected override void DoExecute(object sender, EventArgs e)
        {
            PropertyChangedEventArgs args = (PropertyChangedEventArgs)e;
            if (args.PropertyName == "SourceType")
            {
                DoExecute();
            }
        }

        protected override void DoExecute()
        {
            LogCutter.Core.Sources.ISearchSource source = LogCutter.Core.Sources.SourceFactory.GetSource(Form.Arguments);
            LogCutter.Core.Sources.SearchContainerOptions searchContainerOptions = source.GetSearchContainerOptions();
            // Clearing first drops the names left from an earlier source.
            Form.CboFileFilterText.AutoCompleteCustomSource.Clear();

            if (searchContainerOptions.AvailableSources.Count > 0)
            {
                Form.CboFileFilterText.AutoCompleteCustomSource.AddRange(searchContainerOptions.AvailableSources.ToArray());
                Form.CboFileFilterText.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            }
            else
            {
                // With no names available, autocomplete is turned off.
                Form.CboFileFilterText.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            }
        }
    }
}
