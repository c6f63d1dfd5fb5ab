/*
 * Presents an existing IObsoleteSet<TKey> as a read-only view. Queries such as Contains, Count,
 * CopyTo, TrueForAll and enumeration are forwarded to the wrapped set, while every mutating member
 * throws NotSupportedException. Instances are obtained only through New, which skips wrapping when
 * the source already reports itself read-only. The view holds a reference to the source set, so
 * changes made through the original set stay visible through it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
#pragma warning disable 1591

namespace SynoVex.Utility
{
    /// <summary>
    /// Immutable IObsoleteSet`TKey implementation.
    /// </summary>
    /// <typeparam name="TKey">The type of keys stored in the set.</typeparam>
    /// <remarks>
    /// ( @MODIF v9.0.0.0 )
    /// - Abandonned the use of 'ReadOnlyCollection<T>' to have a immutable ISet<T>,
    ///   because of its missing comparer (set.Comparer).
    /// </remarks>
    [Obsolete( "Implemented in .Net 4.0?" )]
    public class ObsoleteReadOnlySet<TKey> : IObsoleteSet<TKey>
    {
        /// <summary>
        /// The wrapped set that the query members delegate to; it is assigned only in the
        /// constructor.
        /// </summary>
        private IObsoleteSet<TKey> set;

        private ObsoleteReadOnlySet(IObsoleteSet<TKey> set) {
            this.set = set;
        }
        public static IObsoleteSet<TKey> New(IObsoleteSet<TKey> set) {
            if (set == null)
                throw new ArgumentNullException("set");

            // A set that is already read-only is returned as is, so repeated calls do not stack
            // wrappers.
            if (set.IsReadOnly)
                return set;

            return new ObsoleteReadOnlySet<TKey>(set);
        }
        public void AddAll(ICollection<TKey> collection) {
            throw new NotSupportedException();
        }
        public void RemoveAll(ICollection<TKey> collection) {
            throw new NotSupportedException();
        }
        public bool TrueForAll(Predicate<TKey> predicate) {
            return set.TrueForAll(predicate);
        }
        /// <summary>
        /// Throws even though it would produce a new set rather than modify this one.
        /// </summary>
        public IObsoleteSet<TKey> Intersect(ICollection<TKey> collection) {
            throw new NotSupportedException();
        }
        public void Add(TKey item) {
            throw new NotSupportedException();
        }
        public void Clear() {
            throw new NotSupportedException();
        }
        public bool Contains(TKey item) {
            return set.Contains(item);
        }
        public void CopyTo(TKey[] array, int arrayIndex) {
            set.CopyTo(array, arrayIndex);
        }
        public int Count {
            get {
                return set.Count;
            }
        }
        /// <summary>
        /// Reports true regardless of the wrapped set, which is what lets New return an instance of
        /// this class unchanged when it is passed in again.
        /// </summary>
        public bool IsReadOnly {
            get {
                return true;
            }
        }
        public bool Remove(TKey item) {
            throw new NotSupportedException();
        }
        public IEnumerator<TKey> GetEnumerator() {
            return set.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator() {
            return ((IEnumerable)set).GetEnumerator();
        }
    }
}
#pragma warning restore 1591
