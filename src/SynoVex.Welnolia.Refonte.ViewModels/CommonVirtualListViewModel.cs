/*
 * Shows a long query result as a virtual list that loads lines in cache blocks only as they are
 * read. InternalList asks the enclosing view model's abstract Load for each block, and its
 * collection view clears the block cache before every refresh. The query-based subclass keeps the
 * current query and the last block it fetched, and reuses that block when the sort is unchanged
 * and the same start index is asked for again. Checked lines are read from CheckedIds: when its
 * default is unchecked the checked lines are its exceptions; when its default is checked the whole
 * list is walked and filtered.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public abstract class CommonVirtualListViewModel<TLineViewModel, TListData> : CommonListViewModel<TListData>
        where TLineViewModel : CommonLineViewModel<TListData> where TListData : EntiteReferenceLibelle
    {
        public const int DefaultItemsPerCacheBlock = 100;

        private readonly InternalList m_List;

        protected CommonVirtualListViewModel(Func<int, System.Windows.Input.ICommand, TListData, CommonLineViewModel> create, bool? isSingleSelect, int itemsPerCacheBlock)
            : base(create, isSingleSelect)
        {
            // Ten cache blocks are kept, each itemsPerCacheBlock lines long.
            m_List = new InternalList(this, 10, itemsPerCacheBlock);
        }

        public VirtualListBase<TLineViewModel> List
        {
            get { return m_List; }
        }

        /// <summary>
        /// Wraps the enclosing view model so the virtual list base can fetch blocks and count rows
        /// without knowing about queries.
        /// </summary>
        public class InternalList : VirtualListBase<TLineViewModel>, ICollectionViewFactory
        {
            private readonly CommonVirtualListViewModel<TLineViewModel, TListData> m_EnclosingList;
            private readonly SortDescriptionCollection m_SortDescriptions;

            public SortDescriptionCollection SortDescriptions
            {
                get { return m_SortDescriptions; }
            }

            public InternalList(CommonVirtualListViewModel<TLineViewModel, TListData> l, int numCacheBlocks, int cacheBlockLength)
                : base(numCacheBlocks, cacheBlockLength)
            {
                m_EnclosingList = l;
                m_SortDescriptions = new SortDescriptionCollection();
            }

            /// <summary>
            /// No filter is passed; only the sort descriptions shape the request.
            /// </summary>
            protected override int InternalLoad(TLineViewModel[] data, int startIndex)
            {
                return m_EnclosingList.Load(SortDescriptions, null, data, startIndex);
            }

            protected override int GetCount()
            {
                return m_EnclosingList.TotalCount;
            }

            private class InternalListView : VirtualListCollectionViewBase<TLineViewModel>
            {
                public InternalListView(InternalList list)
                    : base(list)
                { }

                public override SortDescriptionCollection SortDescriptions
                {
                    get { return ((InternalList)SourceCollection).SortDescriptions; }
                }

                /// <summary>
                /// Clearing the cached blocks first makes the base refresh reload the lines instead
                /// of reusing stale ones.
                /// </summary>
                protected override void Refresh(bool clearCount)
                {
                    ((InternalList)SourceCollection).ClearCache(false, false);
                    base.Refresh(clearCount);
                }

                protected override int InternalLoad(TLineViewModel[] data, int startIndex)
                {
                    return ((InternalList)SourceCollection).InternalLoad(data, startIndex);
                }
            }

            public ICollectionView CreateView()
            {
                return new InternalListView(this);
            }

            /// <summary>
            /// Pages through every row one block at a time, reusing a single buffer. With Count 250
            /// and blocks of 100, it yields 100, 100 and then 50 lines. With Count 0 the do-while
            /// still loads one block, but it yields nothing because linesRead is 0.
            /// </summary>
            public IEnumerable<TLineViewModel> EnumerateAll()
            {
                var data = new TLineViewModel[NumItemsPerCacheBlock];
                var startIndex = 0;
                var count = Count;

                do
                {
                    InternalLoad(data, startIndex);

                    var linesRead = Math.Min(data.Length, count - startIndex);

                    for (var i = 0; i < linesRead; i++)
                    {
                        yield return data[i];
                    }

                    startIndex += linesRead;
                } while (startIndex < count);
            }
        }

        protected abstract int Load(SortDescriptionCollection sortDescriptionCollection, Predicate<object> filter, TLineViewModel[] data, int startIndex);

        /// <summary>
        /// The value is ignored; the cache is cleared so that lines are created again.
        /// </summary>
        protected override void SetDetailsVisible(bool value)
        {
            List.ClearCache(false);
        }

        public override void SetIsChecked(bool check)
        {
            base.SetIsChecked(check);
            // The cache is cleared only in check mode, when IsSingleChecked has a value, so the
            // lines show their new checked state.
            if (IsSingleChecked.HasValue)
            {
                List.ClearCache(false);
            }
        }

        public override IEnumerable<TListData> EnumerateChecked()
        {
            if (IsSingleChecked.HasValue)
            {
                // With single check, or when unchecked is the default, the checked items are the
                // exceptions. Otherwise every line is checked except the exceptions, so the whole
                // list is walked and filtered. Nothing is yielded when IsSingleChecked is null.
                if (IsSingleChecked.Value || !CheckedIds.DefaultValue)
                {
                    foreach (var v in InternalEnumerateChecked())
                    {
                        yield return v;
                    }
                }
                else
                {
                    foreach (var v in List)
                    {
                        if (CheckedIds.IsSet(v.Data)) { yield return v.Data.Content; }
                    }
                }
            }
        }

        public IEnumerable<TLineViewModel> EnumerateCheckedLines()
        {
            if (IsSingleChecked.HasValue)
            {
                if (IsSingleChecked.Value || !CheckedIds.DefaultValue)
                {
                    foreach (var v in CheckedIds.EnumerateExceptions())
                    {
                        yield return (TLineViewModel)v;
                    }
                }
                else
                {
                    foreach (var v in List)
                    {
                        if (CheckedIds.IsSet(v.Data)) { yield return v.Data; }
                    }
                }
            }
        }

        public IEnumerable<TListData> EnumerateAll()
        {
            return List.Select(v => v.Data.Content);
        }

        public IEnumerable<TListData> EnumerateCheckedOrAll()
        {
            // Checked items are used only when the check set holds a mix of states; otherwise
            // every row counts.
            return IsSingleChecked.HasValue && CheckedIds.HasMultipleState ? EnumerateChecked() : EnumerateAll();
        }

        public TLineViewModel this[int index]
        {
            get
            {
                // An out-of-range index returns null instead of throwing.
                if (index < 0 || index >= TotalCount) { return default(TLineViewModel); }
                var block = List[index];
                return block.Data;
            }
        }

        protected int CreateLines(TLineViewModel[] data, ResultList<TListData> result)
        {
            if (result == null) { return 0; }
            var numLines = Math.Min(result.Rows.Count, data.Length);
            var fromRow = result.From;
            for (var i = 0; i < numLines; i++)
            {
                data[i] = (TLineViewModel)CreateLineViewModel(fromRow + i, OpenLinkCommand, result.Rows[i]);
            }

            return result.TotalCount;
        }

        public class Enumerable : IEnumerable<TLineViewModel>
        {
            private readonly CommonVirtualListViewModel<TLineViewModel, TListData> m_List;

            public Enumerable(CommonVirtualListViewModel<TLineViewModel, TListData> list)
            {
                m_List = list;
            }

            public int Count
            {
                get
                {
                    // When checked is the default, the exceptions are the unchecked lines: 500
                    // lines with 3 exceptions gives 497. Otherwise the exceptions are the checked
                    // lines themselves.
                    if (m_List.IsSingleChecked.HasValue && m_List.CheckedIds.HasMultipleState)
                    {
                        return m_List.CheckedIds.DefaultValue ? m_List.List.Count - m_List.CheckedIds.ExceptionCount : m_List.CheckedIds.ExceptionCount;
                    }
                    
                    return m_List.List.Count;
                }
            }

            public IEnumerator<TLineViewModel> GetEnumerator()
            {
                SparseBooleanSet<CommonLineViewModel> checkedIds = null;

                // When unchecked is the default, only the exceptions are yielded. When checked is
                // the default, the full list is filtered by the set. Without mixed states, every
                // line is yielded.
                if (m_List.IsSingleChecked.HasValue && m_List.CheckedIds.HasMultipleState)
                {
                    if (m_List.CheckedIds.DefaultValue)
                    {
                        checkedIds = m_List.CheckedIds;
                    }
                    else
                    {
                        foreach (CommonLineViewModel l in m_List.CheckedIds.EnumerateExceptions())
                        {
                            yield return (TLineViewModel)l;
                        }
                        yield break;
                    }
                }

                foreach (var l in ((InternalList)m_List.List).EnumerateAll())
                {
                    if (checkedIds == null || checkedIds.IsSet(l))
                    {
                        yield return l;
                    }
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }
    }

    /// <summary>
    /// Adds a query and a sort order, so blocks come from a query run at the requested offset.
    /// </summary>
    public abstract class CommonVirtualListViewModel<TQuery, TLineViewModel, TListData, TOrderBy> : CommonVirtualListViewModel<TLineViewModel, TListData>
        where TQuery : class, IQueryBase
        where TLineViewModel : CommonLineViewModel<TListData>
        where TListData : EntiteReferenceLibelle
        where TOrderBy : struct
    {
        protected TQuery m_Query;
        /// <summary>
        /// The last fetched page, kept so the next request for the same start can reuse it.
        /// </summary>
        protected ResultList<TListData> m_InitialResultList;
        private SortParam<TOrderBy>[] m_Sort;

        protected CommonVirtualListViewModel(Func<int, System.Windows.Input.ICommand, TListData, CommonLineViewModel> create, bool? isSingleSelect, int itemsPerCacheBlock)
            : base(create, isSingleSelect, itemsPerCacheBlock)
        { }

        public SortParam<TOrderBy>[] Sort
        {
            get { return m_Sort; }
            set { m_Sort = value; OnPropertyChanged("Sort"); }
        }

        protected abstract ResultList<TListData> Load(TQuery query, int startIndex, int count);

        /// <summary>
        /// A null query means there is nothing to show, so the count is zero and no lines are
        /// written.
        /// </summary>
        protected override int Load(SortDescriptionCollection sortDescriptionCollection, System.Predicate<object> filter, TLineViewModel[] data, int startIndex)
        {
            if (m_Query == null)
            {
                TotalCount = 0;
                return TotalCount;
            }
            // When the sort is unchanged and the requested start falls inside the rows already
            // held, those rows are reused instead of querying again. The held block is only
            // reused when it starts exactly at startIndex and holds at least one row there.
            // BuildSort runs first and may update Sort even when the cached result is not used.
            var result = BuildSort(sortDescriptionCollection) && m_InitialResultList != null && m_InitialResultList.From == startIndex && m_InitialResultList.Rows.Count > 0 ? m_InitialResultList : Load(m_Query, startIndex, data.Length);
            // Storing the page used makes it the candidate for reuse on the next call.
            m_InitialResultList = result;
            TotalCount = CreateLines(data, result);

            return TotalCount;
        }

        /// <summary>
        /// Fetches the first page, sized to one cache block.
        /// </summary>
        internal ResultList<TListData> Load(TQuery query)
        {
            return Load(query, 0, List.NumItemsPerCacheBlock);
        }

        private void RefreshInternal(TQuery query, ResultList<TListData> resultList)
        {
            // An empty result clears the query, so later block loads return zero without querying.
            if (resultList == null || resultList.TotalCount == 0)
            {
                m_Query = null;
                m_InitialResultList = null;
                TotalCount = 0;
            }
            else
            {
                // A clone is stored rather than the caller's instance.
                m_Query = (TQuery)query.Clone();
                m_InitialResultList = resultList;
                TotalCount = resultList.TotalCount;
            }

            // Setting -1 first makes the later 0 a real change even if the index was already 0,
            // around the list reset.
            SelectedIndex = -1;
            List.Reset();
            SelectedIndex = 0;
        }

        internal void Refresh(TQuery query, ResultList<TListData> resultList)
        {
            // Check state is dropped only on a new query; RefreshList keeps it.
            ClearCheckInformation();
            RefreshInternal(query, resultList);
        }

        public void RefreshList()
        {
            // A Refreshing handler that returns true cancels the reload; with several handlers,
            // the delegate call returns only the last one's result.
            if(Refreshing != null && Refreshing()) { return; }
            // Reloads the current query from row 0 with DefaultItemsPerCacheBlock rows, which may
            // differ from the list's block size.
            RefreshInternal(m_Query, Load(m_Query, 0, DefaultItemsPerCacheBlock));
        }

        public event Func<bool> Refreshing; 

        /// <summary>
        /// Returns true when the sort counts as unchanged, which allows the cached page to be
        /// reused. Empty sort descriptions and any field that SortParam cannot parse both give
        /// true, and Sort is then left as it is.
        /// </summary>
        private bool BuildSort(SortDescriptionCollection sortDescriptionCollection)
        {
            if (sortDescriptionCollection == null || sortDescriptionCollection.Count == 0) { return true; }

            // A property name may hold several fields split by commas or spaces, and each field
            // takes its description's direction. Descending "Nom, Code" gives two descending
            // fields; the empty piece between the comma and the space is dropped.
            var s = sortDescriptionCollection
                .Select(sortDescription => new { sortDescription, desc = sortDescription.Direction == ListSortDirection.Descending })
                .SelectMany(a => a.sortDescription.PropertyName.Split(',', ' '), (a, fieldName) => new { a, fieldName })
                .Where(a => a.fieldName != "")
                .Select(a => SortParam<TOrderBy>.ParseRequest(a.fieldName, a.a.desc))
                .ToList();
            if (s.Any(sp => sp == null)) { return true; }

            var sameSort = m_Sort != null && s.SequenceEqual(m_Sort);
            // A new sort replaces Sort, raising its change notification, and returns false so the
            // page is queried again.
            if (!sameSort)
            {
                Sort = s.ToArray();
            }

            return sameSort;
        }
    }
}
