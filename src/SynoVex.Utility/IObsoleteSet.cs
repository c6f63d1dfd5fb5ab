/*
 * Declares a set-like collection on top of ICollection, with bulk add and remove, an all-match
 * test, and an intersection returning this same interface. It is marked obsolete.
 */
using System.Collections.Generic;

namespace SynoVex.Utility
{
    [System.Obsolete("Implemented in .Net 4.0?")]
    public interface IObsoleteSet<TKey> : ICollection<TKey>
    {
        void AddAll(ICollection<TKey> collection);

        void RemoveAll(ICollection<TKey> collection);

        bool TrueForAll(System.Predicate<TKey> predicate);

        IObsoleteSet<TKey> Intersect(ICollection<TKey> collection);


    }
}
