namespace LogCutter.Commands
{
    using LogCutter.Core.Engine;

    /// <summary>
    /// Disables or enables search filters.
    /// </summary>
    public class EnableFiltersCommand : LogCutterCommandBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EnableFiltersCommand"/> class.
        /// </summary>
        /// <param name="engine">Engine to include in command.</param>
        /// <param name="form">Form to include in command.</param>
        public EnableFiltersCommand(ISearchEngine engine, MainForm form)
            : base(engine, form)
        {
        }

        /// <summary>
        /// Override the default execution behavior.
        /// </summary>
        protected override void DoExecute()
        {
            // Only the second filter row follows this checkbox; disabling its controls keeps their
            // values.
            bool isChecked = this.Form.ChkFilter2.Checked;
            // The first filter row is never touched by this command.
            this.Form.CboLineFilterProperty2.Enabled = isChecked;
            this.Form.CboLineFilterText2.Enabled = isChecked;
            this.Form.CboLineFilterType2.Enabled = isChecked;
            this.Form.ChkLineFilterCaseSensitive2.Enabled = isChecked;
        }
    }
}
