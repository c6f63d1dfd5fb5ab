using System;
using System.ComponentModel;

namespace SynoVex.Utility
{
    /// <summary>
    /// An observable collection that uses the <see cref="VirtualListBase{T}"/> for
    /// supporting virtual lists.
    /// </summary>
    /// <typeparam name="T">The type of element stored by the observable collect.
    /// Note that T must always be a class type.
    /// </typeparam>
    public class VirtualList<T> : VirtualListBase<T>, ICollectionViewFactory where T : class
    {
        /// <summary>
        /// Receives sort descriptions, a filter, the buffer to fill and the start index, and
        /// returns how many items it wrote.
        /// </summary>
        internal readonly Func<SortDescriptionCollection, Predicate<object>, T[], int, int> Load;

        /// <summary>
        /// Creates a new observable virtual list with the number of caches
        /// and the number of items in each cache specified as parameters.
        /// </summary>
        /// <param name="load">function delegate that populates the virtual list cache</param>
        /// <param name="numCacheBlocks">the number of virtual list cache blocks to maintain</param>
        /// <param name="cacheBlockLength">the number of items in each block</param>
        public VirtualList(Func<SortDescriptionCollection, Predicate<object>, T[], int, int> load, int numCacheBlocks, int cacheBlockLength)
            : base(numCacheBlocks, cacheBlockLength)
        {
            Load = load;
        }

        /// <summary>
        /// Creates a new observable virtual list.  The default cache
        /// block length is 200 and the default number of cache blocks is 5.
        /// </summary>
        /// <param name="load">function delegate that populates the virtual list cache</param>
        public VirtualList(Func<SortDescriptionCollection, Predicate<object>, T[], int, int> load)
            : base(5, 200)
        {
            Load = load;
        }

        /// <summary>
        /// Calls the load function delegate for this class to load the specified
        /// data starting at the specified index in the virtual list.
        /// </summary>
        /// <param name="data">collection to be populated</param>
        /// <param name="startIndex">index to start populating the range</param>
        /// <returns>
        /// The number of items returned from the items collection.
        /// This number should match the number of expected items in the items parameter,
        /// if there are enough items otherwise, it can be fewer.
        /// </returns>
        protected override int InternalLoad(T[] data, int startIndex)
        {
            // Loads with no sort or filter; sorting and filtering are applied through the view
            // from CreateView.
            return Load(null, null, data, startIndex);
        }

        /// <summary>
        /// Gives binding a VirtualListCollectionView over this list instead of a default view.
        /// </summary>
        public ICollectionView CreateView()
        {
            return new VirtualListCollectionView<T>(this);
        }
    }
}
