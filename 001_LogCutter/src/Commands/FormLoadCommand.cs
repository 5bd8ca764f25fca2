/*
 * Prepares the main window at load time. It lists the saved searches found in the settings folder
 * and fills each type and sort combo with its choices, selecting the first. It then loads the
 * stored arguments and passes them to the form through SetArguments. If loading throws, the error
 * is shown in a message box and new default Arguments are used. The same default covers a load
 * that returns null, so SetArguments is never given null.
 */
using System;
using System.Windows.Forms;
using LogCutter.Core;
using LogCutter.Core.Config;
using LogCutter.Core.Parsing;
using LogCutter.Core.Search;

namespace LogCutter.Commands
{
    public class FormLoadCommand : LogCutterCommandBase
    {
        public FormLoadCommand(LogCutter.Core.Engine.ISearchEngine engine, MainForm form)
                    : base(engine, form)
        {
        }

        protected override void DoExecute()
        {
            FillSavedSearches();
            FillComboWithMatcherTypes(Form.CboLineFilterType1);
            FillComboWithEnum<SortDirectionType>(Form.CboSortDirection);
            FillComboWithEnum<FileSortType>(Form.CboSortOrder);
            FillComboWithMatcherTypes(Form.CboLineFilterType2);
            FillComboWithMatcherTypes(Form.CboFileFilterType);
            FillComboWithEnum<ParserType>(Form.CboLineParser1Type);
            FillComboWithEnum<ParserType>(Form.CboLineParser2Type);
            FillComboWithEnum<SearchSourceType>(Form.CboInputType);
            Arguments arguments;
            try
            {
                TryLoadArguments(out arguments);
            }
            catch (Exception exception)
            {
                // Right-to-left forms get right-aligned, RTL-reading message text.
                MessageBoxOptions options = 0;
                if (Form.RightToLeft == System.Windows.Forms.RightToLeft.Yes)
                {
                    options = MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading;
                }
                MessageBox.Show(Form, exception.ToString(), exception.GetType().FullName, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, options);
                arguments = null;
            }

            if (arguments == null)
            {
                arguments = new Arguments();
            }
            SetArguments(arguments);
        }

        private void FillSavedSearches()
        {
            Form.CboSavedSearchName.Items.Clear();
            string[] collection = System.IO.Directory.GetFiles(GetSettingsFolder(), "*.SavedSearch*");
            foreach (string path in collection)
            {
                string item = System.IO.Path.GetFileNameWithoutExtension(path);
                // GetFileNameWithoutExtension drops only the last extension; the last
                // SavedSearchSuffix.Length characters are then cut off to leave the name shown to
                // the user.
                item = item.Substring(0, item.Length - SavedSearchSuffix.Length);
                Form.CboSavedSearchName.Items.Add(item);
            }
        }

        private static void FillComboWithMatcherTypes(ComboBox combo)
        {
            foreach (Type type in MatcherFactory.Instance.GetMatchers())
            {
                combo.Items.Add(new TypeWrapper(type));
            }
            // Selecting index 0 needs at least one item in the combo.
            combo.SelectedIndex = 0;
        }

        private static void FillComboWithEnum<T>(ComboBox combo)
        {
            foreach (T value in Enum.GetValues(typeof(T)))
            {
                combo.Items.Add(new EnumWrapper<T>(value));
            }
            // Each enum value becomes one item, in Enum.GetValues order, and the first is
            // selected.
            combo.SelectedIndex = 0;
        }
    }
}
