namespace SynoVex.Utility
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;


	/// <summary>Provides an enumerable that merges a number of sorted enumerables into one sorted list</summary>
	public class EnumerableMergerEnumerable<T> : IEnumerable<T>
	{
		readonly IComparer<T>		m_Comparer;
		readonly IEnumerable<T>[]	m_EnumerableArray;


		/// <param name="enumerableEnumerable">Enumerables of sorted sequences of T.</param>
		public EnumerableMergerEnumerable(IEnumerable<IEnumerable<T>> enumerableEnumerable) :
			this(null, enumerableEnumerable)
		{}

		/// <param name="comparer">Comparer to use. If null, uses Comparer&lt;T&gt;.Default.</param>
		/// <param name="enumerableEnumerable">Enumerables of sorted sequences of T.</param>
		public EnumerableMergerEnumerable(IComparer<T> comparer, IEnumerable<IEnumerable<T>> enumerableEnumerable)
		{
			// The comparer must define the same order the input sequences are sorted by, or
			// enumeration throws.
			m_Comparer = comparer ?? Comparer<T>.Default;

			if (enumerableEnumerable == null)
			{
				throw new ArgumentNullException("enumerableEnumerable");
			}

			// The outer sequence is read once here; the inner sequences are only read when
			// enumerated.
			m_EnumerableArray = enumerableEnumerable.ToArray();

			// Fewer than 2 sequences are rejected rather than passed through.
			if (m_EnumerableArray.Length < 2)
			{
				throw new ArgumentException("At least 2 enumerables must be passed", "enumerableArray");
			}

			if (m_EnumerableArray.Any(e => e == null))
			{
				throw new ArgumentException("No null enumerables allowed", "enumerableArray");
			}
		}

		/// <summary>
		/// Every call gets an independent enumerator over the same inner sequences.
		/// </summary>
		public IEnumerator<T> GetEnumerator()
		{
			return new EnumerableMergerEnumerator<T>(m_Comparer, m_EnumerableArray);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

}
