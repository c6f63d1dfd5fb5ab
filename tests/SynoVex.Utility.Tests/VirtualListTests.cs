/*
 * Checks a list that fetches its items in blocks on demand, through a subclass that records the
 * start index of each fetch. The tests watch which blocks are fetched as indexes are read, how
 * many stay cached, and how clearing the cache and resetting change the count and the change
 * events.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace SynoVex.Utility.Tests
{
    public class VirtualListTests
    {
        private sealed class Line
        {
            public int Row;
        }

        /// <summary>
        /// A list of total rows, loaded as the client's lists load a page of a search.
        /// </summary>
        private sealed class PagedList : VirtualListBase<Line>
        {
            public readonly List<int> Loads = new List<int>();
            public int Total;

            public PagedList(int total) : base(2, 10)
            {
                Total = total;
            }

            /// <summary>
            /// Only slots below Total are filled, so the block at 30 of a 35-row list gets rows 30
            /// to 34 and five empty slots. The returned Total is what the list uses as its count.
            /// </summary>
            protected override int InternalLoad(Line[] data, int startIndex)
            {
                Loads.Add(startIndex);
                for (int i = 0; i < data.Length && startIndex + i < Total; i++)
                {
                    data[i] = new Line { Row = startIndex + i };
                }
                return Total;
            }
        }

        [Fact]
        public void ItemsAreLoadedByBlockWhenRead()
        {
            // Reading Count loads the block at 0. Index 34 then loads the block at 30 and index 12
            // loads the block at 10, giving the load order 0, 30, 10.
            var list = new PagedList(35);
            Assert.Equal(35, list.Count);
            Assert.Equal(34, list[34].Data.Row);
            Assert.Equal(34, list[34].Index);
            Assert.Equal(12, list[12].Data.Row);
            Assert.Equal(new[] { 0, 30, 10 }, list.Loads);

            // Two blocks are kept: 10 and 30 are cached, 0 was dropped.
            Assert.Equal(15, list[15].Data.Row);
            Assert.Equal(31, list[31].Data.Row);
            // Index 3 lies in the block at 0, which was dropped, so it is fetched a fourth time.
            Assert.Equal(3, list[3].Data.Row);
            Assert.Equal(new[] { 0, 30, 10, 0 }, list.Loads);

            Assert.Equal(Enumerable.Range(0, 35), list.Select(item => item.Data.Row));
        }

        [Fact]
        public void ResetReadsCountAndItemsAgainAndTellsTheViews()
        {
            var list = new PagedList(25);
            int resets = 0;
            list.CollectionChanged += (s, e) => resets++;
            Assert.Equal(25, list.Count);

            list.Total = 5;
            // Clearing the cache this way keeps the old count of 25 and raises no event. Only
            // Reset reads the count again, and it notifies the listeners once.
            list.ClearCache(false, false);
            Assert.Equal(25, list.Count);
            Assert.Equal(0, resets);

            list.Reset();
            Assert.Equal(5, list.Count);
            Assert.Equal(1, resets);
            Assert.Equal(4, list[4].Data.Row);
        }
    }
}
