/*
 * Fills the arguments from the form first, so the options dialog shown modally over the main form
 * gets current settings.
 */
namespace LogCutter.Commands
{
    public class ShowOptionsCommand : LogCutterCommandBase
    {
        public ShowOptionsCommand(LogCutter.Core.Engine.ISearchEngine engine, MainForm form)
            : base(engine, form)
        {
        }

        protected override void DoExecute()
        {
            using (OptionsForm optionsForm = new OptionsForm())
            {
                FillArguments();
                optionsForm.Options = Form.Arguments;
                optionsForm.ShowDialog(Form);
            }
        }
    }
}
