/*
 * Holds one snapshot of items both as an ordered read-only list and as a dictionary keyed by
 * keySelector, so enumeration and lookup see the same objects.
 */
using SynoVex.Utility;
using System.Collections.Generic;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.Shared
{
    public class KeyedData<TKey, TValue>
    {
        private readonly IList<TValue> m_List;
        private readonly IDictionary<TKey, TValue> m_Dictionary;

        public KeyedData(List<TValue> query, System.Func<TValue, TKey> keySelector)
        {
            // AsReadOnly wraps without copying, so a List passed in directly stays visible through
            // List, while the dictionary keeps its own entries.
            m_List = query.AsReadOnly();
            // ToDictionary throws on a duplicate key.
            m_Dictionary = ReadOnlyDictionary<TKey, TValue>.AsReadOnlyDictionary(m_List.ToDictionary(keySelector, item => item));
        }

        public KeyedData(IEnumerable<TValue> query, System.Func<TValue, TKey> keySelector) : this(query.ToList(), keySelector)
        {
        }

        public IList<TValue> List
        {
            get
            {
                return m_List;
            }
        }

        public IDictionary<TKey, TValue> Dictionary
        {
            get
            {
                return m_Dictionary;
            }
        }
    }
}
