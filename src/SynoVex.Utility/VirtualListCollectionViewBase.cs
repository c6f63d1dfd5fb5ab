using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;

namespace SynoVex.Utility
{
    /// <summary>
    /// A view over a virtual list that loads its own blocks, through InternalLoad, with its sort and
    /// filter; it is refreshed when they change and when the list is reset.
    /// </summary>
    public abstract class VirtualListCollectionViewBase<T> : CollectionView
    {
        private readonly ViewCache m_Cache;

        /// <summary>
        /// Set while refresh is deferred to have it done when the deferral ends.
        /// </summary>
        protected bool m_NeedsRefresh;

        protected VirtualListCollectionViewBase(VirtualListBase<T> list)
            : base(list)
        {
            m_Cache = new ViewCache(this, list.NumItemsPerCacheBlock);
        }

        /// <summary>
        /// Fills data with the items of this view from startIndex on and returns their total number.
        /// </summary>
        protected abstract int InternalLoad(T[] data, int startIndex);

        /// <summary>
        /// Drops the loaded items (and the count when clearCount) and tells the bound controls.
        /// </summary>
        protected virtual void Refresh(bool clearCount)
        {
            m_Cache.ClearCache(clearCount, false);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public override bool CanSort
        {
            get { return true; }
        }

        public override int Count
        {
            get { return m_Cache.Count; }
        }

        public override bool IsEmpty
        {
            get { return Count == 0; }
        }

        public override object GetItemAt(int index)
        {
            return m_Cache[index];
        }

        public override int IndexOf(object item)
        {
            var listItem = item as VirtualListItem<T>;
            return listItem != null && listItem.Index < Count && m_Cache[listItem.Index] == listItem ? listItem.Index : -1;
        }

        public override bool Contains(object item)
        {
            return IndexOf(item) >= 0;
        }

        protected override IEnumerator GetEnumerator()
        {
            return m_Cache.GetEnumerator();
        }

        protected override void RefreshOverride()
        {
            Refresh(true);
        }

        protected override void ProcessCollectionChanged(NotifyCollectionChangedEventArgs args)
        {
            // The list only signals resets.
            Refresh(true);
        }

        public override IDisposable DeferRefresh()
        {
            // A change of the sort made during the deferral (as a grid's column sort does)
            // refreshes the view when it ends.
            SortDescription[] sorts = IsRefreshDeferred ? null : SortDescriptions.ToArray();
            return new DeferHelper(this, base.DeferRefresh(), sorts);
        }

        private sealed class DeferHelper : IDisposable
        {
            private readonly VirtualListCollectionViewBase<T> m_View;
            private readonly SortDescription[] m_Sorts;
            private IDisposable m_Inner;

            public DeferHelper(VirtualListCollectionViewBase<T> view, IDisposable inner, SortDescription[] sorts)
            {
                m_View = view;
                m_Inner = inner;
                m_Sorts = sorts;
            }

            public void Dispose()
            {
                if (m_Inner == null) return;
                m_Inner.Dispose();
                m_Inner = null;
                if (m_Sorts != null && (m_View.m_NeedsRefresh || !m_Sorts.SequenceEqual(m_View.SortDescriptions)))
                {
                    m_View.m_NeedsRefresh = false;
                    m_View.Refresh(false);
                }
            }
        }

        private sealed class ViewCache : VirtualListBase<T>
        {
            private readonly VirtualListCollectionViewBase<T> m_View;

            public ViewCache(VirtualListCollectionViewBase<T> view, int cacheBlockLength)
                : base(5, cacheBlockLength)
            {
                m_View = view;
            }

            protected override int InternalLoad(T[] data, int startIndex)
            {
                return m_View.InternalLoad(data, startIndex);
            }
        }
    }
}
