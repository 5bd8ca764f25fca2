/*
 * Runs FillArguments and then SaveArguments when the window closes, so what is saved is the filled
 * arguments.
 */
namespace LogCutter.Commands
{
    public class FormClosingCommand : LogCutterCommandBase
    {
        public FormClosingCommand(LogCutter.Core.Engine.ISearchEngine engine, MainForm form)
            : base(engine, form)
        {
        }

        protected override void DoExecute()
        {
            FillArguments();
            SaveArguments();
        }
    }
}
