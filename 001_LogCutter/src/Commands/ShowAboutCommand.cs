/*
 * Shows the About dialog modally over the main form and disposes of it once closed.
 */
namespace LogCutter.Commands
{
    public class ShowAboutCommand : LogCutterCommandBase
    {
        public ShowAboutCommand(LogCutter.Core.Engine.ISearchEngine engine, MainForm form)
            : base(engine, form)
        {
        }

        protected override void DoExecute()
        {
            using (AboutForm aboutForm = new AboutForm())
            {
                aboutForm.ShowDialog(Form);
            }
        }
    }
}
