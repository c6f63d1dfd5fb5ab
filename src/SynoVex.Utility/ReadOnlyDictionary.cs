/*
 * A read-only view of a dictionary it holds by reference, so changes made through the original
 * remain visible. Lookups, Count, Contains, CopyTo and enumeration are forwarded to the wrapped
 * dictionary. Every mutating member throws NotSupportedException through ThrowException.
 * AsReadOnlyDictionary wraps a dictionary only when it does not already report itself as
 * read-only.
 */
namespace SynoVex.Utility
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;

	public class ReadOnlyDictionary<TKey, TValue>: IDictionary<TKey, TValue>
	{
		readonly IDictionary<TKey, TValue> m_Dictionary;

		public ReadOnlyDictionary(IDictionary<TKey, TValue> dictionary)
		{
			if (dictionary == null)
			{
				throw new ArgumentNullException("dictionary");
			}
			this.m_Dictionary = dictionary;
		}

		public static IDictionary<TKey, TValue> AsReadOnlyDictionary(IDictionary<TKey, TValue> dictionary)
		{
			if (dictionary.IsReadOnly)
			{
				return dictionary;
			}
			return new ReadOnlyDictionary<TKey, TValue>(dictionary);
		}

		static void ThrowException()
		{
			throw new NotSupportedException("This dictionary is read-only");
		}

		/// <summary>
		/// A read-only collection is returned as is and an IList is wrapped live. Any other
		/// collection is copied into a list, so that result is a snapshot that later changes to the
		/// dictionary do not reach.
		/// </summary>
		static ICollection<T> AsReadOnlyCollection<T>(ICollection<T> collection)
		{
			if (collection.IsReadOnly)
			{
				return collection;
			}
			var list = collection as IList<T>;
			if (list != null)
			{
				return new ReadOnlyCollection<T>(list);
			}
			return new List<T>(collection).AsReadOnly();
		}

		#region IDictionary<TKey,TValue> Members

		public void Add(TKey key, TValue value)
		{
			ThrowException();
		}

		public bool ContainsKey(TKey key)
		{
			return m_Dictionary.ContainsKey(key);
		}

		public ICollection<TKey> Keys
		{
			get
			{
				return AsReadOnlyCollection(m_Dictionary.Keys);
			}
		}

		public bool Remove(TKey key)
		{
			ThrowException();
			// C# still requires a return here, because it cannot tell that ThrowException never
			// returns.
			return false;
		}

		public bool TryGetValue(TKey key, out TValue value)
		{
			return m_Dictionary.TryGetValue(key, out value);
		}

		public ICollection<TValue> Values
		{
			get
			{
				return AsReadOnlyCollection(m_Dictionary.Values);
			}
		}

		public TValue this[TKey key]
		{
			get
			{
				return m_Dictionary[key];
			}
			set
			{
				ThrowException();
			}
		}

	#endregion

	#region ICollection<KeyValuePair<TKey,TValue>> Members

		public void Add(KeyValuePair<TKey, TValue> item)
		{
			ThrowException();
		}

		public void Clear()
		{
			ThrowException();
		}

		public bool Contains(KeyValuePair<TKey, TValue> item)
		{
			return m_Dictionary.Contains(item);
		}

		public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
		{
			m_Dictionary.CopyTo(array, arrayIndex);
		}

		public int Count
		{
			get
			{
				return m_Dictionary.Count;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return true;
			}
		}

		public bool Remove(KeyValuePair<TKey, TValue> item)
		{
			ThrowException();
			return false;
		}

	#endregion

	#region IEnumerable<KeyValuePair<TKey,TValue>> Members

		public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
		{
			// The enumerator comes from the wrapped dictionary, so that dictionary's rules on
			// modification during enumeration apply.
			return m_Dictionary.GetEnumerator();
		}

	#endregion

	#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			return m_Dictionary.GetEnumerator();
		}

	#endregion
	}
}
