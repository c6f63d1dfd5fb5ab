/*
 * Groups elements into lists by key, with every key mapped to one mutable list, and exposes them
 * through ILookup. Add and the key-based AddRange first check a one-entry cache of the last key
 * and its grouping, then fall back to the dictionary, creating a grouping when the key is new.
 * This makes runs of equal keys cheap. Remove must clear that cache when it drops the cached key.
 * GetOrAddList and GetListOrNull hand out the stored list itself, so callers can edit groups in
 * place.
 */
namespace SynoVex.Utility
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    public class LookupUsingList<TKey, TElement> : ILookup<TKey, TElement>
    {
        /// <summary>
        /// One object serves three roles: the group stored in the dictionary, the IGrouping yielded
        /// by enumeration, and the List returned by GetOrAddList.
        /// </summary>
        private class Grouping : List<TElement>, IGrouping<TKey, TElement>
        {
            internal Grouping(TKey key)
            {
                Key = key;
            }

            public TKey Key { get; private set; }
        }

        /// <summary>
        /// Used by both the dictionary and the cache test, so the two always agree on which keys
        /// are equal.
        /// </summary>
        private readonly IEqualityComparer<TKey> m_EqualityComparer;
        private readonly Dictionary<TKey, Grouping> m_Dictionary;
        /// <summary>
        /// Key and grouping touched by the most recent Add or AddRange; m_LastGrouping is null
        /// until the first add and after its key is removed.
        /// </summary>
        private TKey m_LastKey;
        private Grouping m_LastGrouping;

        public LookupUsingList() : this(EqualityComparer<TKey>.Default)
        {
        }

        public LookupUsingList(IEqualityComparer<TKey> equalityComparer)
        {
            if (equalityComparer == null)
            {
                throw new ArgumentNullException("equalityComparer");
            }

            m_EqualityComparer = equalityComparer;

            m_Dictionary = new Dictionary<TKey, Grouping>(m_EqualityComparer);
        }

        public void Add(TKey key, TElement element)
        {
            Grouping grouping;

            // Testing m_LastGrouping first stops the default m_LastKey from matching a key before
            // anything is cached. Example: adding A, A, B, A makes A miss the cache and create a
            // grouping, the second A hit the cache, B create its own, and the last A find A again
            // in the dictionary.
            if (m_LastGrouping != null && m_EqualityComparer.Equals(key, m_LastKey))
            {
                grouping = m_LastGrouping;
            }
            else
            {
                grouping = m_Dictionary.ItemOrDefault(key);

                if (grouping == null)
                {
                    grouping = new Grouping(key);

                    m_Dictionary.Add(key, grouping);
                }

                // The cache moves to this key whether its grouping was found or just created.
                m_LastKey = key;
                m_LastGrouping = grouping;
            }

            grouping.Add(element);
        }

        public void AddRange(TKey key, IEnumerable<TElement> elementEnumerable)
        {
            Grouping grouping;

            // Same cache and dictionary steps as Add; the grouping is created and cached before
            // appending, so an empty sequence still adds the key with an empty group.
            if (m_LastGrouping != null && m_EqualityComparer.Equals(key, m_LastKey))
            {
                grouping = m_LastGrouping;
            }
            else
            {
                grouping = m_Dictionary.ItemOrDefault(key);

                if (grouping == null)
                {
                    grouping = new Grouping(key);

                    m_Dictionary.Add(key, grouping);
                }

                m_LastKey = key;
                m_LastGrouping = grouping;
            }

            grouping.AddRange(elementEnumerable);
        }

        public void AddRange(IEnumerable<TElement> enumerable, Func<TElement, TKey> keySelector)
        {
            if (enumerable == null)
            {
                throw new ArgumentNullException("enumerable");
            }

            if (keySelector == null)
            {
                throw new ArgumentNullException("keySelector");
            }

            // Each item goes through Add, so consecutive items with equal keys reuse the cached
            // grouping.
            foreach (TElement item in enumerable)
            {
                Add(keySelector(item), item);
            }
        }

        public void AddRange<T>(IEnumerable<T> enumerable, Func<T, TKey> keySelector, Func<T, TElement> elementSelector)
        {
            if (enumerable == null)
            {
                throw new ArgumentNullException("enumerable");
            }

            if (keySelector == null)
            {
                throw new ArgumentNullException("keySelector");
            }

            if (elementSelector == null)
            {
                throw new ArgumentNullException("elementSelector");
            }

            foreach (T item in enumerable)
            {
                Add(keySelector(item), elementSelector(item));
            }
        }

        public void Remove(TKey key)
        {
            // Removing an absent key does nothing here.
            m_Dictionary.Remove(key);

            // Without this, a later Add of the same key would hit the cache and append to a
            // grouping no longer in the dictionary, losing those elements.
            if (m_LastGrouping != null && m_EqualityComparer.Equals(key, m_LastKey))
            {
                m_LastGrouping = null;
            }
        }

        public bool Contains(TKey key)
        {
            return m_Dictionary.ContainsKey(key);
        }

        /// <summary>
        /// Number of distinct keys, not of elements; keys with empty groups count too.
        /// </summary>
        public int Count
        {
            get
            {
                return m_Dictionary.Count;
            }
        }

        public IEnumerable<TElement> this[TKey key]
        {
            get
            {
                // Unlike GetOrAddList, a missing key is not added; an empty read-only list is
                // returned instead.
                IList<TElement> list = m_Dictionary.ItemOrDefault(key);

                return list ?? CollectionUtils.EmptyReadOnlyList<TElement>();
            }
        }

        public IEnumerator<IGrouping<TKey, TElement>> GetEnumerator()
        {
            // Groups come out in the dictionary's value order.
            return m_Dictionary.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Returns existing list or if it doesn't exist adds a new list and returns it.
        /// </summary>
        public List<TElement> GetOrAddList(TKey key)
        {
            Grouping list = m_Dictionary.ItemOrDefault(key);

            if (list != null)
            {
                return list;
            }

            // The cache is left alone; a later Add of this key finds the same grouping through the
            // dictionary.
            list = new Grouping(key);

            m_Dictionary.Add(key, list);

            return list;
        }

        /// <summary>
        /// If the list exists returns it, otherwise returns null.
        /// </summary>
        public List<TElement> GetListOrNull(TKey key)
        {
            // Returns the live group or null without creating anything.
            return m_Dictionary.ItemOrDefault(key);
        }
    }

    /// <summary>
    /// Builds lookups with the default equality comparer.
    /// </summary>
    public static class LookupUsingList
    {
        public static LookupUsingList<TKey, TElement> NewFromRange<TKey, TElement>(
            IEnumerable<TElement> enumerable,
            Func<TElement, TKey> keySelector)
        {
            LookupUsingList<TKey, TElement> lookup = new LookupUsingList<TKey, TElement>();
            lookup.AddRange(enumerable, keySelector);
            return lookup;
        }

        public static LookupUsingList<TKey, TElement> NewFromRange<TKey, TElement, T>(
            IEnumerable<T> enumerable,
            Func<T, TKey> keySelector,
            Func<T, TElement> elementSelector)
        {
            LookupUsingList<TKey, TElement> lookup = new LookupUsingList<TKey, TElement>();
            lookup.AddRange(enumerable, keySelector, elementSelector);
            return lookup;
        }
    }
}
