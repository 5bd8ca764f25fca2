/*
 * Checks that CommandRegistry runs every command added for an object's event once each time it is
 * raised, and none after the event is removed. ParserArguments is the source because setting
 * Pattern raises PropertyChanged.
 */
using System;
using LogCutter.Commands;
using LogCutter.Core.Config;
using LogCutter.Core.Threading;
using Xunit;

namespace LogCutter.Tests
{
    public class CommandRegistryTests
    {
        /// <summary>
        /// Counts how often the registry runs it.
        /// </summary>
        private class CountingCommand : ICommand
        {
            public event EventHandler<ExceptionEventArgs> ExceptionOccurred = delegate { };

            public int Count { get; private set; }

            public void Execute()
            {
                Count++;
            }

            public void Execute(object sender, EventArgs e)
            {
                Count++;
            }
        }

        [Fact]
        public void EachCommandOfAnEventRunsOnceAndARemovedEventRunsNone()
        {
            ParserArguments source = new ParserArguments();
            CountingCommand first = new CountingCommand();
            CountingCommand second = new CountingCommand();
            CommandRegistry.Instance.Add(source, "PropertyChanged", first);
            CommandRegistry.Instance.Add(source, "PropertyChanged", second);

            // One change of Pattern raises one PropertyChanged, so each command counts exactly
            // one.
            source.Pattern = "a";
            Assert.Equal(1, first.Count);
            Assert.Equal(1, second.Count);

            // The event still reaches the registry, which has no commands left to run for it.
            CommandRegistry.Instance.Remove(source, "PropertyChanged");
            // A new value is needed: setting "a" again would raise nothing and prove nothing.
            source.Pattern = "b";
            Assert.Equal(1, first.Count);
        }
    }
}
