/*
 * Copies a NameValueCollection or StringDictionary into a plain dictionary inside a serializable
 * wrapper, and later writes those entries back into such a collection. Null input gives a null
 * wrapper.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace SynoVex.Utility.SerializableMailMessage
{
    [Serializable]
    internal class SerializableCollection
    {
        private Dictionary<string, string> Collection = new Dictionary<string, string>();

        public static SerializableCollection GetSerializeableCollection(NameValueCollection col)
        {
            if (col == null)
            {
                return null;
            }
            SerializableCollection scol = new SerializableCollection();
            foreach (string key in col.Keys)
            {
                // For a key with several values, the NameValueCollection indexer returns them
                // joined by commas, so they come back as one value.
                scol.Collection.Add(key, col[key]);
            }
            return scol;
        }

        public static SerializableCollection GetSerializeableCollection(StringDictionary col)
        {
            if (col == null)
            {
                return null;
            }
            SerializableCollection scol = new SerializableCollection();
            foreach (string key in col.Keys)
            {
                scol.Collection.Add(key, col[key]);
            }
            return scol;
        }

        public void SetColletion(NameValueCollection scol)
        {
            foreach (string key in Collection.Keys)
            {
                // Add appends to any value already stored under the key rather than replacing it.
                scol.Add(key, Collection[key]);
            }
        }
        public void SetColletion(StringDictionary scol)
        {
            foreach (string key in Collection.Keys)
            {
                // Existing keys are overwritten here because StringDictionary.Add throws on a
                // duplicate key.
                if (scol.ContainsKey(key))
                {
                    scol[key] = Collection[key];
                }
                else
                {
                    scol.Add(key, Collection[key]);
                }
            }
        }
    }
}
