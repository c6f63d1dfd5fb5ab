using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace SynoVex.Utility
{
    /// <summary>
    /// EqualityComparer that uses the references of objects for comparison.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ReferenceEqualityComparer<T> : IEqualityComparer<T>
    {
        /// <summary>
        /// Casting to object forces reference comparison even when T overloads == or overrides
        /// Equals; two nulls are equal.
        /// </summary>
        public bool Equals( T x , T y ) {
            return ( object ) x == ( object ) y;
        }

        /// <summary>
        /// Uses the identity hash, ignoring any GetHashCode override, so it stays consistent with
        /// Equals above.
        /// </summary>
        public int GetHashCode( T obj ) {
            return RuntimeHelpers.GetHashCode( obj );
        }

        /// <summary>
        /// Stateless, so one shared instance per T is enough.
        /// </summary>
        private ReferenceEqualityComparer() { }
        public static readonly ReferenceEqualityComparer<T> Instance = new ReferenceEqualityComparer<T>();
    }
}
