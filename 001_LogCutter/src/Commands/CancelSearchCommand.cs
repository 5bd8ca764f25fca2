namespace LogCutter.Commands
{
    using LogCutter.Core.Engine;

    /// <summary>
    /// Cancels a running search.
    /// </summary>
    public class CancelSearchCommand : LogCutterCommandBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CancelSearchCommand"/> class.
        /// </summary>
        /// <param name="engine">Engine to include in command.</param>
        /// <param name="form">Form to include in command.</param>
        public CancelSearchCommand(ISearchEngine engine, MainForm form)
            : base(engine, form)
        {
        }

        /// <summary>
        /// Override the default execution behavior.
        /// </summary>
        protected override void DoExecute()
        {
            // Only asks the engine to cancel; an exception from Cancel reaches ExceptionOccurred
            // through CommandBase.Execute rather than the caller.
            this.Engine.Cancel();
        }
    }
}
