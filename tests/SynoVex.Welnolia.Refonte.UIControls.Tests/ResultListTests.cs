/*
 * Tests a list that fetches items on demand through an overridable loader and caches only a window
 * of them. It also tests a collection that turns its items' property changes into collection
 * notifications. The Results double fills each requested item with "r" plus its index and logs
 * every load, so the tests can check both the values read and exactly which ranges were fetched.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using SynoVex.Welnolia.Refonte.UIControls.ResultList;
using Xunit;

namespace SynoVex.Welnolia.Refonte.UIControls.Tests
{
    public class IncrementalLoadDataListTests
    {
        /// <summary>Item i of the result is "r" + i; every load is logged as (first index, length).</summary>
        private class Results : IncrementalLoadDataList<string>
        {
            public readonly List<(int, int)> Loads = new List<(int, int)>();
            public int ServerCount;

            /// <summary>
            /// The first argument is the item count the list starts with and the second the size of
            /// its cached window; ServerCount starts equal to that count.
            /// </summary>
            public Results(int count, int cachedCount) : base(count, cachedCount)
            {
                ServerCount = count;
            }

            /// <summary>
            /// Fills length slots of items from startIndex with the items from itemIndex on, and
            /// returns ServerCount, which the list takes as its new count.
            /// </summary>
            protected override int LoadItems(int itemIndex, string[] items, int startIndex, int length)
            {
                Loads.Add((itemIndex, length));
                for (var i = 0; i < length; i++)
                    items[startIndex + i] = "r" + (itemIndex + i);
                return ServerCount;
            }

            public override int IndexOf(string item) { return -1; }
            public override bool Contains(string item) { return false; }
        }

        [Fact]
        public void BrowsingAResult_LoadsOnlyTheWindowAroundWhatIsRead()
        {
            // With 100 cached items, reading 250 loads 200..299, and the two later reads fall
            // inside that range, so only one load is logged.
            var results = new Results(1000, 100);

            Assert.Equal("r250", results[250]);
            Assert.Equal("r299", results[299]);
            Assert.Equal("r200", results[200]);

            Assert.Equal(new[] { (200, 100) }, results.Loads);
        }

        [Theory]
        [InlineData(310, 300, 50, 250)]   // just past the window: slides forward, loads the gap only, keeps 250..
        [InlineData(190, 150, 50, 249)]   // just before it: slides back, loads the gap only, keeps ..249
        [InlineData(900, 850, 100, 949)]  // far away: loads a new window centred on the item
        [InlineData(995, 945, 55, 999)]   // near the end: the window stops at the last item
        public void ReadingOutsideTheWindow_LoadsWhatIsMissingAndKeepsTheRest(int index, int loadedFrom, int loadedLength, int alsoCached)
        {
            var results = new Results(1000, 100);
            // Every case starts from the window 200..299; e.g. reading 310 then loads only
            // 300..349, so 250 is still read without a new load.
            Assert.Equal("r250", results[250]);

            Assert.Equal("r" + index, results[index]);
            Assert.Equal((loadedFrom, loadedLength), results.Loads.Last());
            Assert.Equal("r" + alsoCached, results[alsoCached]);
            // Two loads in all shows the alsoCached read was served from what was kept.
            Assert.Equal(2, results.Loads.Count);
        }

        [Fact]
        public void ACountChangedOnTheServer_IsTakenAtTheNextLoad()
        {
            // The list starts at 1000 items but the loader reports 600; after the first load both
            // Count and LINQ's Count() must give 600.
            var results = new Results(1000, 100) { ServerCount = 600 };

            Assert.Equal("r10", results[10]);

            Assert.Equal(600, results.Count);
            Assert.Equal(600, results.Count());
        }
    }

    public class ObservableCollectionAndPropertiesTests
    {
        private class Row : INotifyPropertyChanged
        {
            public event PropertyChangedEventHandler PropertyChanged;
            public void Edit() { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Value")); }
        }

        [Fact]
        public void EditingARow_ReportsThatRowReplacedInPlace_UntilItIsRemoved()
        {
            var a = new Row();
            var b = new Row();
            var list = new ObservableCollectionAndProperties<Row>(new[] { a, b });
            var changes = new List<NotifyCollectionChangedEventArgs>();
            list.CollectionChanged += (s, e) => changes.Add(e);

            // Editing b, at index 1, must come out as a Replace of b by itself at that index; once
            // b is removed its edits raise nothing, so only two changes are seen.
            b.Edit();
            list.Remove(b);
            b.Edit();

            Assert.Equal(2, changes.Count);
            Assert.Equal(NotifyCollectionChangedAction.Replace, changes[0].Action);
            Assert.Same(b, changes[0].NewItems[0]);
            Assert.Equal(1, changes[0].NewStartingIndex);
            Assert.Equal(NotifyCollectionChangedAction.Remove, changes[1].Action);
        }

        [Fact]
        public void EditingARow_AfterTheListIsCleared_ReportsNothing()
        {
            var a = new Row();
            var list = new ObservableCollectionAndProperties<Row>(new[] { a });
            var changes = new List<NotifyCollectionChangedEventArgs>();
            list.CollectionChanged += (s, e) => changes.Add(e);

            // After the single Reset from Clear, editing a former row must report nothing.
            list.Clear();
            a.Edit();

            Assert.Single(changes);
            Assert.Equal(NotifyCollectionChangedAction.Reset, changes[0].Action);
        }
    }
}
