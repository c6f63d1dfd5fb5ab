/*
 * Converts between sentinel "undefined" values and nullables, single-item collections and id/label
 * lists. A byte is undefined at 0xFF, and a short or int at -1. ToNullable/FromNullable,
 * FromCollection/ToCollection and GetSingleValue/SetSingleValue convert in each direction. The
 * collection setters clear the target first, so it ends with zero or one element. Generic
 * overloads obtain the sentinel by passing -1 through Convert.ChangeType.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public static class Undefined
    {
        /// <summary>
        /// Byte is unsigned and cannot hold -1, so its sentinel is 0xFF.
        /// </summary>
        public const byte UndefinedByte = 0xFF;
        public const short UndefinedShort = -1;
        public const int UndefinedInt = -1;

        public static byte? ToNullable(byte b)
        {
            return b != UndefinedByte ? b : (byte?) null;
        }

        public static byte FromNullable(byte? b)
        {
            return b ?? UndefinedByte;
        }

        public static short? ToNullable(short s)
        {
            return s != UndefinedShort ? s : (short?) null;
        }

        public static short FromNullable(short? s)
        {
            return s ?? UndefinedShort;
        }

        public static int? ToNullable(int i)
        {
            return i != UndefinedInt ? i : (int?)null;
        }

        public static int FromNullable(int? i)
        {
            return i ?? UndefinedInt;
        }

        public static bool IsUndefined(byte b)
        {
            return b == UndefinedByte;
        }

        public static bool IsUndefined(short s)
        {
            return s == UndefinedShort;
        }

        public static bool IsUndefined(int i)
        {
            return i == UndefinedInt;
        }

        /// <summary>
        /// value must be convertible to long, or ChangeType throws. -1 counts as undefined for any
        /// type, and 255 only for a byte. Examples: (byte)255 gives true, the int 255 gives false,
        /// (short)-1 gives true.
        /// </summary>
        public static bool IsUndefined<T>(T value)
        {
            long l = (long) System.Convert.ChangeType(value, typeof(long));
            return l == UndefinedInt || (value is byte && l == UndefinedByte);
        }

        public static byte GetUndefined()
        {
            return UndefinedByte;
        }

        /// <summary>
        /// T must be able to hold -1; for byte, ChangeType throws OverflowException, so byte
        /// callers use the non-generic overload, which returns 0xFF.
        /// </summary>
        public static T GetUndefined<T>()
        {
            return (T) System.Convert.ChangeType(UndefinedInt, typeof(T));
        }

        /// <summary>
        /// Returns only the first enumerated element, or the sentinel when c is empty; {7, 9}
        /// enumerated in that order gives 7.
        /// </summary>
        public static byte FromCollection(ICollection<byte> c)
        {
            return c.Count != 0 ? c.First() : UndefinedByte;
        }

        /// <summary>
        /// Clears c, then adds b unless it is the sentinel, so passing 0xFF leaves the collection
        /// empty.
        /// </summary>
        public static void ToCollection(ICollection<byte> c, byte b)
        {
            c.Clear();
            if (b != UndefinedByte)
            {
                c.Add(b);
            }
        }

        public static short FromCollection(ICollection<short> c)
        {
            return c.Count != 0 ? c.First() : UndefinedShort;
        }

        public static void ToCollection(ICollection<short> c, short s)
        {
            c.Clear();
            if (s != UndefinedShort)
            {
                c.Add(s);
            }
        }

        public static int FromCollection(ICollection<int> c)
        {
            return c.Count != 0 ? c.First() : UndefinedInt;
        }

        public static void ToCollection(ICollection<int> c, int i)
        {
            c.Clear();
            if (i != UndefinedInt)
            {
                c.Add(i);
            }
        }

	    /// <summary>
	    /// A null label returns list itself. Otherwise list goes to PrefixedReadOnlyList together
	    /// with a new IdLibelle holding -1 converted to T and the label; as in
	    /// GetUndefined&lt;T&gt;, T must be able to hold -1.
	    /// </summary>
	    public static IList<IdLibelle<T>> GetListWithUndefinedLibelle<T>(IList<IdLibelle<T>> list, string undefinedLibelle)
	    {
			if (undefinedLibelle == null)
				return list;
	        return new PrefixedReadOnlyList<IdLibelle<T>>(new IdLibelle<T>((T)System.Convert.ChangeType(UndefinedInt, typeof(T)), undefinedLibelle), list);
	    }

        /// <summary>
        /// For byte lists, C# picks this non-generic overload, which uses 0xFF where converting -1
        /// to byte would throw.
        /// </summary>
        public static IList<IdLibelle<byte>> GetListWithUndefinedLibelle(IList<IdLibelle<byte>> list, string undefinedLibelle)
        {
			if (undefinedLibelle == null)
				return list;
            return new PrefixedReadOnlyList<IdLibelle<byte>>(new IdLibelle<byte>(UndefinedByte, undefinedLibelle), list);
        }

        /// <summary>
        /// Uses foreach rather than First, so it needs only enumeration; an empty set yields
        /// defaultValue.
        /// </summary>
        public static T GetFirstItem<T>(ICollection<T> set, T defaultValue)
        {
            foreach (T v in set)
            {
                return v;
            }
            return defaultValue;
        }

        public static int GetSingleValue(ICollection<int> set)
	    {
	        return GetFirstItem(set, UndefinedInt);
	    }

	    public static short GetSingleValue(ICollection<short> set)
	    {
	        return GetFirstItem(set, UndefinedShort);
	    }

        public static byte GetSingleValue(ICollection<byte> set)
	    {
	        return GetFirstItem(set, UndefinedByte);
	    }

        /// <summary>
        /// Follows the same clearing rule as ToCollection: set ends empty for the sentinel, and
        /// otherwise holds only value.
        /// </summary>
        public static void SetSingleValue(ICollection<byte> set, byte value)
        {
            set.Clear();
            if (!IsUndefined(value))
            {
                set.Add(value);
            }
        }

        public static void SetSingleValue(ICollection<short> set, short value)
        {
            set.Clear();
            if (!IsUndefined(value))
            {
                set.Add(value);
            }
        }

        public static void SetSingleValue(ICollection<int> set, int value)
        {
            set.Clear();
            if (!IsUndefined(value))
            {
                set.Add(value);
            }
        }
    }
}
