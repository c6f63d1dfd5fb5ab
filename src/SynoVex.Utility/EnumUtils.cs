/*
 * Generic wrappers over Enum.Parse and Enum.GetValues that cast the untyped results to the enum
 * type T.
 */
namespace SynoVex.Utility
{
	using System;
	
	public static class EnumUtils
	{
		public static T Parse<T>(string value, bool ignoreCase) where T: struct // C# 7.3 allows: where T: Enum
		{
			return (T)Enum.Parse(typeof(T), value, ignoreCase);
		}

		public static T Parse<T>(string value) where T: struct
		{
			return (T)Enum.Parse(typeof(T), value);
		}

		/// <summary>
		/// The struct constraint also admits non-enum value types, for which Enum.GetValues throws
		/// ArgumentException.
		/// </summary>
		public static T[] GetValues<T>() where T: struct
		{
			return (T[])Enum.GetValues(typeof(T));
		}

		public static int GetCount<T>() where T: struct
		{
			return Enum.GetValues(typeof(T)).Length;
		}
	}
}
