/*
 * A read-only IList that presents one item followed by an existing list, without copying either.
 * Index 0 is the item, and index i maps to second[i - 1]. Every mutating member throws
 * NotSupportedException. An instance made with the parameterless constructor has both fields null,
 * and Count, IndexOf, Contains and enumeration then treat it as empty.
 */
namespace SynoVex.Utility
{
	using System;
	using System.Collections;
	using System.Collections.Generic;

	public class PrefixedReadOnlyList<T>: IList<T>
	{
		T first;
		IList<T> second;

		public PrefixedReadOnlyList()
		{}

		public PrefixedReadOnlyList(T first, IList<T> second)
		{
			if (first == null)
			{
				throw new ArgumentNullException("first");
			}
			if (second == null)
			{
				throw new ArgumentNullException("second");
			}
			this.first = first;
			this.second = second;
		}

		#region IList<T> Members

		public int IndexOf(T item)
		{
			if (first != null && first.Equals(item))
			{
				return 0;
			}
			if (second != null)
			{
				int result;
				if ((result = second.IndexOf(item)) >= 0)
				{
					// Shifted by one for the prefix item, e.g. position 2 in second is reported as
					// 3.
					return result + 1;
				}
			}
			return -1;
		}

		public void Insert(int index, T item)
		{
			throw new NotSupportedException();
		}

		public void RemoveAt(int index)
		{
			throw new NotSupportedException();
		}

		public T this[int index]
		{
			get
			{
				if (index == 0)
				{
					return first;
				}
				else
				{
					// E.g. index 3 reads second[2]; out-of-range indexes are left for second to
					// reject.
					return second[index - 1];
				}
			}
			set
			{
				throw new NotSupportedException();
			}
		}

	#endregion

	#region ICollection<T> Members

		public void Add(T item)
		{
			throw new NotSupportedException();
		}

		public void Clear()
		{
			throw new NotSupportedException();
		}

		public bool Contains(T item)
		{
			if (first != null && first.Equals(item))
			{
				return true;
			}
			return second != null && second.Contains(item);
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			if (first == null)
			{
				// Nothing is copied for an empty instance.
				return;
			}
			array[arrayIndex] = first;
			second.CopyTo(array, arrayIndex + 1);
		}

		public int Count
		{
			get
			{
				int result = 0;
				if (first != null)
				{
					++result;
				}
				if (second != null)
				{
					result+= second.Count;
				}
				return result;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return true;
			}
		}

		public bool Remove(T item)
		{
			throw new NotSupportedException();
		}

	#endregion

	#region IEnumerable<T> Members

		public IEnumerator<T> GetEnumerator()
		{
			if (first != null)
			{
				yield return first;
			}
			if (second != null)
			{
				foreach (var obj in second)
				{
					yield return obj;
				}
			}
		}

	#endregion

	#region IEnumerable Members

		/// <summary>
		/// Same sequence as the generic enumerator: the prefix item first, then second.
		/// </summary>
		System.Collections.IEnumerator IEnumerable.GetEnumerator()
		{
			if (first != null)
			{
				yield return first;
			}
			if (second != null)
			{
				foreach (var obj in second)
				{
					yield return obj;
				}
			}
		}

	#endregion
	}
}
