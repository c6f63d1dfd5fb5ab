using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace SynoVex.Utility
{
	/// <summary>
	/// Various extension methods to deal more easily with collections and containers
	/// </summary>
	public static class CollectionUtils
	{
		#region (Read Only) Collection Methods
		/// <summary>
		/// Returns a single instance of an empty, read-only generic collection, which does not allocate a new collection
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <returns></returns>
		public static IList<T> EmptyReadOnlyList<T>()
		{
			// Every call for the same T returns the same instance. Writes through IList<T> throw
			// NotSupportedException, because it wraps a ReadOnlyCollection.
			return ReadOnly<T>.Empty;
		}

		/// <summary>
		/// Each closed ReadOnly&lt;T&gt; holds its own static field, so one empty list is created
		/// per element type, on first use.
		/// </summary>
		private static class ReadOnly<T>
		{
			public static readonly IList<T> Empty = new ReadOnlyCollection<T>(new T[0]);
		}

		/// <summary>
		/// Returns the argument if it is a <see cref="List{T}"/>, or converts it to a list otherwise
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="list"></param>
		/// <returns></returns>
		public static List<T> EnsureList<T>(IEnumerable<T> list)
		{
			// A List<T> argument is returned as is, so changes through the result also change the
			// caller's list. Any other sequence is copied, and a null argument throws
			// ArgumentNullException from the List constructor.
			return list as List<T> ?? new List<T>(list);
		}

		/// <summary>
		/// Exchanges the values at the specified indices of a list
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="list"></param>
		/// <param name="i"></param>
		/// <param name="j"></param>
		public static void Swap<T>(this IList<T> list, int i, int j)
		{
			// An index out of range throws from the list indexer. When i equals j the list is left
			// unchanged.
			T temp = list[i];
			list[i] = list[j];
			list[j] = temp;
		}
		#endregion


		#region Collection (Updating) Methods
		/// <summary>
		/// Parses an array of strings into an object of the value type, and adds it to the collection
		/// 
		/// This copies each string in the array into the collection's value type,
		/// which typically is of interest when the given strings actually represent other values
		/// (like CSS values, or constructed enumeration flags),
		/// but these values are copied instead of referenced
		/// - unlike a string-based collection, which would simply add the string references.
		/// </summary>
		/// <typeparam name="TValue"></typeparam>
		/// <param name="collection"></param>
		/// <param name="values"></param>
		public static void AddStringValues<TValue>(this ICollection<TValue> collection, string[] values, Func<string, bool> predicate)
		{
			// A null array is a no-op. Null or empty entries are skipped before the predicate
			// runs, so the predicate never receives them.
			if (values == null) return;
			foreach (string item in values)
			{
				if (!String.IsNullOrEmpty(item))
				{
					if (predicate == null || predicate(item)) // do not add empty strings, only when given predicate is fulfilled
					{
						// Parsing uses the invariant culture, so "1.5" reads as one and a half
						// whatever the current culture is. A string that cannot be converted
						// throws, and the items added before it stay in the collection.
						collection.Add((TValue)Convert.ChangeType(item, typeof(TValue), System.Globalization.CultureInfo.InvariantCulture));
					}
				}
			}
		}

		/// <summary>
		/// <see cref="AddStringValues{TValue}(ICollection{TValue}, string[], Func{string, bool})"/>
		/// </summary>
		/// <typeparam name="TValue"></typeparam>
		/// <param name="collection"></param>
		/// <param name="values"></param>
		public static void AddStringValues<TValue>(this ICollection<TValue> collection, string[] values)
		{
			// With a null predicate every non-empty string is converted and added.
			AddStringValues(collection, values, null);
		}

		/// <summary>
		/// Adds a single item as a chaining operation.
		/// 
		/// Returns the collection after adding the value.
		/// </summary>
		/// <typeparam name="TCollection"></typeparam>
		/// <typeparam name="TValue"></typeparam>
		/// <param name="collection"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public static TCollection AddValue<TCollection, TValue>(this TCollection collection, TValue value)
			where TCollection : ICollection<TValue>
		{
			// Returning TCollection rather than the interface keeps the concrete type, so calls
			// can chain, e.g. new List<int>().AddValue(1).AddValue(2).
			collection.Add(value);
			return collection;
		}

		/// <summary>
		/// Adds an enumerable set of values to the collection as a chaining operation.
		/// 
		/// Returns the collection after adding the values.
		/// </summary>
		/// <typeparam name="TCollection"></typeparam>
		/// <typeparam name="TValue"></typeparam>
		/// <param name="collection"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public static TCollection AddValues<TCollection, TValue>(this TCollection collection, IEnumerable<TValue> values)
			where TCollection : ICollection<TValue>
		{
			// Null values leave the collection unchanged, and the same instance is still returned
			// for chaining.
			if (values != null)
			{
				foreach (TValue value in values)
				{
					collection.Add(value);
				}
			}
			return collection;
		}

		/// <summary>
		/// For a HashSet receiver the compiler picks this overload over the generic one. Such calls
		/// compile with an obsolete warning and always throw NotSupportedException.
		/// </summary>
		[Obsolete("Use HashSet<TValue>.UnionWith(values) instead")]
		public static HashSet<TValue> AddValues<TValue>(this HashSet<TValue> collection, IEnumerable<TValue> values)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Adds given set of string values,
		/// which are to be parsed into value types,
		/// to the collection
		/// 
		/// (although the standard value types will be faster when done manually
		/// - this is more for string values that actually represent
		/// other values - e.g. CSS values or enumeration flags)
		/// </summary>
		/// <typeparam name="TValue"></typeparam>
		/// <param name="collection"></param>
		/// <param name="values"></param>
		public static void AddEnumValues<TValue>(this ICollection<TValue> collection, string[] values)
			where TValue : struct
		{
			// A null array is a no-op, and null or empty entries are skipped before parsing.
			if (values == null) return;
			foreach (string item in values)
			{
				if (!String.IsNullOrEmpty(item))
				{
					collection.Add(EnumUtils.Parse<TValue>(item));
				}
			}
		}

		/// <summary>
		/// Adds or removes '<paramref name="value"/>' from a collection, depending on '<paramref name="include"/>'
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="collection"></param>
		/// <param name="value"></param>
		/// <param name="include"></param>
		public static void Update<T>(this ICollection<T> collection, T value, bool include)
		{
			// Adding an existing value depends on the collection: a List gets a second copy, while
			// a HashSet ignores it.
			if (include)
			{
				collection.Add(value);
				return;
			}
			// Remove drops only the first match. Removing a missing value is a no-op.
			collection.Remove(value);
		}

		/// <summary>
		/// Adds or removes '<paramref name="value"/>' from a collection if it is not already present or absent according to '<paramref name="include"/>'
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="collection"></param>
		/// <param name="value"></param>
		/// <param name="include"></param>
		/// <returns><code>true</code> if the collection was changed, <code>false</code> otherwise.</returns>
		public static bool UpdateIf<T>(this ICollection<T> collection, T value, bool include)
		{
			// Because Contains is checked first, a List never gains a duplicate through this
			// method, and the result reports whether anything changed.
			bool included = collection.Contains(value);
			if (include == included) return false;
			if (include)
			{
				collection.Add(value);
			}
			else
			{
				collection.Remove(value);
			}
			return true;
		}
		#endregion


		#region Dictionary Methods

		/// <summary>
		/// Returns the item with the given key or the default value
		/// </summary>
		/// <typeparam name="TKey"></typeparam>
		/// <typeparam name="TValue"></typeparam>
		/// <param name="dictionary"></param>
		/// <param name="key"></param>
		/// <returns></returns>
		public static TValue ItemOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
		{
			TValue value;
			// On a miss, TryGetValue sets the out value to default(TValue), so a missing key
			// returns null or 0. A null key throws on a Dictionary.
			dictionary.TryGetValue(key, out value);
			return value;
		}

		/// <summary>
		/// Returns the item with the given key or <paramref name="defaultValue"/>
		/// </summary>
		/// <typeparam name="TKey"></typeparam>
		/// <typeparam name="TValue"></typeparam>
		/// <param name="dictionary"></param>
		/// <param name="key"></param>
		/// <param name="defaultValue"></param>
		/// <returns></returns>
		public static TValue ItemOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue)
		{
			TValue value;
			if (!dictionary.TryGetValue(key, out value))
			{
				return defaultValue;
			}
			return value;
		}

		/// <summary>
		/// Returns the item with the given key or <code>null</code>
		/// </summary>
		/// <typeparam name="TKey"></typeparam>
		/// <typeparam name="TValue"></typeparam>
		/// <param name="dictionary"></param>
		/// <param name="key"></param>
		/// <returns></returns>
		public static TValue ItemOrDefault<TKey, TValue>(this IDictionary<TKey, TValue[]> dictionary, TKey key, int which)
		{
			TValue[] values;
			dictionary.TryGetValue(key, out values);
			// A key mapped to a null array also gives default(TValue). A which outside the array
			// throws IndexOutOfRangeException.
			return (values == null ? default(TValue) : values[which]);
		}

		/// <summary>
		/// Returns the item with the given key, or the default value
		/// </summary>
		/// <typeparam name="TKey"></typeparam>
		/// <typeparam name="TValue"></typeparam>
		/// <param name="dictionary"></param>
		/// <param name="key"></param>
		/// <returns></returns>
		public static TValue ItemOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey? key)
			where TKey : struct
		{
			// A null key returns the default without a lookup.
			if (!key.HasValue) return default(TValue);
			TValue value;
			dictionary.TryGetValue(key.Value, out value);
			return value;
		}

		/// <summary>
		/// Returns the item with the given key, or the default value
		/// </summary>
		/// <typeparam name="TKey"></typeparam>
		/// <typeparam name="TValue"></typeparam>
		/// <param name="dictionary"></param>
		/// <param name="key"></param>
		/// <param name="defaultValue"></param>
		/// <returns></returns>
		public static TValue ItemOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey? key, TValue defaultValue)
			where TKey : struct
		{
			if (!key.HasValue) return defaultValue;
			TValue value;
			if (!dictionary.TryGetValue(key.Value, out value))
			{
				return defaultValue;
			}
			return value;
		}

		/// <summary>
		/// Returns the item with the given key or <code>null</code>
		/// </summary>
		/// <typeparam name="TKey"></typeparam>
		/// <typeparam name="TValue"></typeparam>
		/// <param name="dictionary"></param>
		/// <param name="key"></param>
		/// <returns></returns>
		public static TValue ItemOrDefault<TKey, TValue>(this IDictionary<TKey, TValue[]> dictionary, TKey? key, int which)
			where TKey : struct
		{
			if (!key.HasValue) return default(TValue);
			TValue[] values;
			dictionary.TryGetValue(key.Value, out values);
			return (values == null ? default(TValue) : values[which]);
		}

		/// <summary>
		/// Returns the item with the given key or the default value
		/// </summary>
		/// <typeparam name="TKey"></typeparam>
		/// <typeparam name="TValue"></typeparam>
		/// <param name="dictionary"></param>
		/// <param name="key"></param>
		/// <returns></returns>
		public static TValue ItemOrDefaultIf<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TKey ignoreKey)
		{
			// For value-type keys the null test is always false, so only ignoreKey is excluded.
			// Example: with int keys and ignoreKey 0, key 0 reads as "no key".
			if (key == null || key.Equals(ignoreKey)) return default(TValue);
			TValue value;
			dictionary.TryGetValue(key, out value);
			return value;
		}

		/// <summary>
		/// Returns the item with the given key or <paramref name="defaultValue"/>
		/// </summary>
		/// <typeparam name="TKey"></typeparam>
		/// <typeparam name="TValue"></typeparam>
		/// <param name="dictionary"></param>
		/// <param name="key"></param>
		/// <param name="defaultValue"></param>
		/// <returns></returns>
		public static TValue ItemOrDefaultIf<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TKey ignoreKey, TValue defaultValue)
		{
			if (key == null || key.Equals(ignoreKey)) return defaultValue;
			TValue value;
			if (!dictionary.TryGetValue(key, out value))
			{
				return defaultValue;
			}
			return value;
		}

		/// <summary>
		/// Returns the item with the given key or the default value
		/// </summary>
		/// <typeparam name="TKey"></typeparam>
		/// <typeparam name="TValue"></typeparam>
		/// <param name="dictionary"></param>
		/// <param name="key"></param>
		/// <returns></returns>
		public static TValue ItemOrDefaultIf<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey? key, TKey ignoreKey)
			where TKey : struct
		{
			if (!key.HasValue || key.Value.Equals(ignoreKey)) return default(TValue);
			TValue value;
			dictionary.TryGetValue(key.Value, out value);
			return value;
		}
		
		/// <summary>
		/// Returns the item with the given key, or the default value
		/// </summary>
		/// <typeparam name="TKey"></typeparam>
		/// <typeparam name="TValue"></typeparam>
		/// <param name="dictionary"></param>
		/// <param name="key"></param>
		/// <param name="defaultValue"></param>
		/// <returns></returns>
		public static TValue ItemOrDefaultIf<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey? key, TKey ignoreKey, TValue defaultValue)
			where TKey : struct
		{
			if (!key.HasValue || key.Value.Equals(ignoreKey)) return defaultValue;
			TValue value;
			if (!dictionary.TryGetValue(key.Value, out value))
			{
				return defaultValue;
			}
			return value;
		}

		/// <summary>
		/// Returns the item with the given key, or <code>null</code>
		/// </summary>
		/// <typeparam name="TKey"></typeparam>
		/// <typeparam name="TValue"></typeparam>
		/// <param name="dictionary"></param>
		/// <param name="key"></param>
		/// <returns></returns>
		public static TValue? ItemOrNull<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
			where TValue : struct
		{
			TValue value;
			if (dictionary.TryGetValue(key, out value))
			{
				return value;
			}
			// A miss gives an empty TValue? rather than default(TValue), so a stored 0 is
			// distinguishable from a missing key.
			return default(TValue?);
		}

		/// <summary>
		/// Returns the item with the given key, or <code>null</code>
		/// </summary>
		/// <typeparam name="TKey"></typeparam>
		/// <typeparam name="TValue"></typeparam>
		/// <param name="dictionary"></param>
		/// <param name="key"></param>
		/// <returns></returns>
		public static TValue? ItemOrNull<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey? key)
			where TKey : struct
			where TValue : struct
		{
			if (!key.HasValue) return default(TValue?);
			TValue value;
			if (dictionary.TryGetValue(key.Value, out value))
			{
				return value;
			}
			return default(TValue?);
		}

		/// <summary>
		/// Ensures each item in a given list / key collection has a corresponding entry in the dictionary - with the keys that have no value yet generated by the given generator.
		/// This may be necessary before e.g. serializing dictionary contents.
		/// </summary>
		/// <typeparam name="TKey"></typeparam>
		/// <typeparam name="TValue"></typeparam>
		/// <param name="dictionary"></param>
		/// <param name="requiredKeys"></param>
		/// <param name="valueGenerator"></param>
		/// <returns><code>true</code> if the dictionary had to be modified, <code>false</code> otherwise</returns>
		public static bool EnsureKeysExist<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, IEnumerable<TKey> requiredKeys, Func<TKey, TValue> valueGenerator)
		{
			// All arguments are checked before the dictionary is touched.
			if (dictionary == null) throw new ArgumentNullException("dictionary");
			if (requiredKeys == null) throw new ArgumentNullException("requiredKeys");
			if (valueGenerator == null) throw new ArgumentNullException("valueGenerator");

			bool result = false;

			foreach (TKey key in requiredKeys)
			{
				// The generator runs only for missing keys. A key repeated in requiredKeys is
				// found on its second pass, so it does not cause a duplicate-key exception. If the
				// generator throws, keys added before stay in the dictionary.
				if (!dictionary.ContainsKey(key))
				{
					dictionary.Add(key, valueGenerator(key));
					result = true;
				}
			}

			return result;
		}
		#endregion

		#region Comparing Collections etc.

		/// <summary>
		/// Compares the contents of the two arrays in order of their lengths and contents,
		/// from lexicographically least to greatest.
		/// For the purpose of this comparison, <code>null</code> arrays are equal to those with length 0.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="first"></param>
		/// <param name="second"></param>
		/// <returns><code>-1</code> if <code>x</code> is "less than", <code>1</code> if <code>x</code> is "greater than", <code>0</code> otherwise.</returns>
		public static int CompareContents<T>(T[] first, T[] second)
			where T : IComparable<T>
		{
			// Null and empty arrays compare equal. A shorter prefix sorts first, e.g. [1,2] <
			// [1,2,3], while [1,3] > [1,2,5]. The element result passes through unchanged, so
			// callers should test only its sign.
			if (first == null)
			{
				return second == null || second.Length == 0 ? 0 : -1;
			}
			if (second == null)
			{
				return first.Length == 0 ? 0 : 1;
			}

			// This loop has no condition; it ends only through the returns below, which check both
			// lengths before any element is read.
			for (int i = 0; ; ++i)
			{
				if (i >= first.Length)
				{
					if (i < second.Length) return -1;
					return 0;
				}
				if (i >= second.Length) return 1;

				int compared = first[i].CompareTo(second[i]);
				if (compared != 0) return compared;
			}
		}

		[Obsolete("Use SetEqualsIf instead")]
		public static bool UnorderedCompare<T>(ICollection<T> first, ICollection<T> second)
		{
			bool result;
			if ((first == null ? 0 : first.Count) != (second == null ? 0 : second.Count))
			{
				return false;
			}
			else if (first == null || first.Count == 0)
			{
				result = true;
			}
			else
			{
				foreach (T value in first)
				{
					if (!second.Contains(value))
					{
						return false;
					}
				}
				foreach (T value in second)
				{
					if (!first.Contains(value))
					{
						return false;
					}
				}
				result = true;
			}
			return result;
		}
		
		/// <summary>
		/// Compares two sets of items, ignoring order. Two <code>null</code> sets are equal.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="set1"></param>
		/// <param name="set2"></param>
		/// <param name="comparer">The comparer to use, or <code>null</code> for the default comparer (<see cref="EqualityComparer{T}.Default"/>)</param>
		/// <returns></returns>
		public static bool SetEqualsIf<T>(this ICollection<T> set1, ICollection<T> set2, IEqualityComparer<T> comparer = null)
		{
			// Null and empty compare equal. The count check comes first, so [a,a] against [a] is
			// false. Duplicates are then collapsed by the HashSet, so [a,a,b] against [a,b,b] is
			// true.
			if (set1 == null || set1.Count == 0)
			{
				return set2 == null || set2.Count == 0;
			}
			if (set2 == null || set2.Count != set1.Count)
			{
				return false;
			}
			HashSet<T> hash = new HashSet<T>(set1, comparer);
			return hash.SetEquals(set2);
		}


		/// <summary>
		/// Compares two dictionaries with the same type parameters, ignoring order. Two <code>null</code> dictionaries are equal.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="dict1"></param>
		/// <param name="dict2"></param>
		/// <param name="valueComparer">The comparer to use for the dictionary values, or <code>null</code> for the default value comparer (<see cref="EqualityComparer{T}.Default"/>)</param>
		/// <returns></returns>
		public static bool DictionaryEqualsIf<TKey, TValue>(this IDictionary<TKey, TValue> dict1, IDictionary<TKey, TValue> dict2, IEqualityComparer<TValue> valueComparer = null)
		{
			if (dict1 == null || dict1.Count == 0)
			{
				return dict2 == null || dict2.Count == 0;
			}
			if (dict2 == null || dict2.Count != dict1.Count)
			{
				return false;
			}

			// Equal counts, plus every dict1 key found in dict2, leave dict2 no extra keys,
			// provided both dictionaries use the same key comparer. Keys are matched by dict2's
			// comparer; valueComparer applies only to values.
			valueComparer = valueComparer ?? EqualityComparer<TValue>.Default;
			foreach (var item1 in dict1)
			{
				TValue value2;
				if (!dict2.TryGetValue(item1.Key, out value2)
					|| !valueComparer.Equals(item1.Value, value2))
				{
					return false;
				}
			}

			return true;
		}
		#endregion

		#region Contents Comparison with special comparison delegate (custom-implementable by IComparer<T>)

		/// <summary>
		/// Compares the contents of the two arrays, using the specified comparison delegate,
		/// in order of their lengths and contents,
		/// from lexicographically least to greatest.
		/// For the purpose of this comparison, <code>null</code> arrays are equal to those with length 0.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="first"></param>
		/// <param name="second"></param>
		/// <param name="comparison"></param>
		/// <returns><code>-1</code> if <code>x</code> is "less than", <code>1</code> if <code>x</code> is "greater than", <code>0</code> otherwise.</returns>
		public static int CompareContents<T>(T[] first, T[] second, Comparison<T> comparison)
		{
			if (first == null)
			{
				return second == null || second.Length == 0 ? 0 : -1;
			}
			if (second == null)
			{
				return first.Length == 0 ? 0 : 1;
			}

			for (int i = 0; ; ++i)
			{
				if (i >= first.Length)
				{
					if (i < second.Length) return -1;
					return 0;
				}
				if (i >= second.Length) return 1;

				// The rules are the same as the IComparable overload, with ordering taken from the
				// delegate.
				int compared = comparison(first[i], second[i]);
				if (compared != 0) return compared;
			}
		}

		/// <summary>
		/// Compares the contents of two <see cref="IEnumerable{T}"/>s using lexicographic ordering.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="first"></param>
		/// <param name="second"></param>
		/// <returns>A 32-bit signed integer that indicates the relative order of the enumerables being compared. The return value has the following meanings: less than zero means first is less than second, zero means first is the same as second, and greater than zero means first is greater than second.</returns>
		public static int CompareContents<T>(IEnumerable<T> first, IEnumerable<T> second) where T : IComparable<T>
		{
			// Comparer<T>.Default sorts null elements before non-null ones, so null elements do
			// not throw here.
			return CompareContents(first, second, Comparer<T>.Default.Compare);
		}

		/// <summary>
		/// Compares the contents of two <see cref="IEnumerable{T}"/>s using lexicographic ordering.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="first"></param>
		/// <param name="second"></param>
		/// <param name="comparer">The <see cref="IComparer"/> to use</param>
		/// <returns></returns>
		public static int CompareContents<T>(IEnumerable<T> first, IEnumerable<T> second, IComparer<T> comparer) where T : IComparable<T>
		{
			return CompareContents(first, second, comparer.Compare);
		}

		/// <summary>
		/// Compares the contents of two <see cref="IEnumerable{T}"/>s using lexicographic ordering.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="first"></param>
		/// <param name="second"></param>
		/// <param name="comparison">The <see cref="Comparison"/> function to use</param>
		/// <returns></returns>
		public static int CompareContents<T>(IEnumerable<T> first, IEnumerable<T> second, Comparison<T> comparison)
		{
			// Only two nulls return early. A single null is treated as empty, e.g. null against []
			// gives 0, and null against [1] gives -1.
			if (first == null && second == null)
			{
				return 0;
			}
			first = first ?? Enumerable.Empty<T>();
			second = second ?? Enumerable.Empty<T>();

			using (IEnumerator<T> e1 = first.GetEnumerator())
			{
				using (IEnumerator<T> e2 = second.GetEnumerator())
				{
					while (e1.MoveNext())
					{
						// If first still has items when second is exhausted, first is greater.
						if (!e2.MoveNext()) return 1;
						int cmp = comparison(e1.Current, e2.Current);
						if (cmp != 0) return cmp;
					}
					// Both sequences are enumerated once, lazily, stopping at the first
					// difference. Leftover items in second make it greater.
					return (e2.MoveNext() ? -1 : 0);
				}
			}
		}
		#endregion

		#region Chunking

		/// <summary>
		/// Splits an enumerable into consecutive arrays of <paramref name="chunkSize"/> items each;
		/// the last array holds the remaining items and may be shorter.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="enumerable"></param>
		/// <param name="chunkSize"></param>
		/// <returns></returns>
		public static IEnumerable<T[]> AsChunks<T>(this IEnumerable<T> enumerable, int chunkSize)
		{
			// This is an iterator, so these checks run on the first MoveNext, not when AsChunks is
			// called.
			if (enumerable == null) throw new ArgumentNullException("enumerable");
			if (chunkSize <= 0) throw new ArgumentException("must be positive", "chunkSize");

			T[] chunk = null;
			int count = 0;
			foreach (T value in enumerable)
			{
				// A full chunk is yielded only when the next item arrives. Example: 5 items with
				// chunkSize 2 give [a,b], [c,d], [e]. Empty input yields nothing.
				if (count == chunkSize)
				{
					yield return chunk;
					count = 0;
				}
				if (count == 0)
				{
					// A new array is made per chunk, so callers may keep earlier chunks while
					// enumerating.
					chunk = new T[chunkSize];
				}
				chunk[count++] = value;
			}
			if (count != 0)
			{
				// This trims only the final chunk. If the items divide evenly, the length stays
				// chunkSize and the array is unchanged.
				Array.Resize(ref chunk, count);
				yield return chunk;
			}
		}
		#endregion

		#region ID to Enumerable Generator Methods (used in stored procedure call construction)

		/// <summary>
		/// yields all non-null (value type) ids
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="ids"></param>
		/// <returns></returns>
		public static IEnumerable<T> IdsToEnumerable<T>(params T?[] ids) where T : struct
		{
			// Enumeration is lazy, so the params array is read only when iterated.
			foreach (T? id in ids)
			{
				if (id.HasValue)
				{
					yield return id.Value;
				}
			}
		}

		/// <summary>
		/// Creates a <see cref="List{T}"/> of all non-null (value type) ids
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="ids"></param>
		/// <returns></returns>
		public static List<T> IdsToList<T>(params T?[] ids) where T : struct
		{
			// ids.Length is an upper bound for the capacity; null entries leave it unused.
			var list = new List<T>(ids.Length);
			foreach (T? id in ids)
			{
				if (id.HasValue)
				{
					list.Add(id.Value);
				}
			}
			return list;
		}

		/// <summary>
		/// Updates/Assigns the contents of <paramref name="to"/> with the values of <paramref name="from"/>
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="from"></param>
		/// <param name="to"></param>
		public static void AssignTo<T>(this IEnumerable<T> from, ICollection<T> to)
		{
			// Clearing runs before from is read. Passing the same collection, or a lazy query over
			// it, leaves to empty.
			to.Clear();
			foreach (var item in from)
			{
				to.Add(item);
			}
		}

		/// <summary>
		/// Converts an enumerable to an array, or <code>null</code> if the enumerable is empty
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="enumerable"></param>
		/// <returns></returns>
		public static T[] ToArrayOrNull<T>(this IEnumerable<T> enumerable)
		{
			var array = enumerable.ToArray();
			// An empty sequence gives null rather than an empty array, so callers must check for
			// null.
			return (array.Length == 0 ? null : array);
		}
		#endregion

		#region LINQ Misc Methods

		/// <summary>
		/// Returns <paramref name="defaultValue"/> for an empty enumerable, or the first value from the enumerable
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="enumerable"></param>
		/// <param name="defaultValue"></param>
		/// <returns></returns>
		[Obsolete("Use Enumerable.DefaultIfEmpty extension methods instead (careful: Queryable.DefaultIfEmpty(defaultValue) does not exist)")]
		public static T FirstOrMyDefault<T>(this IEnumerable<T> enumerable, T defaultValue)
		{
			T result = defaultValue;
			// Take(1) limits reading to the first element.
			foreach (var item in enumerable.Take(1))
			{
				result = item;
			}
			return result;
		}
		#endregion

		#region Single-use Enumerables

		public static IEnumerable<T> AsSinglePass<T>(this IEnumerable<T> enumerable)
		{
			return new SinglePassEnumerable<T>(enumerable);
		}
		#endregion

		#region Sequential Ordering

		public static IOrderedQueryable<TSource> OrderBy<TSource, TKey>(
			IQueryable<TSource> query,
			bool descending,
			System.Linq.Expressions.Expression<Func<TSource, TKey>> keySelector)
		{
			return (descending ? query.OrderByDescending(keySelector) : query.OrderBy(keySelector));
		}

		public static IOrderedQueryable<TSource> ThenOrderBy<TSource, TKey>(
			IOrderedQueryable<TSource> orderedQuery,
			bool descending,
			System.Linq.Expressions.Expression<Func<TSource, TKey>> keySelector)
		{
			return (descending ? orderedQuery.ThenByDescending(keySelector) : orderedQuery.ThenBy(keySelector));
		}

		public static void AddOrderBy<TSource, TKey>(
			ref IOrderedQueryable<TSource> orderedQuery,
			IQueryable<TSource> query,
			bool descending,
			System.Linq.Expressions.Expression<Func<TSource, TKey>> keySelector)
		{
			// The first call, with a null orderedQuery, starts the ordering from query. Later
			// calls add ThenBy keys, so keys apply in call order and query is ignored.
			if (orderedQuery == null)
			{
				orderedQuery = OrderBy(query, descending, keySelector);
				return;
			}

			orderedQuery = ThenOrderBy(orderedQuery, descending, keySelector);
		}
		#endregion
	}
}
