/*
 * Checks two LogCutter.Core threading helpers. ThreadEx should record how its delegate ended: a
 * normal finish, a thrown exception, or a stop request. TimeSpanWrapper should render durations in
 * its default and custom formats. Waits use five-second timeouts, so a hung thread fails the test
 * instead of blocking it.
 */
using System;
using System.Threading;
using LogCutter.Core;
using LogCutter.Core.Threading;
using Xunit;

namespace LogCutter.Tests
{
    public class ThreadingTests
    {
        [Fact]
        public void ThreadExRecordsHowItsWorkEnded()
        {
            // Join asks the thread to stop, so the finished run is awaited through Complete.
            ThreadEx completed = new ThreadEx(() => { });
            ManualResetEvent complete = new ManualResetEvent(false);
            completed.Complete += (sender, e) => complete.Set();
            completed.Start();
            Assert.True(complete.WaitOne(5000));
            Assert.Equal(ThreadStopType.Completed, completed.EndType);

            // The reported message is read right after Join, so the exception must reach
            // ExceptionOccurred before Join returns.
            ThreadEx failing = new ThreadEx(() => { throw new InvalidOperationException("broken"); });
            Exception reported = null;
            failing.ExceptionOccurred += (sender, e) => reported = e.Exception;
            failing.Start();
            Assert.True(failing.Join(5000));
            Assert.Equal(ThreadStopType.FatalError, failing.EndType);
            Assert.Equal("broken", reported.Message);

            ManualResetEvent started = new ManualResetEvent(false);
            ThreadEx stopped = null;
            // The variable is declared before the lambda so the delegate can poll its own
            // IsStopping, ending only once a stop is signalled.
            stopped = new ThreadEx(() => { started.Set(); while (!stopped.IsStopping) { Thread.Sleep(1); } });
            stopped.Start();
            // Waiting for started means Join meets a running loop, not one that has not yet begun.
            started.WaitOne(5000);
            Assert.True(stopped.Join(5000));
            Assert.Equal(ThreadStopType.StopSignaled, stopped.EndType);

            // A parameterized thread started with null still runs its delegate.
            ManualResetEvent ran = new ManualResetEvent(false);
            ThreadEx parameterized = new ThreadEx(parameter => ran.Set());
            parameterized.Start(null);
            Assert.True(ran.WaitOne(5000));

            // A thread that was never started is disposed without a join.
            new ThreadEx(() => { }).Dispose();
        }

        [Fact]
        public void TimeSpanWrapperFormatsItsParts()
        {
            // This is 1 h 5 min 7 s 30 ms, so total seconds are 3600 + 300 + 7 + 0.03 = 3907.03.
            TimeSpanWrapper wrapper = new TimeSpanWrapper { Value = new TimeSpan(0, 1, 5, 7, 30) };

            Assert.Equal("01:05:07", wrapper.ToString());
            Assert.Equal("01:05:07.030", wrapper.ToString("hh:mm:ss.mss", null));
            // The comma is replaced because the decimal separator follows the current culture.
            Assert.Equal("3907.03s", wrapper.ToString("tss", null).Replace(',', '.') + "s");
            wrapper.Value = new TimeSpan(0, 0, 5, 7);
            // With zero hours the default form drops the hour part.
            Assert.Equal("05:07", wrapper.ToString());
            Assert.Equal("left 05:07", string.Format("left {0}", wrapper));
        }
    }
}
