/*
 * Clears the result model when a search starts, so lines from the previous run are not kept.
 */
namespace LogCutter.Commands
{
    public class SearchStartedCommand : LogCutterCommandBase
    {
        public SearchStartedCommand(LogCutter.Core.Engine.ISearchEngine engine, MainForm form)
            : base(engine, form)
        {
        }

        protected override void DoExecute()
        {
            Form.Model.Clear();
        }
    }
}
