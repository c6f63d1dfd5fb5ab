using System;
using System.Diagnostics;
using System.Threading;
using Xunit;

namespace SynoVex.ServiceUtilities.Scheduler.Tests
{
    public class SchedulerTests
    {
        private class Counter : IScheduledTask
        {
            public int Runs;
            public string LastAction { get { return "runs: " + Runs; } }
            public void Run() { Interlocked.Increment(ref Runs); }
            public void Stop() { }
        }

        // Two daily tasks (one slot a day) due at once: the first task's end, or the signal of
        // AddTask, wakes the loop before the other task's thread has begun. Each round starts a new
        // scheduler, so each round is another chance for that race.
        [Fact]
        public void Two_tasks_started_together_each_run_once_in_their_slot()
        {
            for (int round = 0; round < 20; round++)
            {
                Counter first = new Counter(), second = new Counter();
                var scheduler = new Scheduler();
                scheduler.AddTask("First", "daily", new Recurrence { Trigger = new Daily() }, first);
                scheduler.AddTask("Second", "daily", new Recurrence { Trigger = new Daily() }, second);
                scheduler.Start();
                var watch = Stopwatch.StartNew();
                while ((first.Runs == 0 || second.Runs == 0) && watch.ElapsedMilliseconds < 5000)
                    Thread.Sleep(10);
                Thread.Sleep(100);
                scheduler.Stop();

                Assert.Equal(new[] {1, 1}, new[] {first.Runs, second.Runs});
            }
        }
    }
}
