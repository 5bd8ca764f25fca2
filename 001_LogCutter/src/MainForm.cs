/*
 * Code-behind for the main window. The constructor sets up log4net logging and registers every
 * matcher type with MatcherFactory. It then uses LogCutterCommandRegistry to map events from
 * controls, the search engine proxy, the command registry and the AppDomain to command types, and
 * runs FormLoadCommand last. Assigning Arguments binds every input control to the argument object
 * graph. It also subscribes to each bound object's PropertyChanged, so changes made in code flow
 * back into the controls. Setup failures go to ExceptionHandlerCommand; if that also fails, a
 * message box shows the second exception.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using LogCutter.Commands;
using LogCutter.Core.Config;
using LogCutter.Core.Engine;
using LogCutter.Core.Search;
using LogCutter.Core.Search.Aggregate;
using LogCutter.Core.Search.Numeric;
using LogCutter.Core.Search.Text;
using LogCutter.Core.Threading;

using log4net;
using log4net.Appender;
using log4net.Layout;
using log4net.Config;

namespace LogCutter
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Relative name, so File.Exists resolves it against the process's current directory, not
        /// the executable's folder.
        /// </summary>
        private const string LoggingConfigFilename = "LoggingConfig.xml";
        /// <summary>
        /// Created at field initialisation, before the constructor body, so it already exists as an
        /// event source for the Add calls and as the engine passed to each command built here.
        /// </summary>
        private readonly SearchEngineProxy m_Engine = new SearchEngineProxy();
        /// <summary>
        /// Assigned only inside the constructor's try block; if anything before that line throws,
        /// it stays null and the Arguments setter would fail at Model.Arguments.
        /// </summary>
        private readonly ResultListViewModel m_Model;
        private Arguments m_Arguments;

        public MainForm()
        {
            this.InitializeComponent();
            try
            {
                // ConfigureAndWatch also reloads the configuration whenever the file changes while
                // the program runs.
                if (File.Exists(LoggingConfigFilename))
                    XmlConfigurator.ConfigureAndWatch(new FileInfo(LoggingConfigFilename));
                else
                {
                    // Fallback when no config file exists: plain-text appender writing
                    // LogCutter.log in the current directory.
                    FileAppender fileAppender = new FileAppender();
                    fileAppender.File = "LogCutter.log";
                    fileAppender.Layout = new SimpleLayout();
                    // log4net applies appender properties only after ActivateOptions, so it must
                    // follow the File and Layout assignments and precede Configure.
                    fileAppender.ActivateOptions();

                    BasicConfigurator.Configure(fileAppender);
                }

                // Registered before the model and commands are created, so anything
                // FormLoadCommand does with MatcherFactory can already find these types.
                MatcherFactory.Instance.Register(typeof(AggregateMatcher));
                MatcherFactory.Instance.Register(typeof(GreaterThanMatcher));
                MatcherFactory.Instance.Register(typeof(GreaterThanOrEqualToMatcher));
                MatcherFactory.Instance.Register(typeof(LessThanMatcher));
                MatcherFactory.Instance.Register(typeof(LessThanOrEqualToMatcher));
                MatcherFactory.Instance.Register(typeof(AlwaysMatcher));
                MatcherFactory.Instance.Register(typeof(ContainsMatcher));
                MatcherFactory.Instance.Register(typeof(EndsWithMatcher));
                MatcherFactory.Instance.Register(typeof(ExactMatcher));
                MatcherFactory.Instance.Register(typeof(FirstUniqueMatcher));
                MatcherFactory.Instance.Register(typeof(RegexMatcher));
                MatcherFactory.Instance.Register(typeof(StartsWithMatcher));
                MatcherFactory.Instance.Register(typeof(WildcardMatcher));

                this.m_Model = new ResultListViewModel(this);

                // Receives the same engine and form that the commands in this class are
                // constructed with.
                LogCutterCommandRegistry.Register(this.m_Engine, this);

                // Each Add names an event source, the event's name as a string and the command
                // type that handles it. A misspelt event name is therefore only caught at run
                // time.
                LogCutterCommandRegistry.Add(CommandRegistry.Instance, "ExceptionOccurred", typeof(ExceptionHandlerCommand));

                // Routes exceptions no other code catches, from any thread in the AppDomain, to
                // the same handler command.
                LogCutterCommandRegistry.Add(AppDomain.CurrentDomain, "UnhandledException", typeof(ExceptionHandlerCommand));

                // Engine lifecycle events: start, progress, each result, completion and errors
                // each get their own command.
                LogCutterCommandRegistry.Add(this.m_Engine, "Complete", typeof(SearchCompleteCommand));
                LogCutterCommandRegistry.Add(this.m_Engine, "ExceptionOccurred", typeof(ExceptionHandlerCommand));
                LogCutterCommandRegistry.Add(this.m_Engine, "ProgressUpdate", typeof(SearchUpdateCommand));
                LogCutterCommandRegistry.Add(this.m_Engine, "ResultFound", typeof(SearchResultHandlerCommand));
                LogCutterCommandRegistry.Add(this.m_Engine, "Started", typeof(SearchStartedCommand));

                LogCutterCommandRegistry.Add(this.BtnLoadSavedSearch, "Click", typeof(LoadSavedSearchCommand));
                LogCutterCommandRegistry.Add(this.BtnSaveSavedSearch, "Click", typeof(SaveSavedSearchCommand));
                LogCutterCommandRegistry.Add(this.BtnBrowseInputFolder, "Click", typeof(BrowseInputFolderCommand));
                LogCutterCommandRegistry.Add(this.BtnBrowseOutputFile, "Click", typeof(BrowseOutputFileCommand));
                LogCutterCommandRegistry.Add(this.BtnCancel, "Click", typeof(CancelSearchCommand));
                LogCutterCommandRegistry.Add(this.BtnRefine, "Click", typeof(RefineSearchCommand));
                LogCutterCommandRegistry.Add(this.BtnSearch, "Click", typeof(SearchCommand));
                // Only filter 2 has a toggle command; the designer starts filter 2's property,
                // type, text and case controls disabled.
                LogCutterCommandRegistry.Add(this.ChkFilter2, "CheckedChanged", typeof(EnableFiltersCommand));
                LogCutterCommandRegistry.Add(this, "FormClosing", typeof(FormClosingCommand));
                LogCutterCommandRegistry.Add(this.MiToolsCopyAllResults, "Click", typeof(CopyAllResultsCommand));
                LogCutterCommandRegistry.Add(this.MiToolsCopySelectedResults, "Click", typeof(CopySelectedResultsCommand));
                LogCutterCommandRegistry.Add(this.MiToolsWriteAllResults, "Click", typeof(WriteAllResultsCommand));
                LogCutterCommandRegistry.Add(this.MiToolsWriteSelectedResults, "Click", typeof(WriteSelectedResultsCommand));
                LogCutterCommandRegistry.Add(this.MiFileExit, "Click", typeof(CloseFormCommand));
                LogCutterCommandRegistry.Add(this.MiToolsOptions, "Click", typeof(ShowOptionsCommand));
                LogCutterCommandRegistry.Add(this.MiHelpAbout, "Click", typeof(ShowAboutCommand));

                // Runs after every event above is wired, so events it raises already reach their
                // commands.
                CommandRegistry.Instance.Execute(new FormLoadCommand(this.m_Engine, this));
            }
            catch (Exception ex)
            {
                try
                {
                    // Reports the setup failure through the normal exception command, built
                    // directly because the registry's wiring may be incomplete.
                    new ExceptionHandlerCommand(this.m_Engine, this).Execute(this, new ExceptionEventArgs(ex));
                }
                catch (Exception ex2)
                {
                    // Zero means no extra options; the right-to-left flags are added only when the
                    // form itself reads right to left.
                    MessageBoxOptions options = 0;
                    if (this.RightToLeft == System.Windows.Forms.RightToLeft.Yes)
                    {
                        options = (MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                    }
                    MessageBox.Show(this, ex2.ToString(), ex2.GetType().FullName, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, options);
                }
            }
        }

        /// <summary>
        /// The logger is named after the Program type, so its entries appear under that name rather
        /// than MainForm.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(typeof(Program));

        /// <summary>
        /// Set once. A second assignment re-adds bindings to the same control properties, which
        /// WinForms rejects with an exception.
        /// </summary>
        public Arguments Arguments
        {
            get
            {
                return this.m_Arguments;
            }
            set
            {
                this.m_Arguments = value;
                // The model gets the new arguments before any binding exists, so binding events
                // never see a model holding the old object.
                this.Model.Arguments = this.m_Arguments;
                // Member names are strings resolved by reflection; renaming a property on the
                // argument classes breaks its binding only at run time.
                this.CboFileFilterProperty1.DataBindings.Add("Text", this.m_Arguments.Input.Filter1, "PropertyName");
                this.CboFileFilterText.DataBindings.Add("Text", this.m_Arguments.Input.Filter1, "SearchText");
                // The match-type combos may be empty: they pass null, which the wrapper ignores,
                // rather than the default DBNull, which throws and so cancels the form's close.
                this.CboFileFilterType.DataBindings.Add("SelectedItem", this.m_Arguments.Input.Filter1, "MatchTypeClassTypeWrapped").DataSourceNullValue = null;
                // Combo SelectedItem values go through *Wrapped members rather than the raw type
                // or enum values.
                this.CboInputType.DataBindings.Add("SelectedItem", this.m_Arguments.Input, "SourceTypeWrapped");
                this.CboInputFolder.DataBindings.Add("Text", this.m_Arguments.Input, "InputFolder");
                this.CboLineFilterProperty1.DataBindings.Add("Text", this.m_Arguments.Matching.Filter1, "PropertyName");
                this.CboLineFilterProperty2.DataBindings.Add("Text", this.m_Arguments.Matching.Filter2, "PropertyName");
                this.CboLineFilterText1.DataBindings.Add("Text", this.m_Arguments.Matching.Filter1, "SearchText");
                this.CboLineFilterText2.DataBindings.Add("Text", this.m_Arguments.Matching.Filter2, "SearchText");
                this.CboLineFilterType1.DataBindings.Add("SelectedItem", this.m_Arguments.Matching.Filter1, "MatchTypeClassTypeWrapped").DataSourceNullValue = null;
                this.CboLineFilterType2.DataBindings.Add("SelectedItem", this.m_Arguments.Matching.Filter2, "MatchTypeClassTypeWrapped").DataSourceNullValue = null;
                this.CboLineParser1Type.DataBindings.Add("SelectedItem", this.m_Arguments.Input.Parser1, "ParserTypeWrapped");
                this.CboLineParser2Type.DataBindings.Add("SelectedItem", this.m_Arguments.Input.Parser2, "ParserTypeWrapped");
                this.CboOutputFile.DataBindings.Add("Text", this.m_Arguments.Results, "OutputFile");
                this.CboSortDirection.DataBindings.Add("SelectedItem", this.m_Arguments.Input, "SortDirectionWrapped");
                this.CboSortOrder.DataBindings.Add("SelectedItem", this.m_Arguments.Input, "SortTypeWrapped");
                this.ChkExternalResultViewer.DataBindings.Add("Checked", this.m_Arguments.Results, "UseExternalResultViewer");
                this.ChkFilter1.DataBindings.Add("Checked", this.m_Arguments.Matching.Filter1, "Enabled");
                this.ChkFilter2.DataBindings.Add("Checked", this.m_Arguments.Matching.Filter2, "Enabled");
                this.ChkInternalResultViewer.DataBindings.Add("Checked", this.m_Arguments.Results, "UseInternalResultViewer");
                this.ChkLineFilterCaseSensitive1.DataBindings.Add("Checked", this.m_Arguments.Matching.Filter1, "CaseSensitive");
                this.ChkLineFilterCaseSensitive2.DataBindings.Add("Checked", this.m_Arguments.Matching.Filter2, "CaseSensitive");
                this.ChkOpenOutput.DataBindings.Add("Checked", this.m_Arguments.Results, "OpenOutput");
                this.ChkPerFolder.DataBindings.Add("Checked", this.m_Arguments.Input, "LimitPerFolder");
                this.ChkRecurse.DataBindings.Add("Checked", this.m_Arguments.Input, "Recurse");
                this.ChkUseBasicSettings.DataBindings.Add("Checked", this.m_Arguments, "UseBasicSettings");
                // NumericUpDown throws if a value is outside its range. The designer sets -9999 to
                // 9999 here and 0 to 1000 for the two line counts, so a loaded value of 1500 lines
                // after match would fail.
                this.NtxtFileCountToProcess.DataBindings.Add("Value", this.m_Arguments.Input, "FileCountToProcess");
                this.NtxtLinesAfterMatch.DataBindings.Add("Value", this.m_Arguments.Results, "LinesAfterMatch");
                this.NtxtLinesBeforeMatch.DataBindings.Add("Value", this.m_Arguments.Results, "LinesBeforeMatch");
                // The designer leaves default limits on folder depth, so values outside 0 to 100
                // cannot be shown.
                this.NtxtMaximumFolderDepth.DataBindings.Add("Value", this.m_Arguments.Input, "MaximumFolderDepth");
                this.TxtLineParser1Pattern.DataBindings.Add("Text", this.m_Arguments.Input.Parser1, "Pattern");
                this.TxtLineParser2Pattern.DataBindings.Add("Text", this.m_Arguments.Input.Parser2, "Pattern");
                // Binds the selected-cell box's WordWrap, not its text, to the results options.
                this.TxtSelectedCell.DataBindings.Add("WordWrap", this.m_Arguments.Results, "WordWrapSelectedCellResults");
                this.ChkLineFilterInvert1.DataBindings.Add("Checked", this.m_Arguments.Matching.Filter1, "InvertMatch");
                this.ChkLineFilterInvert2.DataBindings.Add("Checked", this.m_Arguments.Matching.Filter2, "InvertMatch");

                // Mono's bindings follow only XxxChanged events, not PropertyChanged, so each bound
                // object's changes are read into its controls here. Hooked before the commands
                // below, so they already see the controls showing the new values.
                foreach (INotifyPropertyChanged source in new INotifyPropertyChanged[] { this.m_Arguments, this.m_Arguments.Input, this.m_Arguments.Input.Filter1, this.m_Arguments.Input.Parser1, this.m_Arguments.Input.Parser2, this.m_Arguments.Matching.Filter1, this.m_Arguments.Matching.Filter2, this.m_Arguments.Results })
                {
                    source.PropertyChanged += this.BoundObject_PropertyChanged;
                }

                // Only these four sources refresh the property names; changes to Input.Filter1,
                // Matching.Filter2 or Results do not.
                LogCutterCommandRegistry.Add(this.m_Arguments.Input, "PropertyChanged", typeof(FillPropertyNamesCommand));
                LogCutterCommandRegistry.Add(this.m_Arguments.Input.Parser1, "PropertyChanged", typeof(FillPropertyNamesCommand));
                LogCutterCommandRegistry.Add(this.m_Arguments.Input.Parser2, "PropertyChanged", typeof(FillPropertyNamesCommand));
                LogCutterCommandRegistry.Add(this.m_Arguments.Matching.Filter1, "PropertyChanged", typeof(FillPropertyNamesCommand));

                // A second command on the same Input event, registered after
                // FillPropertyNamesCommand.
                LogCutterCommandRegistry.Add(this.m_Arguments.Input, "PropertyChanged", typeof(SetFileFilterAutoCompleteCommand));

                // Runs once now, as if ParserType had changed, so the property-name lists match
                // the newly assigned arguments before any change arrives.
                new FillPropertyNamesCommand(this.m_Engine, this).Execute(this, new System.ComponentModel.PropertyChangedEventArgs("ParserType"));
            }
        }


        public ResultListViewModel Model
        {
            get
            {
                return this.m_Model;
            }
        }

        /// <summary>
        /// Shows a changed value in the controls bound to it. A wrapper such as ParserTypeWrapped
        /// is announced after the value it wraps, so it is read with that value, before the
        /// commands that handle the first announcement write the controls back.
        /// </summary>
        private void BoundObject_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // BindingContext[sender] returns the binding manager for that data source, whose
            // Bindings holds every control binding made against that object. A binding to the same
            // object from a different BindingContext would not appear here.
            foreach (Binding binding in this.BindingContext[sender].Bindings)
            {
                string field = binding.BindingMemberInfo.BindingField;
                // Maps the changed property to its bound member by suffix. For example,
                // "ParserType" matches "ParserTypeWrapped", and "MatchTypeClass" plus
                // "TypeWrapped" gives "MatchTypeClassTypeWrapped". Other names match only exactly.
                if (field == e.PropertyName || field == e.PropertyName + "Wrapped" || field == e.PropertyName + "TypeWrapped")
                {
                    // Pulls the current value from the object into the control, the reverse of the
                    // usual control-to-object direction.
                    binding.ReadValue();
                }
            }
        }

        private void LstColumns_SelectedValueChanged(object sender, EventArgs e)
        {
            // The grid edits the selected column object in place; with no selection it receives
            // null and shows nothing.
            this.PgColumnProperties.SelectedObject = this.LstColumns.SelectedItem;
        }

        private void LvResults_MouseClick(object sender, MouseEventArgs e)
        {
            // Hit testing by cursor position finds both the row and the column cell that was
            // clicked.
            ListViewHitTestInfo info = LvResults.HitTest(e.X, e.Y);
            // A click on empty list space yields no item and leaves TxtSelectedCell unchanged.
            if (info != null && info.Item != null)
            {
                ListViewItem.ListViewSubItem subItemAt = info.Item.GetSubItemAt(e.X, e.Y);
                if (subItemAt != null)
                {
                    // Copies the whole cell text into the multiline box below the list, where long
                    // values can be read and scrolled.
                    TxtSelectedCell.Text = subItemAt.Text;
                }
            }
        }


    }
}
