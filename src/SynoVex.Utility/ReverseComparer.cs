/*
 * Inverts the order given by another comparer, so sorting with it yields the descending order of
 * the wrapped comparison.
 */
using System;
using System.Collections.Generic;

namespace SynoVex.Utility
{
    /// <summary>
    /// Reverse comparer
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ReverseComparer<T> : IComparer<T>
    {
        public ReverseComparer( IComparer<T> comparer ) {
            if ( comparer == null )
                throw new ArgumentNullException( "comparer" );

            m_Comparer = comparer;
        }

        public int Compare( T x , T y ) {
            var r = m_Comparer.Compare( x, y );

            // Maps the sign to -1 or 1 instead of negating r, since negating int.MinValue would
            // overflow back to itself.
            if ( r > 0 )
                return -1;

            if ( r < 0 )
                return 1;

            return 0;
        }

        private IComparer<T> m_Comparer;
    }
}
