/*
 * Provides array helpers: concatenating several arrays into one, and sorting ids by a key derived
 * from each id. The comparison logic exists twice, as a public static method and in a private
 * comparer that SortArray hands to Array.Sort. Both treat equal ids as equal before projecting
 * them, and order a null projected key before any non-null key.
 */
namespace SynoVex.Utility {
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class ArrayUtils {


        /// <summary>
        /// Joins an array of arrays into one array.
        /// </summary>
        public static T[] JoinArrays<T>(params T[][] arrays) {
            if (arrays == null) {
                throw new ArgumentNullException("arrays");
            }
            // The result length is the sum of all lengths. For example, {1,2} and {3} give length
            // 3, copied at offsets 0 and 2. A null inner array throws NullReferenceException here.
            T[] result = new T[arrays.Sum(array => array.Length)];
            int i = 0;
            foreach (T[] array in arrays) {
                Array.Copy(array, 0, result, i, array.Length);
                i += array.Length;
            }
            return result;
        }

        #region Comparers


        public static int CompareIdsByComparable<T>(T id1, T id2, Func<T, IComparable> idToComparable) where T : IComparable {
            // Equal ids return 0 without calling the projection. Otherwise the projected keys
            // decide, so two different ids with equal keys also compare as 0.
            if (id1.CompareTo(id2) == 0) {
                return 0;
            }
            IComparable c1 = idToComparable(id1);
            IComparable c2 = idToComparable(id2);
            if (c1 == null) {
                if (c2 != null) {
                    return -1;
                }
                return 0;
            }
            if (c2 == null) {
                return 1;
            }
            return c1.CompareTo(c2);
        }

        /// <summary>
        /// Holds the projection so Array.Sort can call Compare with only two arguments.
        /// </summary>
        private class PrivateComparer<T> :IComparer<T> where T : IComparable {
          
            private Func<T, IComparable> idToComparable;
            internal PrivateComparer(
                Func<T, IComparable> idToComparable) {
                this.idToComparable = idToComparable;
            }

            public int Compare(T id1, T id2) {
                if (id1.CompareTo(id2) == 0) {
                    return 0;
                }
                IComparable c1 = idToComparable(id1);
                IComparable c2 = idToComparable(id2);
                if (c1 == null) {
                    if (c2 != null) {
                        return -1;
                    }
                    return 0;
                }
                if (c2 == null) {
                    return 1;
                }
                return c1.CompareTo(c2);
            }
        }

        public static void SortArray<T>(T[] array, Func<T, IComparable> idToComparable) where T : IComparable {
            PrivateComparer<T> pc = new PrivateComparer<T>(idToComparable);
            // Array.Sort is not stable, so ids whose keys compare equal may end up in any order.
            Array.Sort(array, pc.Compare);
        }

        #endregion

    }

}
