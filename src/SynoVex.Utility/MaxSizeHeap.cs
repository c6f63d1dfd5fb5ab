namespace SynoVex.Utility
{
	using System;
	using System.Collections;
	using System.Collections.Generic;


	/// <summary>Implements a collection with limit on the number of elements</summary>
	/// <remarks>
	/// A MaxSizeHeap maintains a binary min-heap according to its comparer,
	/// with the caveat that not all the data is necessarily stored, but only the largest Capacity elements.
	/// The smallest stored element is at the root and is returned by Peek and Pop.
	///
	/// If the heap is full, new values are only admitted if they are larger than the current minimum,
	/// which is then pushed out of the heap.
	/// Supply a reversed comparer to keep the smallest elements instead.
	///
	/// Adding and popping are O(log N) in time, the memory use is O(N) with N the capacity.
	/// </remarks>
	public class MaxSizeHeap<T> : IEnumerable<T>
	{
		readonly T[] m_Heap;

		public MaxSizeHeap(int capacity) : this(capacity, null) {}
		public MaxSizeHeap(int capacity, IComparer<T> comparer)
		{
			// The array size is fixed here and is the upper bound for GrowCapacity.
			this.m_Heap = new T[capacity];
			this.Capacity = capacity;
			this.Count = 0;
			this.Comparer = comparer ?? Comparer<T>.Default;
		}

		public IComparer<T> Comparer { get; private set; }
		public int MaxCapacity { get { return this.m_Heap.Length; } }
		/// <summary>
		/// The current limit, which can be lowered and raised again up to MaxCapacity.
		/// </summary>
		public int Capacity { get; private set; }
		public int Count { get; private set; }
		public bool IsEmpty { get { return this.Count == 0; } }
		public bool IsFull { get { return this.Count == this.Capacity; } }

		public int ShrinkCapacity(int amount)
		{
			if (amount < 0)
			{
				return this.GrowCapacity(-amount);
			}
			if (amount > this.Capacity)
			{
				throw new ArgumentException("Cannot shrink to a negative capacity", "amount");
			}
			var newCapacity = this.Capacity - amount;

			// Shrinking drops the smallest elements first, so the largest newCapacity are kept.
			while (this.Count > newCapacity)
			{
				this.DoPop();
			}

			this.Capacity = newCapacity;
			return newCapacity;
		}

		public int GrowCapacity(int amount)
		{
			if (amount < 0)
			{
				return ShrinkCapacity(-amount);
			}
			var newCapacity = this.Capacity + amount;
			if (newCapacity > this.MaxCapacity)
			{
				throw new ArgumentException("Cannot grow larger than the initial capacity", "amount");
			}
			this.Capacity = newCapacity;
			return newCapacity;
		}

		public void Add(T value)
		{
			// Protect against overflow
			if (this.Count == this.Capacity)
			{
				// If new value is same or smaller than smallest one so far, don't store it, finish here
				if (this.Comparer.Compare(value, m_Heap[0]) <= 0)
				{
					return;
				}

				// The new value replaces the root; int.MaxValue tells HeapifyDown it has no origin
				// node in the heap.
				HeapifyDown(value, int.MaxValue);
				return;
			}

			var nodeIndex = this.Count++;
			// Start at the back of the heap and move the new value up
			// as long as it is not larger than its parent
			int parentIndex;
			while (nodeIndex > 0)
			{
				parentIndex = (nodeIndex - 1) >> 1;
				if (this.Comparer.Compare(value, m_Heap[parentIndex]) > 0)
					break;
				m_Heap[nodeIndex] = m_Heap[parentIndex];
				nodeIndex = parentIndex;
			}

			// Add the new node at its proper place
			m_Heap[nodeIndex] = value;

		}

		public T Peek
		{
			get
			{
				if (this.Count == 0)
				{
					throw new InvalidOperationException("Heap is empty");
				}

				return m_Heap[0];
			}
		}

		public T Pop()
		{
			if (this.Count == 0)
			{
				throw new InvalidOperationException("Heap is empty");
			}

			return this.DoPop();
		}

		T DoPop()
		{
			// Remove the head
			T n = m_Heap[0];

			// Which node will be moved to the head until resheaped?
			T w;
			// i is the old Count, the 1-based position of the last node.
			int i = Count--;

			if (this.Count == 0)
			{
				return n;
			}

			// Always remove the last node
			w = m_Heap[Count];

			// Sift it down from the root; i is the 1-based position it was taken from
			HeapifyDown(w, i);
				
			return n;

		}

		#region index stuff

		/// <summary>
		/// Floor of log2, the depth of a 1-based heap position; Log2(0) returns 0. Example: Log2(6)
		/// is 2.
		/// </summary>
		internal static int Log2(uint i)
		{
			int n = 0;
			if (i >= 0x10000)
				{ n += 16; i >>= 16; }
			if (i >= 0x100)
				{ n += 8; i >>= 8; }
			if (i >= 0x10)
				{ n += 4; i >>= 4; }
			if (i >= 0x4)
				{ n += 2; i >>= 2; }
			if (i >= 0x2)
				{ n += 1; i >>= 1; }
			return n;
		}

		#endregion

		void HeapifyDown(T value, int iValueNodePlus1)
		{
			// p follows the depth, so that the ancestors of the node the value was taken from
			// can be recognized; they are known not to be larger than the value.
			// int.MaxValue means the value was not taken from the heap.
			int p = iValueNodePlus1 == int.MaxValue ? 32 : MaxSizeHeap<T>.Log2((uint)iValueNodePlus1);
			int parent = 0;
			int currSize = Count / 2;
			while (parent < currSize)
			{
				var child = parent + parent + 1;
				var right = child + 1;

				p--;
				// Shifting the 1-based origin right by the remaining depth gives its ancestor at
				// this level, as a 0-based index. Example: origin 6 at the first step gives index
				// 2.
				int lastParent = (iValueNodePlus1 >> p) - 1;
				// The origin's ancestors need no comparison, since the value came from below them
				// and is not smaller.
				if (lastParent != child && this.Comparer.Compare(value, m_Heap[child]) <= 0)
				{
					if (child == Count - 1 || lastParent != right && this.Comparer.Compare(value, m_Heap[right]) <= 0)
						break;
					m_Heap[parent] = m_Heap[right];
					parent = right;
				}
				else if (child == Count - 1)
				{
					// Only a left child
					m_Heap[parent] = m_Heap[child];
					parent = child;
				}
				else if (this.Comparer.Compare(m_Heap[child], m_Heap[right]) <= 0)
				{
					m_Heap[parent] = m_Heap[child];
					parent = child;
				}
				else
				{
					m_Heap[parent] = m_Heap[right];
					parent = right;
				}
			}

			m_Heap[parent] = value;
		}

		/// <summary>
		/// Lazy: elements are removed only as the sequence is iterated, in ascending comparer
		/// order.
		/// </summary>
		public IEnumerable<T> PopAll()
		{
			while (Count > 0)
				yield return this.DoPop();
		}

		/// <summary>
		/// Yields heap array order, which is not sorted beyond the minimum coming first.
		/// </summary>
		public IEnumerator<T> GetEnumerator()
		{
			for (int i = 0; i < this.Count; i++)
			{
				yield return this.m_Heap[i];
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}
	}
}
