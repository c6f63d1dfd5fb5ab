using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SynoVex.Utility
{
	public static class EnumerableMerger
	{
		#region Merging (ordered) enumerables

		/// <summary>
		/// Builds an <see cref="EnumerableMergerEnumerable{T}"/> from an array of <see cref="IEnumerable{T}"/>s,
		/// ordered according to the <see cref="Comparer{T}.Default"/> between all elements of all enumerables.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="enumerableArray"></param>
		/// <returns></returns>
		public static IEnumerable<T> Merge<T>(params IEnumerable<T>[] enumerableArray)
		{
			return new EnumerableMergerEnumerable<T>(enumerableArray);
		}

		/// <summary>
		/// Builds an <see cref="EnumerableMergerEnumerable{T}"/> from an array of <see cref="IEnumerable{T}"/>s,
		/// ordered according to the given <paramref name="comparer"/> between all elements of all enumerables.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="comparer"></param>
		/// <param name="enumerableArray"></param>
		/// <returns></returns>
		public static IEnumerable<T> Merge<T>(IComparer<T> comparer, params IEnumerable<T>[] enumerableArray)
		{
			return new EnumerableMergerEnumerable<T>(comparer, enumerableArray);
		}

		/// <summary>
		/// Builds an <see cref="EnumerableMergerEnumerable{T}"/> from an array of <see cref="IEnumerable{T}"/>s,
		/// ordered according to the given key <paramref name="keyComparer"/> between all elements of all enumerables.
		/// 
		/// The <paramref name="keySelector"/> is used to retrieve the comparison key from each element.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <typeparam name="TKey"></typeparam>
		/// <param name="keySelector"></param>
		/// <param name="keyComparer"></param>
		/// <param name="enumerableArray"></param>
		/// <returns></returns>
		public static IEnumerable<T> Merge<T, TKey>(Func<T, TKey> keySelector, IComparer<TKey> keyComparer, params IEnumerable<T>[] enumerableArray)
		{
			// The selector runs on both items for every comparison, so it should be cheap and
			// return the same key each time. Both delegates are captured, so a null selector or
			// comparer fails only when a comparison first runs, not here.
			return new EnumerableMergerEnumerable<T>(Comparer<T>.Create((x, y) =>
			{
				return keyComparer.Compare(keySelector(x), keySelector(y));
			}), enumerableArray);
		}

		/// <summary>
		/// Builds an <see cref="EnumerableMergerEnumerable{T}"/> from an array of <see cref="IEnumerable{T}"/>s,
		/// ordered according to the <see cref="Comparer{T}.Default"/> between all elements of all enumerables.
		/// 
		/// The <paramref name="keySelector"/> is used to retrieve the comparison key from each element.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <typeparam name="U"></typeparam>
		/// <param name="keySelector"></param>
		/// <param name="enumerableArray"></param>
		/// <returns></returns>
		public static IEnumerable<T> Merge<T, U>(Func<T, U> keySelector, params IEnumerable<T>[] enumerableArray)
		{
			// Keys are ordered by Comparer<U>.Default, which sorts null keys first.
			return Merge<T, U>(keySelector, Comparer<U>.Default, enumerableArray);
		}
		#endregion
	}
}
