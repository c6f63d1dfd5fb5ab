using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Adapters
{
	/// <summary>
	/// The BindingListAdapter class wraps an IList. It implements all of the following interfaces:
	/// * IList
	/// * IList<T>
	/// * INotifyCollectionChanged
	/// * INotifyPropertyChanged
	/// * IEditableObject
	/// 
	/// It converts every object going into the list (when calling Add, Insert, IList<T>[index] = x and others) into an adapter
	/// using the supplied Creator delegate.
	/// As such, the adapters can be bound to any Items-based control (like ComboBox, ListBox, ListView, TreeView...)
	/// and support the WPF binding infrastructure features.
	/// </summary>
	/// <typeparam name="T">The type of the object to wrap</typeparam>
	/// <typeparam name="TAdapter">The type of the adapter created for each instance</typeparam>
	public class BindingListAdapter<T, TAdapter> : IList, INotifyCollectionChanged, INotifyPropertyChanged, IEditableObject, IList<TAdapter>
		where TAdapter : BindingAdapter<T>
	{
		#region definitions

		/// <summary>
		/// The delegate provided to the Adapter at creation time, in order to create an adapter wrapping an instance
		/// </summary>
		/// <param name="t"></param>
		/// <returns></returns>
		public delegate TAdapter BindingAdapterCreator(T t);

		#endregion definitions

		#region static

		private static readonly PropertyChangedEventArgs m_CountPropertyEventArgs = new PropertyChangedEventArgs("Count");
		private static readonly PropertyChangedEventArgs m_ItemPropertyEventArgs = new PropertyChangedEventArgs("Item[]");

		#endregion static

		#region private classes

		private class ShadowCopy
		{
			public readonly T[] Instance;
			public readonly TAdapter[] InstanceAdapters;

			public ShadowCopy(List<T> instance, List<TAdapter> instanceAdapters)
			{
				Instance = instance.ToArray();
				InstanceAdapters = instanceAdapters.ToArray();
			}
		}

		#endregion private classes

		#region private fields

		private readonly BindingListAdapter<T, TAdapter>.BindingAdapterCreator m_Creator;
		private ShadowCopy m_ShadowCopy;

		#endregion private fields

		#region public fields

		/// <summary>
		/// The instance being wrapped
		/// </summary>
		public readonly List<T> Instance;
		private readonly List<TAdapter> InstanceAdapters;

		#endregion public fields

		#region construction / destruction

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="instance">The instance to wrap</param>
		/// <param name="creator">The adapter creator</param>
		public BindingListAdapter(List<T> instance, BindingAdapterCreator creator)
		{
			Instance = instance;
			m_Creator = creator;
			// Instance and InstanceAdapters are parallel lists. Every mutator must update both at
			// the same index, or the adapter at i no longer wraps item i.
			InstanceAdapters = Instance.ConvertAll(item => creator(item));
		}

		#endregion construction / destruction

		#region internal members

		private TAdapter CreateItem(object t)
		{
			return m_Creator((T)t);
		}

		protected void NotifyPropertyChanged(PropertyChangedEventArgs e)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, e);
			}
		}

		/// <summary>
		/// Count is left unchanged by Move and Replace, so it is raised only for the other actions.
		/// "Item[]" is always raised so that indexer bindings refresh.
		/// </summary>
		private void NotifyCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			if (CollectionChanged != null)
			{
				CollectionChanged(this, e);
			}
			if (e.Action != NotifyCollectionChangedAction.Move && e.Action != NotifyCollectionChangedAction.Replace)
			{
				NotifyPropertyChanged(m_CountPropertyEventArgs);
			}
			NotifyPropertyChanged(m_ItemPropertyEventArgs);
		}

		private static void ThrowInvalidType(object value)
		{
			throw new ArgumentException(
				String.Format("Parameter needs to be {0} or {1} but is {2}",
					typeof(T),
					typeof(TAdapter),
					value.GetType()
				),
				"value"
			);
		}

		/// <summary>
		/// Accepts either a raw T or an adapter and returns the raw T stored in Instance. Any other
		/// type throws ArgumentException. The return after the throw is never reached, but the
		/// compiler requires it.
		/// </summary>
		private static T Unwrap(object value)
		{
			if (value is T)
			{
				return (T)value;
			}
			if (value is TAdapter)
			{
				return ((TAdapter)value).Instance;
			}
			ThrowInvalidType(value);
			return default(T);
		}

		private TAdapter Wrap(object value)
		{
			if (value is TAdapter)
			{
				return (TAdapter)value;
			}
			if (value is T)
			{
				return CreateItem(value);
			}
			ThrowInvalidType(value);
			return default(TAdapter);
		}

		/// <summary>
		/// Only the new ends are flagged. After removing the last of three items, the new last item
		/// (index 1) gets IsLastInList set to true. The removed adapter keeps whatever flags it
		/// had.
		/// </summary>
		private void Remove(int index, object value)
		{
			Instance.RemoveAt(index);
			InstanceAdapters.RemoveAt(index);
			NotifyCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, value, index));
			if (Count > 0)
			{
				InstanceAdapters[0].IsFirstInList = true;
				InstanceAdapters[Count - 1].IsLastInList = true;
			}
		}

		#endregion internal members

		#region implementation of IList

		/// <summary>
		/// Adds an item to the collection
		/// </summary>
		/// <param name="value">The item to add, either a T or a TAdapter.
		/// It the value is a T, the collection will wrap it with an adapter
		/// If it's a TAdapter, the collection will add it as it is</param>
		/// <returns></returns>
		public int Add(object value)
		{
			int index = Instance.Count;
			Instance.Add(Unwrap(value));
			TAdapter adapter = Wrap(value);
			InstanceAdapters.Add(adapter);
			NotifyCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, adapter, index));

			// The previous tail loses its last-in-list flag. In an empty list, index 0 makes the
			// new item both first and last.
			if (index > 0)
			{
				InstanceAdapters[index - 1].IsLastInList = false;
			}

			adapter.IsLastInList = true;
			adapter.IsFirstInList = index == 0;

			return index;
		}

		/// <summary>
		/// Clear the collection
		/// </summary>
		public void Clear()
		{
			Instance.Clear();
			InstanceAdapters.Clear();
			NotifyCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}

		/// <summary>
		/// Checks whether value (which has to be either a T or a TAdapter) exists in the collection
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public bool Contains(object value)
		{
			if (value is TAdapter)
			{
				return InstanceAdapters.Contains((TAdapter)value);
			}
			return Instance.Contains(Unwrap(value));
		}


		/// <summary>
		/// Returns the index of an adapter containing value (which has to be either a T or a TAdapter)
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public int IndexOf(object value)
		{
			if (value is TAdapter)
			{
				return InstanceAdapters.IndexOf((TAdapter)value);
			}
			return Instance.IndexOf(Unwrap(value));
		}

		/// <summary>
		/// Inserts an item into the collection at the specified position
		/// </summary>
		/// <param name="index">The position where to insert</param>
		/// <param name="value">The item to add, either a T or a TAdapter.
		/// It the value is a T, the collection will wrap it with an adapter
		/// If it's a TAdapter, the collection will add it as it is</param>
		/// <returns></returns>
		public void Insert(int index, object value)
		{
			Instance.Insert(index, Unwrap(value));
			TAdapter insertedItem = Wrap(value);
			InstanceAdapters.Insert(index, insertedItem);
			NotifyCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, insertedItem, index));

			if (Count > 1)
			{
				if (index == 0)
				{
					InstanceAdapters[index + 1].IsFirstInList = false;
				}
				if (index == Count - 1)
				{
					InstanceAdapters[index - 1].IsLastInList = false;
				}
			}

			insertedItem.IsFirstInList = index == 0;
			insertedItem.IsLastInList = index == Count - 1;
		}

		/// <summary>
		/// Fixed size is always false for this collection
		/// </summary>
		public bool IsFixedSize { get { return false; } }

		/// <summary>
		/// Read-only is always false for this collection
		/// </summary>
		public bool IsReadOnly { get { return false; } }

		/// <summary>
		/// Removes the item contained in value (which has to be either a T or a TAdapter) from the container
		/// </summary>
		/// <param name="value">The value to remove</param>
		public void Remove(object value)
		{
			int index = IndexOf(value);
			if (index >= 0)
			{
				Remove(index, InstanceAdapters[index]);
			}
		}

		/// <summary>
		/// Removes the item stored at the subscript 'index'
		/// </summary>
		/// <param name="index"></param>
		public void RemoveAt(int index)
		{
			Remove(index, this[index]);
		}

		/// <summary>
		/// Sets or gets an (adapter to an) item at the specified position
		/// </summary>
		/// <param name="index">The position where to set / get the item</param>
		/// <returns>The item at 'index', as a TAdapter. To get the underlying instance, just test for TAdapter.Instance</returns>
		object IList.this[int index]
		{
			get { return InstanceAdapters[index]; }
			// Only the new item's flags are set here. The neighbours already hold the correct
			// flags, because the position itself is unchanged.
			set
			{
				TAdapter oldItem = InstanceAdapters[index];
				TAdapter insertedItem;
				if (value is TAdapter)
				{
					insertedItem = (TAdapter)value;
					Instance[index] = insertedItem.Instance;
					InstanceAdapters[index] = insertedItem;
				}
				else
				{
					// A value that is neither T nor TAdapter fails here in the creator's cast,
					// with InvalidCastException rather than the ArgumentException used by Add and
					// Insert.
					insertedItem = CreateItem(value);
					Instance[index] = (T)value;
					InstanceAdapters[index] = insertedItem;
				}
				NotifyCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, insertedItem, oldItem, index));
				insertedItem.IsFirstInList = index == 0;
				insertedItem.IsLastInList = index == Count - 1;
			}
		}

		#endregion implementation of IList

		#region implementation of ICollection

		/// <summary>
		/// The checks mirror ICollection.CopyTo. With index 2 and Count 3, the array needs an upper
		/// bound of at least 4.
		/// </summary>
		public void CopyTo(Array array, int index)
		{
			if (array == null)
			{
				throw new ArgumentNullException("array");
			}
			if (array.Rank != 1)
			{
				throw new ArgumentException("Array rank must be 1");
			}
			if (index < array.GetLowerBound(0))
			{
				throw new ArgumentOutOfRangeException("index");
			}
			if (index > array.GetUpperBound(0))
			{
				throw new ArgumentException("arrayIndex is greater or equal than the array upper bound");
			}
			if (index + Count - 1 > array.GetUpperBound(0))
			{
				throw new ArgumentException("Number of elements in list is greater than available space");
			}
			// Typed arrays take a fast path. A T[] receives the raw instances rather than the
			// adapters.
			if (array is TAdapter[])
			{
				InstanceAdapters.CopyTo((TAdapter[])array, index);
				return;
			}
			if (array is T[])
			{
				Instance.CopyTo((T[])array, index);
				return;
			}

			// For other element types, such as object[], the adapters are copied one by one, and
			// any storage failure is rethrown as InvalidCastException.
			try
			{
				foreach (TAdapter adapter in this)
				{
					array.SetValue(adapter, index++);
				}
			}
			catch (Exception x)
			{
				throw new InvalidCastException("Type of BindingListAdapter cannot be converted to the type of the destination array", x);
			}
		}

		public int Count { get { return Instance.Count; } }
		public bool IsSynchronized { get { return false; } }
		public object SyncRoot { get { return this; } }

		#endregion implementation of ICollection

		#region implementation of IEnumerable

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return InstanceAdapters.GetEnumerator();
		}

		#endregion implementation of IEnumerable

		#region implementation of INotifyCollectionChanged

		public event NotifyCollectionChangedEventHandler CollectionChanged;

		#endregion implementation of INotifyCollectionChanged

		#region implementation of INotifyPropertyChanged

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion implementation of INotifyPropertyChanged

		#region implementation of IEditableObject

		/// <summary>
		/// Creates a shadow copy of the entire collection, in case the CancelEdit() method is called
		/// and the state of the collection needs to be returned to what it was at the start of the edit
		/// </summary>
		public void BeginEdit()
		{
			// A nested BeginEdit keeps the first snapshot.
			if (m_ShadowCopy == null)
			{
				m_ShadowCopy = new ShadowCopy(Instance, InstanceAdapters);
			}
		}

		/// <summary>
		/// Reverts the state of the collection to what it was at the start of the edit
		/// </summary>
		public void CancelEdit()
		{
			if (m_ShadowCopy != null)
			{
				// restaure the instance
				Instance.Clear();
				Instance.AddRange(m_ShadowCopy.Instance);

				// restaure the adapters
				InstanceAdapters.Clear();
				InstanceAdapters.AddRange(m_ShadowCopy.InstanceAdapters);

				m_ShadowCopy = null;
				// A single Reset is raised after the restore. The first and last flags are then
				// recomputed.
				NotifyCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
				for (int i = 0; i < InstanceAdapters.Count; i++)
				{
					InstanceAdapters[i].IsFirstInList = i == 0;
					InstanceAdapters[i].IsLastInList = i == InstanceAdapters.Count - 1;
				}
			}
		}

		/// <summary>
		/// Keeps all the changes, flusing the shadow copy
		/// </summary>
		public void EndEdit()
		{
			m_ShadowCopy = null;
		}

		#endregion implementation of IEditableObject

		#region implementation of IList<TAdapter> (typesafe)

		/// <summary>
		/// Returns the index of an adapter inside the collection
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public int IndexOf(TAdapter item)
		{
			return InstanceAdapters.IndexOf(item);
		}

		/// <summary>
		/// Insert an item inside the collection
		/// </summary>
		/// <param name="index"></param>
		/// <param name="item"></param>
		public void Insert(int index, TAdapter item)
		{
			// This overload updates InstanceAdapters before Instance, the reverse of the IList
			// overload. The end result is the same, because Unwrap of a TAdapter cannot throw.
			InstanceAdapters.Insert(index, item);
			Instance.Insert(index, Unwrap(item));
			NotifyCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));

			if (Count > 1)
			{
				if (index == 0)
				{
					InstanceAdapters[index + 1].IsFirstInList = false;
				}
				if (index == Count - 1)
				{
					InstanceAdapters[index - 1].IsLastInList = false;
				}
			}

			item.IsFirstInList = index == 0;
			item.IsLastInList = index == Count - 1;
		}

		/// <summary>
		/// Sets or gets an adapter at a specified position
		/// </summary>
		/// <param name="index"></param>
		/// <returns>The adapter at 'index'</returns>
		public TAdapter this[int index]
		{
			get { return InstanceAdapters[index]; }
			set
			{
				object oldItem = InstanceAdapters[index];
				// A null value throws here, before either list is touched.
				Instance[index] = value.Instance;
				InstanceAdapters[index] = value;
				NotifyCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, value, oldItem, index));
				value.IsFirstInList = index == 0;
				value.IsLastInList = index == Count - 1;
			}
		}

		/// <summary>
		/// Adds 'item' (an TAdapter) to the collection
		/// </summary>
		/// <param name="item"></param>
		public void Add(TAdapter item)
		{
			int index = Instance.Count;
			Instance.Add(Unwrap(item));
			InstanceAdapters.Add(item);
			NotifyCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));

			if (index > 0)
			{
				InstanceAdapters[index - 1].IsLastInList = false;
			}

			item.IsLastInList = true;
			item.IsFirstInList = index == 0;
		}

		/// <summary>
		/// Returns true if 'item' (an TAdapter) exists in the collection
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public bool Contains(TAdapter item)
		{
			return InstanceAdapters.Contains(item);
		}

		/// <summary>
		/// Copies the TAdapters from the collection to an array of TAdapters
		/// </summary>
		/// <param name="array"></param>
		/// <param name="arrayIndex"></param>
		public void CopyTo(TAdapter[] array, int arrayIndex)
		{
			InstanceAdapters.CopyTo(array, arrayIndex);
		}

		/// <summary>
		/// Removes 'item' (an TAdapter) from the collection
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public bool Remove(TAdapter item)
		{
			int index = InstanceAdapters.IndexOf(item);
			if (index >= 0)
			{
				Remove(index, item);
			}
			return index >= 0;
		}

		public IEnumerator<TAdapter> GetEnumerator()
		{
			return InstanceAdapters.GetEnumerator();
		}

		#endregion implementation of IList<TAdapter> (typesafe)
	}
}
