/*
 * Tests a worker that runs its action once the delay has passed after the last trigger, can be
 * cancelled by Abort and triggered again afterwards. It also tests a mediator that calls every
 * callback registered under a message name with the message's argument, and that can remove one
 * callback or refuse one with the wrong shape.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Xunit;

namespace SynoVex.Utility.ViewModels.Tests
{
    public class DelayedWorkerTests
    {
        [Fact]
        public void Triggers_WithinTheDelay_RunTheActionOnceAfterTheLast()
        {
            var runs = 0;
            var done = new ManualResetEventSlim();
            var worker = new DelayedWorker(() => { Interlocked.Increment(ref runs); done.Set(); }, TimeSpan.FromSeconds(1));

            // Three triggers 100 ms apart all fall within the 1-second delay, so each one restarts
            // the wait and nothing has run right after the third.
            worker.Trigger();
            Thread.Sleep(100);
            worker.Trigger();
            Thread.Sleep(100);
            worker.Trigger();
            Assert.False(done.IsSet);

            Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
            // The extra half second leaves room for a second run, which would make the count 2.
            Thread.Sleep(500);
            Assert.Equal(1, runs);
        }

        [Fact]
        public void Abort_BeforeTheDelay_CancelsTheAction()
        {
            var runs = 0;
            var worker = new DelayedWorker(() => runs++, TimeSpan.FromMilliseconds(200));

            worker.Trigger();
            // Abort comes before the 200 ms delay ends, and the 400 ms sleep runs past it, so a
            // run that slipped through would be counted.
            worker.Abort(true);
            Thread.Sleep(400);

            Assert.Equal(0, runs);
        }

        [Fact]
        public void Trigger_AfterAnAbort_RunsTheActionAgain()
        {
            var done = new ManualResetEventSlim();
            var worker = new DelayedWorker(() => done.Set(), TimeSpan.FromMilliseconds(200));

            worker.Trigger();
            worker.Abort(true);
            // A trigger after Abort schedules the action again.
            worker.Trigger();

            Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
        }
    }

    public class MediatorTests
    {
        private readonly List<string> m_Received = new List<string>();
        private void OnSaved(string id) { m_Received.Add("saved " + id); }
        private void OnSavedToo(string id) { m_Received.Add("too " + id); }

        [Fact]
        public void NotifyColleagues_ReachesEveryCallbackOfTheMessage()
        {
            var mediator = new Mediator();
            mediator.Register("Saved", new Action<string>(OnSaved));
            mediator.Register("Saved", new Action<string>(OnSavedToo));
            mediator.Register("Deleted", new Action<string>(OnSaved));

            mediator.NotifyColleagues("Saved", "42");

            // Callbacks run in reverse order of registration, and the callback under "Deleted" is
            // not called.
            Assert.Equal(new[] { "too 42", "saved 42" }, m_Received);
        }

        [Fact]
        public void Unregister_RemovesOnlyThatCallback()
        {
            var mediator = new Mediator();
            mediator.Register("Saved", new Action<string>(OnSaved));
            mediator.Register("Saved", new Action<string>(OnSavedToo));

            // A new delegate for the same method and instance compares equal to the registered
            // one, so it removes that callback.
            mediator.Unregister("Saved", new Action<string>(OnSaved));
            mediator.NotifyColleagues("Saved", "7");

            Assert.Equal(new[] { "too 7" }, m_Received);
        }

        [Fact]
        public void Register_RefusesCallbacksWithMoreThanOneParameter()
        {
            // The refusal happens at registration, before any notification.
            Assert.Throws<InvalidOperationException>(() => new Mediator().Register("Saved", new Action<string, int>((s, i) => { })));
        }
    }
}
