/*
 * Helpers that treat a collection as holding at most one id, using 255 for bytes and -1 for ints
 * as the no-value marker. Reading an empty set yields the marker, and writing the marker leaves
 * the set empty.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.DataContracts
{
    public static class IdValue
    {
        public const byte UndefinedByte = 255; // System.Byte.MaxValue
        public const int UndefinedInt = -1;

        public static bool IsUndefined(byte id)
        {
            return id == IdValue.UndefinedByte;
        }

        public static bool IsUndefined(int id)
        {
            return id == IdValue.UndefinedInt;
        }

        /// <summary>
        /// Returns whatever enumeration yields first, which for an unordered set such as a HashSet
        /// is not a defined element; an empty collection gives defaultValue.
        /// </summary>
        public static T GetFirstItem<T>(this ICollection<T> set, T defaultValue)
        {
            foreach (var item in set)
                return item;
            return defaultValue;
        }

        public static int GetSingleValue(this ICollection<int> set)
        {
            return set.GetFirstItem(UndefinedInt);
        }

        public static byte GetSingleValue(this ICollection<byte> set)
        {
            return set.GetFirstItem(UndefinedByte);
        }

        public static void SetSingleValue(this ICollection<byte> set, byte value)
        {
            set.Clear();
            if (!IsUndefined(value))
            {
                set.Add(value);
            }
        }

        /// <summary>
        /// No short overload of IsUndefined exists, so the value widens to int and is compared with
        /// -1; a short -1 therefore only clears the set.
        /// </summary>
        public static void SetSingleValue(this ICollection<short> set, short value)
        {
            set.Clear();
            if (!IsUndefined(value))
            {
                set.Add(value);
            }
        }

        public static void SetSingleValue(this ICollection<int> set, int value)
        {
            set.Clear();
            if (!IsUndefined(value))
            {
                set.Add(value);
            }
        }
    }
}
