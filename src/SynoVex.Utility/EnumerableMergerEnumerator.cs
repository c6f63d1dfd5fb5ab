namespace SynoVex.Utility
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;


	// Implements k-way merging with a min-heap
	//
	// The heap holds the enumerators that still have elements, ordered by their Current value.
	// The enumerator at the top of the heap provides the next element of the merged sequence.
	// After it has been advanced it is sifted down, or it is removed from the heap when exhausted.
	//
	// The heap is stored as an array of enumerators.
	//
	// Throws an InvalidOperationException when the sorting invariant is broken in one of the enumerators.
	internal class EnumerableMergerEnumerator<T> : IEnumerator<T>
	{
		/// <summary>
		/// Once set, every member except the Dispose methods throws InvalidOperationException.
		/// </summary>
		bool						m_Disposed;
		bool						m_BeforeFirst;
		IEnumerator<T>[]			m_EnumeratorArray;
		/// <summary>
		/// The first m_Count entries form the heap; entries past m_Count are exhausted enumerators
		/// kept only for Reset and Dispose.
		/// </summary>
		IEnumerator<T>[]			m_EnumeratorHeap;
		int							m_Count;
		/// <summary>
		/// Heap indices below m_ParentCount have at least one child; sifting stops at this bound.
		/// </summary>
		int							m_ParentCount;
		readonly IComparer<T>		m_Comparer;
		IEnumerable<T>[]			m_EnumerableArray;


		internal EnumerableMergerEnumerator(IComparer<T> comparer, IEnumerable<T>[] enumerableArray)
		{
			m_Comparer = comparer;
			m_EnumerableArray = enumerableArray;
			m_BeforeFirst = true;
		}

		public T Current
		{
			get
			{
				if (m_BeforeFirst || m_Disposed || m_Count == 0)
				{
					throw new InvalidOperationException();
				}

				return m_EnumeratorHeap[0].Current;
			}
		}



		object IEnumerator.Current
		{
			get
			{
				return this.Current;
			}
		}

		public bool MoveNext()
		{
			if (m_Disposed)
			{
				throw new InvalidOperationException();
			}

			// The first MoveNext builds the heap, so the merge starts with no work done at
			// construction.
			if (m_BeforeFirst)
			{
				this.InitHeap();
				return m_Count != 0;
			}

			if (m_Count == 0)
			{
				throw new InvalidOperationException(); // Called after finished returning false
			}

			var enumerator = m_EnumeratorHeap[0];
			// The value is kept before advancing so the next value of the same source can be
			// checked against it.
			var current = enumerator.Current;
			if (enumerator.MoveNext())
			{
				var newCurrent = enumerator.Current;
				if (m_Comparer.Compare(current, newCurrent) > 0) // The sorting invariant is broken
				{
					throw new InvalidOperationException();
				}
			}
			else
			{
				// The exhausted enumerator is swapped to just past the heap, then the last live
				// one is sifted down from the root.
				--m_Count;
				if (m_Count == 0)
				{
					return false;
				}

				// Recomputed before Heapify so the sift never reaches the slot just vacated.
				m_ParentCount = m_Count / 2;
				this.Swap(0, m_Count);
			}
			this.Heapify(0);
			return true;
		}

		public void Reset()
		{
			if (m_Disposed)
			{
				throw new InvalidOperationException();
			}

			if (m_EnumeratorArray != null)
			{
				foreach (var enumerator in m_EnumeratorArray)
				{
					enumerator.Reset();
				}
			}
			m_BeforeFirst = true;
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!m_Disposed)
			{
				if (disposing && m_EnumeratorArray != null)
				{
					foreach (var enumerator in m_EnumeratorArray)
					{
						enumerator.Dispose();
					}
				}
				m_Disposed = true;
			}
		}

		/// <summary>
		/// Only enumerators that yield a first element enter the heap; with all sources empty
		/// m_Count is 0 and MoveNext returns false.
		/// </summary>
		void InitHeap()
		{
			if (m_EnumeratorArray == null) // Kept when starting over after Reset
			{
				m_EnumeratorArray = m_EnumerableArray.Select(e => e.GetEnumerator()).ToArray();
			}
			// A fresh array each time, so a Reset can rebuild the heap from all sources, including
			// ones that were exhausted.
			m_EnumeratorHeap = m_EnumeratorArray.Where(enumerator => enumerator.MoveNext()).ToArray();
			m_Count = m_EnumeratorHeap.Length;
			m_ParentCount = m_Count / 2;

			// Bottom-up heap build: each parent from the last one down to the root is sifted,
			// which is O(k) for k sources.
			for (int iParent = m_ParentCount - 1; iParent >= 0; iParent--)
			{
				this.Heapify(iParent);
			}

			m_BeforeFirst = false;
		}

		// 0 if equal, -ve if i < j, +ve if i > j
		int Compare(int i, int j)
		{
			return m_Comparer.Compare(m_EnumeratorHeap[i].Current, m_EnumeratorHeap[j].Current);
		}

		void Swap(int i, int j)
		{
			var k = this.m_EnumeratorHeap[i];
			this.m_EnumeratorHeap[i] = this.m_EnumeratorHeap[j];
			this.m_EnumeratorHeap[j] = k;
		}

		void Heapify(int iParent)
		{
			while(iParent < m_ParentCount)
			{
				iParent = LocalHeapify(iParent);
			}
		}

		/// <summary>
		/// One sift-down step. Returns the child index swapped into, or int.MaxValue once the
		/// parent is in place, which ends the Heapify loop.
		/// </summary>
		int LocalHeapify(int iParent)
		{
			var iLeft = iParent * 2 + 1; // Left child
			var iRight = iLeft + 1;

			// Equal values leave the parent in place, so ties are not reordered.
			if (this.Compare(iParent, iLeft) <= 0) // Else proceed to sift-down
			{
				if (iLeft == this.m_Count - 1) // No right child either, stop
					return int.MaxValue;

				if (this.Compare(iParent, iRight) <= 0) // The parent is less or equal than both children, done
					return int.MaxValue;

				this.Swap(iParent, iRight);
				return iRight;
			}

			// The left child is smaller than its parent
			if (iLeft == this.m_Count - 1) // Swap and stop
			{
				this.Swap(iParent, iLeft);
				return iLeft; // Will finish the loop
			}

			if (this.Compare(iLeft, iRight) <= 0) // Swap with the left child
			{
				this.Swap(iParent, iLeft);
				return iLeft;
			}

			// Swap with the right child
			this.Swap(iParent, iRight);
			return iRight;
		}
	}
}
