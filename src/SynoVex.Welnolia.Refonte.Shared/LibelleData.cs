/*
 * Keeps a fixed set of id/label items in their source order and indexed by Id. This serves label
 * lookups that return "" for unknown ids, comma-separated label lists with truncation, and id
 * arrays in list order. The nested ReadOnlyDictionary wrapper forwards reads to the dictionary
 * built in the constructor and throws on every change.
 */
using System.Text;
using System.Collections.Generic;
using SynoVex.Utility;
using System;
using System.Linq;
using DC = SynoVex.Welnolia.Refonte.DataContracts;

namespace SynoVex.Welnolia.Refonte.Shared
{
    [System.Diagnostics.DebuggerDisplay("Count = {Count}")] // pour qu'on voit le nb de rubriques dans cette collection
    public class LibelleData<TId, TIdLibelle> where TIdLibelle : DC.IdLibelle<TId>
    {
        private const string m_Suffix = "...";
        private const string m_Separator = ",";

        /// <summary>
        /// The list order is the "rang" order returned by GetIdsByRang.
        /// </summary>
        private readonly IList<TIdLibelle> m_List;
        private readonly IDictionary<TId, TIdLibelle> m_Dictionary;

        public LibelleData(List<TIdLibelle> query)
        {
            m_List = query.AsReadOnly();
            // A duplicate Id makes ToDictionary throw. The ReadOnlyDictionary named here is the
            // nested class below, which takes precedence over the imported namespace.
            m_Dictionary = ReadOnlyDictionary<TId, TIdLibelle>.AsReadOnlyDictionary(m_List.ToDictionary(item => item.Id, item => item));
        }

        public LibelleData(IEnumerable<TIdLibelle> query) : this(query.ToList())
        {
        }

        public string GetLibelle(TId id)
        {
            TIdLibelle sousTheme;
            if (Dictionary.TryGetValue(id, out sousTheme))
                return sousTheme.Libelle;
            // Unknown ids give an empty string, while the indexer below throws instead.
            return string.Empty;
        }

        public string GetLibelleIf(TId id, TId ignoreId)
        {
            // Lets callers blank out a reserved id, such as a "none" entry, without looking it up.
            if (ignoreId.Equals(id))
                return string.Empty;
            TIdLibelle sousTheme;
            if (Dictionary.TryGetValue(id, out sousTheme))
                return sousTheme.Libelle;
            return string.Empty;
        }

        public IList<TIdLibelle> List
        {
            get
            {
                return m_List;
            }
        }

        public IDictionary<TId, TIdLibelle> Dictionary
        {
            get
            {
                return m_Dictionary;
            }
        }

        public bool ContainsId(TId id)
		{
            return m_Dictionary.ContainsKey(id);
		}

        public TIdLibelle this[TId id]
        {
            get
            {
                return m_Dictionary[id];
            }
        }

        public TIdLibelle GetItemOrDefault(TId id)
        {
            return m_Dictionary.ItemOrDefault(id);
        }

        public string IdsToString(IEnumerable<TId> ids)
        {
            return IdsToString(ids, m_Separator, int.MaxValue, m_Suffix);
        }

        public string IdsToString(IEnumerable<TId> ids, int max)
        {
            return IdsToString(ids, m_Separator, max, m_Suffix);
        }

        public string IdsToString(IEnumerable<TId> ids, string separator, int max, string suffix)
        {
            // A null sequence gives null rather than "".
            if (ids == null)
                return null;
            StringBuilder sb = new StringBuilder();
            int nCount = 0;
            foreach (TId id in ids)
            {
                // max counts only labels actually written. The suffix is added, without a
                // separator, as soon as one more id follows, even if that id would have been
                // skipped: labels A, B, C with max 2 give "A,B...".
                if(nCount >= max)
                {
                    sb.Append(suffix);
                    break;
                }
                TIdLibelle libelleData = Dictionary.ItemOrDefault(id);
                // Unknown ids and empty labels are skipped and do not count toward max.
                if(libelleData != null && !string.IsNullOrEmpty(libelleData.Libelle))
                { 
                    if (nCount != 0)
                        sb.Append(separator);
                    sb.Append(libelleData.Libelle);
                    nCount++;
                }
            }
            return sb.ToString();
        }

        #region Query ordered

        public int Count
        {
            get
            {
                return List.Count;
            }
        }

        public TId[] GetIdsByRang()
        {
            return m_List.Select(idLibelle => idLibelle.Id).ToArray();
        }

        public T[] GetIdsByRang<T>()
        {
            // Convert.ChangeType needs Id values that are IConvertible and fit the target type,
            // for example byte ids read as int.
            return m_List.Select(idLibelle => (T)System.Convert.ChangeType(idLibelle.Id, typeof(T))).ToArray();
        }
        #endregion Query ordered

        /// <summary>
        /// Wraps without copying: reads go to the inner dictionary, and every mutator throws
        /// NotSupportedException.
        /// </summary>
        protected class ReadOnlyDictionary<TKey, TValue> : IDictionary<TKey, TValue>
        {
            private readonly IDictionary<TKey, TValue> m_Dictionary;

            public ReadOnlyDictionary(IDictionary<TKey, TValue> dictionary)
            {
                if (dictionary == null)
                    throw new System.ArgumentNullException("dictonary");
                m_Dictionary = dictionary;
            }

            public static IDictionary<TKey, TValue> AsReadOnlyDictionary(IDictionary<TKey, TValue> dictionary)
            {
                // A dictionary that already reports read-only is returned as is, which also avoids
                // wrapping this class twice.
                if (dictionary.IsReadOnly)
                    return dictionary;
                return new ReadOnlyDictionary<TKey, TValue>(dictionary);
            }

            private void ThrowException()
            {
                throw new System.NotSupportedException("This dictionary is read-only");
            }

            private ICollection<Q> AsReadOnlyCollection<Q>(ICollection<Q> collection)
            {
                if (collection.IsReadOnly)
                    return collection;
                // A list is wrapped directly, and any other writable collection is first copied
                // into a new list, giving a snapshot.
                if (collection is IList<Q>)
                    return new System.Collections.ObjectModel.ReadOnlyCollection<Q>((IList<Q>)collection);
                return new List<Q>(collection).AsReadOnly();
            }

            #region IDictionary<TKey,TValue> Membres

            public void Add(TKey key, TValue value)
            {
                ThrowException();
            }

            public bool ContainsKey(TKey key)
            {
                return m_Dictionary.ContainsKey(key);
            }

            public ICollection<TKey> Keys
            {
                get
                {
                    return AsReadOnlyCollection(m_Dictionary.Keys);
                }
            }

            public bool Remove(TKey key)
            {
                ThrowException();
                // Never reached; the compiler cannot tell that ThrowException never returns, so a
                // return is still required.
                return false;
            }

            public bool TryGetValue(TKey key, out TValue value)
            {
                return m_Dictionary.TryGetValue(key, out value);
            }

            public ICollection<TValue> Values
            {
                get
                {
                    return AsReadOnlyCollection(m_Dictionary.Values);
                }
            }

            public TValue this[TKey key]
            {
                get
                {
                    return m_Dictionary[key];
                }
                set
                {
                    ThrowException();
                }
            }

            #endregion

            #region ICollection<KeyValuePair<TKey,TValue>> Membres

            public void Add(KeyValuePair<TKey, TValue> item)
            {
                ThrowException();
            }

            public void Clear()
            {
                ThrowException();
            }

            public bool Contains(KeyValuePair<TKey, TValue> item)
            {
                return m_Dictionary.Contains(item);
            }

            public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
            {
                m_Dictionary.CopyTo(array, arrayIndex);
            }

            public int Count
            {
                get
                {
                    return m_Dictionary.Count;
                }
            }

            public bool IsReadOnly
            {
                get
                {
                    // Reporting true makes AsReadOnlyDictionary hand back this instance unchanged.
                    return true;
                }
            }

            public bool Remove(KeyValuePair<TKey, TValue> item)
            {
                ThrowException();
                return false;
            }

            #endregion

            #region IEnumerable<KeyValuePair<TKey,TValue>> Membres

            public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
            {
                return m_Dictionary.GetEnumerator();
            }

            #endregion

            #region IEnumerable Membres

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return m_Dictionary.GetEnumerator();
            }

            #endregion
        }
    }
}
