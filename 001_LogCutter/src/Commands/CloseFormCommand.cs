namespace LogCutter.Commands
{
    using LogCutter.Core.Engine;
    using LogCutter.Properties;

    /// <summary>
    /// Closes the application.
    /// </summary>
    public class CloseFormCommand : LogCutterCommandBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CloseFormCommand"/> class.
        /// </summary>
        /// <param name="engine">Engine to include in command.</param>
        /// <param name="form">Form to include in command.</param>
        public CloseFormCommand(ISearchEngine engine, MainForm form)
            : base(engine, form)
        {
        }

        /// <summary>
        /// Override the default execution behavior.
        /// </summary>
        protected override void DoExecute()
        {
            // Close raises the form's FormClosing handlers, which may cancel it.
            this.Form.Close();
        }
    }
}
