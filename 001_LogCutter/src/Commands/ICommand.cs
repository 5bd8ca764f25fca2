/*
 * Declares a command runnable directly or as an event handler, reporting failures through an
 * event.
 */
using System;
using LogCutter.Core.Config;
using LogCutter.Core.Threading;

namespace LogCutter.Commands
{
    public interface ICommand
    {
        void Execute();

        void Execute(object sender, EventArgs e);

        event EventHandler<ExceptionEventArgs> ExceptionOccurred;
    }
}
