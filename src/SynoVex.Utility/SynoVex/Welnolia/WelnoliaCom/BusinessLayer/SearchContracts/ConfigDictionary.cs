/*
 * Stores configuration values of mixed types in one dictionary, typed by their keys. Each
 * ConfigKey<T> instance is its own key, matched by reference because ConfigKey defines no
 * equality. Values are stored as object and cast back on reads. Setting a key that is already
 * present throws, so replacing a value requires Clear first.
 */
namespace SynoVex.Welnolia.WelnoliaCom.BusinessLayer.SearchContracts {

    using System;
    using System.Collections.Generic;

    public class ConfigDictionary {

        public void Set<TValueBase, TValue>(ConfigKey<TValueBase> key, TValue value)
            where TValue : TValueBase {
            if (key == null) {
                throw new ArgumentNullException("key");
            }
            // Dictionary.Add throws ArgumentException for a key that is already present.
            m_ConfigDictionary.Add(key, value);
        }

        public bool ContainsKey<T>(ConfigKey<T> key) {
            if (key == null) {
                throw new ArgumentNullException("key");
            }
            return m_ConfigDictionary.ContainsKey(key);
        }

        public T Get<T>(ConfigKey<T> key) {
            if (key == null) {
                throw new ArgumentNullException("key");
            }
            // A missing key throws KeyNotFoundException. Use TryGetValue or GetOrDefault when
            // absence is expected.
            return ((T)m_ConfigDictionary[key]);
        }

        public T GetOrDefault<T>(ConfigKey<T> key) {
            return GetOrDefault<T, T>(key, default(T));
        }

        public TValue GetOrDefault<TValueBase, TValue>(ConfigKey<TValueBase> key, TValue defaultValue)
            where TValue : TValueBase {
            if (key == null) {
                throw new ArgumentNullException("key");
            }
            object obj;
            if (m_ConfigDictionary.TryGetValue(key, out obj)) {
                // The stored object is cast to TValue, so asking for a type more derived than the
                // one stored throws InvalidCastException.
                return ((TValue)obj);
            }
            return defaultValue;
        }

        public bool TryGetValue<TValueBase, TValue>(ConfigKey<TValueBase> key, out TValue value)
            where TValue : TValueBase {
            if (key == null) {
                throw new ArgumentNullException("key");
            }
            object obj;
            if (m_ConfigDictionary.TryGetValue(key, out obj)) {
                value = ((TValue)obj);
                return true;
            }
            value = default(TValue);
            return false;
        }

        public void Clear<T>(ConfigKey<T> key) {
            if (key == null) {
                throw new ArgumentNullException("key");
            }
            // Removing an absent key does nothing.
            m_ConfigDictionary.Remove(key);
        }

        private readonly Dictionary<ConfigKey, object> m_ConfigDictionary = new Dictionary<ConfigKey, object>();

    }

}
