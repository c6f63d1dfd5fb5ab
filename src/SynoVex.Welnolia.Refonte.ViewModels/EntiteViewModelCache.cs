/*
 * Keeps one process-wide map from entity reference to a weakly held view model. An entity that is
 * already shown reuses its view model while that model is alive, and the cache itself does not
 * keep the model alive. FindOrCreate returns a live cached instance or builds one with the factory
 * it is given, and it prunes dead entries once the map grows past a threshold.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    internal class EntiteViewModelCache
    {
        public static readonly EntiteViewModelCache Instance = new EntiteViewModelCache();

        /// <summary>
        /// Pruning starts when the entry count goes above 256, for example on the 257th entry, and
        /// runs after each further cached insert while the count stays above that.
        /// </summary>
        private const Int32 LiveInstanceCheckThreshold = 256;

        private readonly Dictionary<EntiteReference, WeakReference> m_Cache = new Dictionary<EntiteReference, WeakReference>();

        public T FindOrNull<T>(EntiteReference entiteReference)
             where T : class
        {
            WeakReference weakRef;
            if (m_Cache.TryGetValue(entiteReference, out weakRef))
            {
                // A collected target counts as a miss. The cast throws if the entry holds an
                // object of another type.
                Object target = weakRef.Target;
                if (target != null)
                    return (T)target;
            }
            return null;
        }

        [Obsolete("Not used yet, but could be useful one day")]
        public void Reload<T>(EntiteReference entiteReference) 
            where T : class, IReloadable
        {
            T t = FindOrNull<T>(entiteReference);
            if (t != null)
                t.Reload();
        }

        [Obsolete("Not used yet, but could be useful one day")]
        public void Reload<T>(Byte idTypeEntite, IEnumerable<Int32> ids) 
            where T : class, IReloadable
        {
            foreach (Int32 idEntite in ids)
            {
                Reload<T>(new EntiteReference(idTypeEntite, idEntite));
            }
        }

        public T FindOrCreate<T>(EntiteReference entiteReference, Func<EntiteReference, T> newInstance, Boolean cache = true)
             where T : class
        {
            WeakReference weakRef;
            if (m_Cache.TryGetValue(entiteReference, out weakRef))
            {
                Object target = weakRef.Target;
                if (target != null)
                    return (T)target;
            }

            // Reached on a miss or a dead entry. When caching is on, the new instance replaces any
            // dead entry under the same key.
            T entityViewModel = newInstance(entiteReference);

            // With cache set to false, the instance is returned without being stored, so later
            // lookups will not find it.
            if (cache)
            {
                m_Cache[entiteReference] = new WeakReference(entityViewModel);

                // lorsque N elements ont été chargées on regarde si on peux retirer des elements du cache
                if (m_Cache.Count > LiveInstanceCheckThreshold)
                {
                    // ToList copies the entries, so removing items from the dictionary does not
                    // break the loop over it.
                    foreach (KeyValuePair<EntiteReference, WeakReference> item in m_Cache.ToList())
                    {
                        if (!item.Value.IsAlive)
                            m_Cache.Remove(item.Key);
                    }
                }
            }

            return entityViewModel;
        }
    }
}
