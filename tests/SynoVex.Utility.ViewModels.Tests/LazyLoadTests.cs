/*
 * Tests lazily loaded view-model values: a model whose loader runs on the first read of Content,
 * or on a background thread, and runs again once the model is marked dirty. It also tests items
 * whose keys a grouping loader fetches together in one batch, and a holder that marks registered
 * objects dirty by key. Asynchronous results are awaited through events set in PropertyChanged
 * handlers, with a limit of ten seconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xunit;

namespace SynoVex.Utility.ViewModels.Tests
{
    public class LazyLoadModelTests
    {
        [Fact]
        public void Content_IsLoadedOnFirstReadOnly()
        {
            var loads = 0;
            // The counter is captured by the loader, so each load both counts itself and shows in
            // the returned text.
            var model = new LazyLoadUsingFuncModel<string>(() => "fiche " + ++loads);

            Assert.True(model.IsDirty);
            Assert.Equal("fiche 1", model.Content);
            Assert.Equal("fiche 1", model.Content);
            Assert.Equal(1, loads);
            Assert.False(model.IsDirty);
        }

        /// <summary>
        /// With a PropertyChanged listener, setting IsDirty reloads at once and reports Content,
        /// making 2 loads. With no listener, the reload waits for the next read. Either way,
        /// reading Content then gives "v2" after 2 loads.
        /// </summary>
        [Theory]
        [InlineData(true, 2)]
        [InlineData(false, 1)]
        public void SettingDirty_ReloadsAtOnceOnlyWhenSomeoneListens(bool listening, int loadsAfterDirty)
        {
            var loads = 0;
            var model = new LazyLoadUsingFuncModel<string>(() => "v" + ++loads);
            Assert.Equal("v1", model.Content);
            var changed = new List<string>();
            if (listening)
            {
                model.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            }

            model.IsDirty = true;

            Assert.Equal(loadsAfterDirty, loads);
            Assert.Equal(listening, changed.Contains("Content"));
            Assert.Equal("v2", model.Content);
            Assert.Equal(2, loads);
        }

        [Fact]
        public void FailedLoad_IsReportedAndRetriedOnlyOnceMarkedDirty()
        {
            var loads = 0;
            // The first delegate produces the load count and the second converts it. Count 1
            // throws, so the first load fails and the second succeeds.
            var model = new LazyLoadUsingFuncModel<int, string>(() => ++loads, n => n == 1 ? throw new InvalidOperationException("down") : "ok");
            var changed = new List<string>();
            model.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            // A failure leaves Content null, sets IsFailed and LoadingException, and reports both.
            // Reading Content again does not retry, so the load count stays at 1.
            Assert.Null(model.Content);
            Assert.True(model.IsFailed);
            Assert.Equal("down", model.LoadingException.Message);
            Assert.Contains("LoadingException", changed);
            Assert.Contains("IsFailed", changed);
            Assert.Null(model.Content);
            Assert.Equal(1, loads);

            // Marking the model dirty clears the failure and allows one more load.
            model.IsDirty = true;

            Assert.False(model.IsFailed);
            Assert.Equal("ok", model.Content);
            Assert.Equal(2, loads);
        }

        [Fact]
        public void BackgroundLoader_PublishesContentWhenDone()
        {
            var loaderThread = 0;
            // The true argument selects loading on a background thread.
            var model = new LazyLoadUsingFuncModel<string>(() => { loaderThread = Thread.CurrentThread.ManagedThreadId; return "loaded"; }, true);
            var done = new ManualResetEventSlim();
            model.PropertyChanged += (s, e) => { if (e.PropertyName == "Content") done.Set(); };

            var first = model.Content; // starts the load; null unless the loader already ended
            Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
            Assert.Equal("loaded", model.Content);
            // A different thread id shows that the loader ran off the test thread.
            Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, loaderThread);
            Assert.False(model.IsDirty);
        }

        [Fact]
        public void BackgroundLoader_FailedLoad_IsRetriedOnceMarkedDirty()
        {
            var loads = 0;
            var model = new LazyLoadUsingFuncModel<string>(() => ++loads == 1 ? throw new InvalidOperationException("down") : "ok", true);
            var failed = new ManualResetEventSlim();
            var done = new ManualResetEventSlim();
            // IsFailed is also reported when the flag is cleared, so the handler waits only for
            // the change to true.
            model.PropertyChanged += (s, e) => { if (e.PropertyName == "IsFailed" && model.IsFailed) failed.Set(); if (e.PropertyName == "Content") done.Set(); };

            var first = model.Content;
            Assert.True(failed.Wait(TimeSpan.FromSeconds(10)));

            // Marking the model dirty starts another background load, which now succeeds.
            model.IsDirty = true;

            Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
            Assert.Equal("ok", model.Content);
        }
    }

    public class LazyLoadItemTests
    {
        private class Loader : LazyLoadItemGroupingLoader<int, string>
        {
            public readonly List<IList<int>> Batches = new List<IList<int>>();
            public Exception Failure;

            public Loader() : base(10, TimeSpan.FromMilliseconds(500)) { }

            protected override IDictionary<int, string> LoadValues(IList<int> keyList)
            {
                // The lock is taken because LoadValues runs on the loader's thread.
                lock (Batches) Batches.Add(keyList);
                // Throwing here fails every key in the batch at once.
                if (Failure != null) throw Failure;
                return keyList.ToDictionary(k => k, k => "item " + k);
            }
        }

        private class Item : LazyLoadItemModel<int, string, string>
        {
            public readonly ManualResetEventSlim Done = new ManualResetEventSlim();
            public Item(int key, ILazyLoadItemLoader<int, string> loader) : base(key, loader)
            {
                // Done is set on Content or on IsFailed becoming true, so a single wait covers
                // both success and failure.
                PropertyChanged += (s, e) => { if (e.PropertyName == "Content" || (e.PropertyName == "IsFailed" && IsFailed)) Done.Set(); };
            }
            /// <summary>
            /// Content is the converted load, so upper case ("item 1" becomes "ITEM 1") shows that
            /// the conversion was applied.
            /// </summary>
            protected override string ConvertLoad(string load) { return load.ToUpperInvariant(); }
        }

        [Fact]
        public void Items_AreLoadedTogetherOncePerKey()
        {
            var loader = new Loader();
            loader.Start();
            var items = new[] { new Item(1, loader), new Item(2, loader), new Item(2, loader) };

            // The first read returns null and queues the item's key with the loader.
            foreach (var item in items) Assert.Null(item.Content);
            foreach (var item in items) Assert.True(item.Done.Wait(TimeSpan.FromSeconds(10)));
            loader.Stop(true);

            Assert.Equal(new[] { "ITEM 1", "ITEM 2", "ITEM 2" }, items.Select(i => i.Content));
            // Keys 1, 2 and 2 produce a single batch of [1, 2]: the duplicate key is fetched once,
            // yet both items with key 2 receive the value.
            Assert.Equal(new[] { 1, 2 }, Assert.Single(loader.Batches));
        }

        [Fact]
        public void LoaderFailure_MarksEveryItemOfTheBatchFailed()
        {
            var loader = new Loader { Failure = new TimeoutException() };
            loader.Start();
            var items = new[] { new Item(1, loader), new Item(2, loader) };

            foreach (var item in items) Assert.Null(item.Content);
            foreach (var item in items) Assert.True(item.Done.Wait(TimeSpan.FromSeconds(10)));
            loader.Stop(true);

            // Both items get the loader's exception, and neither gets a Content.
            Assert.All(items, i => Assert.IsType<TimeoutException>(i.LoadingException));
            Assert.All(items, i => Assert.Null(i.Content));
        }

        private class Dirtyable : IDirtyable
        {
            public bool Dirty;
            public bool IsDirty { set { Dirty = value; } }
        }

        [Fact]
        public void Holder_MarksDirtyOnlyObjectsRegisteredUnderTheKeys()
        {
            var holder = new LazyLoadItemHolder<int>();
            var a = new Dirtyable();
            var b = new Dirtyable();
            var c = new Dirtyable();
            holder.AddDirtyable(1, a);
            holder.AddDirtyable(1, b);
            holder.AddDirtyable(2, c);

            // Both objects under key 1 are marked. Key 3 has no registrations and is ignored, and
            // key 2 is not listed, so c stays clean.
            holder.SetDirty(new[] { 1, 3 });

            Assert.True(a.Dirty);
            Assert.True(b.Dirty);
            Assert.False(c.Dirty);
        }
    }
}
