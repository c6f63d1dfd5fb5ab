/*
 * A collection view that fetches its items through the VirtualList's Load delegate, passing the
 * current sort descriptions and filter each time. The sort-description collection is created on
 * first access. Each change to it triggers a refresh, or only flags one while refreshes are
 * deferred.
 */
namespace SynoVex.Utility
{
    using System;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    public class VirtualListCollectionView<T> : VirtualListCollectionViewBase<T> where T : class
    {
        /// <summary>
        /// Taken from the list at construction and not replaced later.
        /// </summary>
        private readonly Func<SortDescriptionCollection, Predicate<object>, T[], int, int> Load;
        
        private SortDescriptionCollection m_SortDescriptionCollection;

        public VirtualListCollectionView(VirtualList<T> list) :
            base(list)
        {
            Load = list.Load;
        }

        #region ViewBase Overrides

        protected override int InternalLoad(T[] data, int startIndex)
        {
            // m_SortDescriptionCollection is still null here if SortDescriptions has never been
            // read. Load receives the buffer and start index and returns its result unchanged.
            return Load.Invoke(m_SortDescriptionCollection, Filter, data, startIndex);
        }

        public override SortDescriptionCollection SortDescriptions
        {
            get
            {
                // Lazy creation means the change handler is attached once, on the first read.
                if (m_SortDescriptionCollection == null)
                {
                    m_SortDescriptionCollection = new SortDescriptionCollection();

                    ((INotifyCollectionChanged)m_SortDescriptionCollection).
                                    CollectionChanged += SortDescriptionsChanged;
                }

                return m_SortDescriptionCollection;
            }
        }

        private void SortDescriptionsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // While a refresh is deferred, only the flag is set so the base can refresh later.
            if (IsRefreshDeferred)
            {
                m_NeedsRefresh = true;

                return;
            }

            Refresh(false);
        }

        #endregion ViewBase Overrides
    }
}
