using System.Collections.Generic;

namespace SynoVex.Utility
{
    /// <summary>
    /// Simple memory set that remembers the union or difference of the sets of objects of a given type.
    /// T needs to override Equals and GetHashCode.
    /// For example:
    ///     Create an AffectationTimeSet with capacity "1" and DefaultValue true.
    ///     => All elements (despite those eventually added as exceptions) are true.
    ///     Add a2 and a3 have value true
    ///     => All elements are true except a1.
    ///     Invert
    ///     => All elements are false except a2 and a3.
    /// </summary>
    /// <remarks>
    /// If you think this is overkill, you're right.  But we've used it enough times, I think
    /// it's got limited reusability
    /// </remarks>
    public class SparseBooleanSet<T>
    {
        public SparseBooleanSet( int capacity , bool initialValue = false ) : this( capacity , null , initialValue ) { }
        /// <summary>
        /// A null comparer makes the HashSet use the default equality comparer for T.
        /// </summary>
        public SparseBooleanSet( int capacity , IEqualityComparer<T> comparer , bool initialValue = false ) {
            Capacity = capacity;
            m_Exceptions = new HashSet<T>( comparer);
            DefaultValue = initialValue;
        }

        /// <summary>
        /// You have to specify the complete domain capacity when constructing this set.
        /// </summary>
        public void Set( T item , bool flag ) {
            // Only items differing from the default are stored; setting an item back to the
            // default removes it, keeping the exceptions sparse.
            if ( DefaultValue != flag )
                m_Exceptions.Add( item );
            else
                m_Exceptions.Remove( item );
        }

        /// <summary>
        /// Set the default value for this set.
        /// </summary>
        public void Set( bool flag ) {
            // Clears exceptions so every item takes the new default.
            m_Exceptions.Clear();
            DefaultValue = flag;
        }
        /// <summary>
        /// Keeps the exceptions, so they all flip to the opposite value along with the default.
        /// </summary>
        public void Invert() {
            DefaultValue = !DefaultValue;
        }
        /// <summary>
        /// Returns the value associated with the item.
        /// BEWARE : if HasMultipleState == false && DefaultValue == false => returns false for all items.
        /// </summary>
        public bool IsSet( T item ) {
            return m_Exceptions.Contains( item ) ? !DefaultValue : DefaultValue;
        }

        /// <summary>
        /// Number of items with this value.
        /// BEWARE : if HasMultipleState == false
        /// </summary>
        public int GetCount( bool flag ) {
            // Derived from Capacity: with Capacity 10 and 3 exceptions, the default value counts
            // 7. Capacity is not checked against the items added, so this can go negative.
            if ( flag == DefaultValue )
                return Capacity - m_Exceptions.Count;

            return m_Exceptions.Count;
        }

        /// <summary>
        /// If the set has elements with multiple state.
        /// </summary>
        public bool HasMultipleState => ( ExceptionCount > 0 );

        /// <summary>
        /// Enumerate the exceptions.
        /// </summary>
        public IEnumerable<T> EnumerateExceptions() {
            foreach ( var e in m_Exceptions )
                yield return e;
        }

        public int ExceptionCount => m_Exceptions.Count;

        /// <summary>
        /// Default value ( false, unless set otherwise)
        /// </summary>
        public bool DefaultValue { get; private set; }

        /// <summary>
        /// Capacity : complete domain capacity. ( Should always be greater or equal to 0).
        /// </summary>
        public int Capacity { get; set; }

        private readonly ICollection<T> m_Exceptions;
    }
}
