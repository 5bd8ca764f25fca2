/*
 * Passes each batch of result lines from the engine event to the form's model. The event args must
 * be ResultEventArgs, and the parameterless DoExecute throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using LogCutter.Core.Entities;
using LogCutter.Core.Engine;

namespace LogCutter.Commands
{
    public class SearchResultHandlerCommand : LogCutterCommandBase
    {
        public SearchResultHandlerCommand(LogCutter.Core.Engine.ISearchEngine engine, MainForm form)
            : base(engine, form)
        {
        }

        protected override void DoExecute()
        {
            throw new NotSupportedException();
        }

        protected override void DoExecute(object sender, EventArgs e)
        {
            ResultEventArgs args = (ResultEventArgs)e;
            AddResults(args.Lines);
        }

        private void AddResults(IList<Entity> lines)
        {
            Form.Model.AddResults(lines);
        }
    }
}
