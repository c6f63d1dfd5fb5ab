/*
 * Presents a read-only list that keeps only a fixed-size window of items in memory and asks a
 * subclass for the rest on demand. Every indexed read and every enumeration step goes through
 * GetCachedItem. That method either serves the item from the window, slides the window by half its
 * length and loads the gap, or reloads the window centered on the index. Each load also returns
 * the current total, which replaces Count. A start index of -1 marks the window as empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace SynoVex.Welnolia.Refonte.UIControls.ResultList 
{
	public abstract class IncrementalLoadDataList<T>: IList<T>, IList
	{
		#region Basic implementation

		private int m_Count;
		/// <summary>
		/// Its length is fixed at construction as the smaller of count and cachedCount, even if
		/// Count changes later.
		/// </summary>
		private T[] m_Cache;
		private int m_CacheStartIndex;

		protected IncrementalLoadDataList(int count, int cachedCount)
		{
			m_Count = count;
			m_Cache = new T[Math.Min(count, cachedCount)];
			m_CacheStartIndex = -1;
		}

		/// <summary>
		/// Must fill length entries of items from startIndex, beginning at list position itemIndex,
		/// and return the current total item count.
		/// </summary>
		protected abstract int LoadItems(int itemIndex, T[] items, int startIndex, int length);
		/// <summary>
		/// Receives positions in the cache array, not list indexes.
		/// </summary>
		protected virtual void ItemsLoaded(int startIndex, int count) { }


		protected T[] Cache { get { return m_Cache; } }
		/// <summary>
		/// Copies initialData into the cache from slot 0 and marks the window as starting at
		/// cacheStartIndex. Passing more items than the cache holds makes the array store throw.
		/// </summary>
		protected void Prefill(int cacheStartIndex, ICollection<T> initialData)
		{	
			m_CacheStartIndex = cacheStartIndex;
			int i = 0;
			foreach (T item in initialData)
			{
				m_Cache[i++] = item;
			}
			ItemsLoaded(0, i);
		}
		protected void InvalidateCache()
		{
			m_CacheStartIndex = -1;
		}
		private void DoLoadItems(int itemIndex, T[] items, int startIndex, int length)
		{
			int newCount = LoadItems(itemIndex, items, startIndex, length);
			if (newCount != m_Count)
				m_Count = newCount;
			ItemsLoaded(startIndex, length);
		}
		/// <summary>
		/// Centers the window on index, clamped at 0. Example: with cache 100 and count 1000, index
		/// 530 loads items 480..579, and index 20 loads items 0..99.
		/// </summary>
		private void ReloadCache(int index)
		{
			int loadStartIndex = Math.Max(0, index - m_Cache.Length / 2);
			int loadLength = Math.Min(m_Cache.Length, m_Count - loadStartIndex);
			DoLoadItems(loadStartIndex, m_Cache, 0, loadLength);
			m_CacheStartIndex = loadStartIndex;
		}
		/// <summary>
		/// Refreshes an item only when it is inside the current window. Any other item is loaded on
		/// its next read anyway.
		/// </summary>
		public void ReloadItem(int index)
		{
			if (m_CacheStartIndex != -1 && m_CacheStartIndex <= index && index < Math.Min(m_CacheStartIndex + m_Cache.Length, m_Count))
			{
				DoLoadItems(index, m_Cache, (index - m_CacheStartIndex), 1);
			}
		}
		[Conditional("DEBUG")]
		private void CheckOrder()
		{
			int end = Math.Min(this.Count, m_CacheStartIndex + m_Cache.Length);
			for (int i = m_CacheStartIndex; i < end; i++)
			{
			}
		}
		private T GetCachedItem(int index)
		{
			if (m_CacheStartIndex == -1)
			{
				ReloadCache(index);
			}
			else if (index < m_CacheStartIndex)
			{
				// On a backward miss, a gap over half the cache reloads around the index.
				// Otherwise the contents shift right and the freed front is filled. Example: cache
				// 100, start 300, index 260 shifts by 50, loads items 250..299 into slots 0..49
				// and reads slot 10.
				if (m_CacheStartIndex - index > m_Cache.Length / 2)
				{
					ReloadCache(index);
				}
				else
				{
					int newCount = Math.Min(m_Cache.Length / 2, m_CacheStartIndex);
					Array.Copy(m_Cache, 0, m_Cache, newCount, m_Cache.Length - newCount);
					DoLoadItems(m_CacheStartIndex - newCount, m_Cache, 0, newCount);
					m_CacheStartIndex -= newCount;
				}
			}
			else
			{
				int endIndex = m_CacheStartIndex + m_Cache.Length;
				if (index >= endIndex)
				{
					// Mirrors the backward case. Example: cache 100, start 0, count 1000, index
					// 120 shifts left by 50, loads items 100..149 into slots 50..99 and reads slot
					// 70.
					if (index - endIndex >= m_Cache.Length / 2)
					{
						ReloadCache(index);
					}
					else
					{
						int newCount = Math.Min(m_Cache.Length / 2, m_Count - endIndex);
						Array.Copy(m_Cache, newCount, m_Cache, 0, m_Cache.Length - newCount);
						DoLoadItems(m_CacheStartIndex + m_Cache.Length, m_Cache, m_Cache.Length - newCount, newCount);
						m_CacheStartIndex += newCount;
					}
				}
			}
			return m_Cache[index - m_CacheStartIndex];
		}


		public abstract int IndexOf(T item);
		public void Insert(int index, T item) { throw new NotSupportedException(); }
		public void RemoveAt(int index) { throw new NotSupportedException(); }
		public T this[int index]
		{
			get { return GetCachedItem(index); }
			set { throw new NotSupportedException(); }
		}
		public void Add(T item) { throw new NotSupportedException(); }
		public void Clear() { throw new NotSupportedException(); }
		public abstract bool Contains(T item);
		public void CopyTo(T[] array, int arrayIndex)
		{
			if (array == null) throw new ArgumentNullException("array");
			if (arrayIndex < 0) throw new ArgumentOutOfRangeException("arrayIndex");
			if (arrayIndex >= array.Length) throw new ArgumentException("arrayIndex is greater or equal than the array length");
			if (arrayIndex + this.Count > array.Length) throw new ArgumentException("Number of elements in list is greater than available space");

			// Loads the whole list straight into the destination, bypassing the cache, Count and
			// ItemsLoaded.
			LoadItems(0, array, arrayIndex, Count);
		}

		public int Count { get { return m_Count; } }
		public bool IsReadOnly { get { return true; } }
		public bool Remove(T item) { throw new NotSupportedException(); }

		public IEnumerator<T> GetEnumerator()
		{
			// m_Count is read again at every step, so a load that reports a new total changes how
			// far the enumeration runs.
			for (int i = 0; i < m_Count; i++)
			{
				yield return GetCachedItem(i);
			}
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		#endregion

		#region IList Members

		public int Add(object value) { throw new NotSupportedException(); }
		public bool Contains(object value) { return Contains((T)value); }
		public int IndexOf(object value) { return IndexOf((T)value); }
		public void Insert(int index, object value) { Insert(index, (T)value); }
		public bool IsFixedSize { get { return true; } }
		public void Remove(object value) { Remove((T)value); }
		object IList.this[int index]
		{
			get
			{
				return this[index];
			}
			set
			{
				this[index] = (T)value;
			}
		}

		#endregion
		
		#region ICollection Members

		public void CopyTo(Array array, int index)
		{
			if (array == null) throw new ArgumentNullException("array");
			if (array.Rank != 1) throw new ArgumentException("Array rank must be 1");
			if (index < array.GetLowerBound(0)) throw new ArgumentOutOfRangeException("index");
			if (index > array.GetUpperBound(0)) throw new ArgumentException("arrayIndex is greater or equal than the array upper bound");
			if (index + Count - 1 > array.GetUpperBound(0)) throw new ArgumentException("Number of elements in list is greater than available space");

			// Arrays of other element types are filled item by item through enumeration, and any
			// failure is rethrown as InvalidCastException.
			if (array is T[])
			{
				CopyTo((T[])array, index);
			}
			else
			{
				try
				{
					foreach (T item in this)
					{
						array.SetValue(item, index++);
					}
				}
				catch (Exception ex)
				{
					throw new InvalidCastException("Type of datalist cannot be converted to the type of the destination array", ex);
				}
			}
		}

		public bool IsSynchronized { get { return false; } }
		public object SyncRoot { get { return this; } }

		#endregion
	}
}
