using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Data;

namespace SynoVex.Utility
{
    /// <summary>
    /// A read-only list of items loaded block by block when first read; only the
    /// numCacheBlocks blocks used last stay in memory.
    /// </summary>
    public abstract class VirtualListBase<T> : IReadOnlyList<VirtualListItem<T>>, INotifyCollectionChanged, INotifyPropertyChanged
    {
        private readonly int m_NumCacheBlocks;
        // Most recently used first.
        private readonly List<Block> m_Blocks = new List<Block>();
        private int m_Count = -1;

        protected VirtualListBase(int numCacheBlocks, int cacheBlockLength)
        {
            m_NumCacheBlocks = Math.Max(1, numCacheBlocks);
            NumItemsPerCacheBlock = cacheBlockLength;
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;
        public event PropertyChangedEventHandler PropertyChanged;

        public int NumItemsPerCacheBlock { get; private set; }

        /// <summary>
        /// Fills data with the items from startIndex on and returns the total number of items.
        /// </summary>
        protected abstract int InternalLoad(T[] data, int startIndex);

        /// <summary>
        /// The total number of items: by default the total given by loading the first block.
        /// </summary>
        protected virtual int GetCount()
        {
            return GetBlock(0).Total;
        }

        public int Count
        {
            get
            {
                if (m_Count < 0)
                {
                    m_Count = GetCount();
                }
                return m_Count;
            }
        }

        public VirtualListItem<T> this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                {
                    throw new ArgumentOutOfRangeException("index");
                }
                var block = GetBlock(index - index % NumItemsPerCacheBlock);
                return block.Items[index - block.Start];
            }
        }

        /// <summary>
        /// The sort descriptions of the list's default view, which the views pass to the load.
        /// </summary>
        public SortDescriptionCollection SortDescriptions
        {
            get { return CollectionViewSource.GetDefaultView(this).SortDescriptions; }
        }

        /// <summary>
        /// Drops the cached items (and the count when clearCount), so they are loaded again when
        /// read; notify tells bound views to read them again.
        /// </summary>
        public void ClearCache(bool clearCount = true, bool notify = true)
        {
            m_Blocks.Clear();
            if (clearCount)
            {
                m_Count = -1;
            }
            if (notify)
            {
                OnPropertyChanged("Count");
                OnPropertyChanged("Item[]");
                if (CollectionChanged != null)
                {
                    CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                }
            }
        }

        /// <summary>
        /// The source changed: everything, count included, is read again.
        /// </summary>
        public void Reset()
        {
            ClearCache(true, true);
        }

        public IEnumerator<VirtualListItem<T>> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return this[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private Block GetBlock(int start)
        {
            Block block;
            int i = m_Blocks.FindIndex(b => b.Start == start);
            if (i >= 0)
            {
                block = m_Blocks[i];
                m_Blocks.RemoveAt(i);
            }
            else
            {
                var data = new T[NumItemsPerCacheBlock];
                int total = InternalLoad(data, start);
                block = new Block(start, data, total);
                if (m_Blocks.Count >= m_NumCacheBlocks)
                {
                    m_Blocks.RemoveAt(m_Blocks.Count - 1);
                }
            }
            m_Blocks.Insert(0, block);
            return block;
        }

        private sealed class Block
        {
            public readonly int Start;
            public readonly int Total;
            public readonly VirtualListItem<T>[] Items;

            public Block(int start, T[] data, int total)
            {
                Start = start;
                Total = total;
                Items = new VirtualListItem<T>[data.Length];
                for (int i = 0; i < data.Length; i++)
                {
                    Items[i] = new VirtualListItem<T>(start + i, data[i]);
                }
            }
        }
    }

    /// <summary>
    /// One item of a virtual list. Bindings see the properties of Data through this item, and
    /// its property changes.
    /// </summary>
    public sealed class VirtualListItem<T> : ICustomTypeDescriptor, INotifyPropertyChanged
    {
        public VirtualListItem(int index, T data)
        {
            Index = index;
            Data = data;
            var notifier = data as INotifyPropertyChanged;
            if (notifier != null)
            {
                notifier.PropertyChanged += (s, e) => { if (PropertyChanged != null) PropertyChanged(this, e); };
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public int Index { get; private set; }

        public T Data { get; private set; }

        AttributeCollection ICustomTypeDescriptor.GetAttributes() { return TypeDescriptor.GetAttributes(Data); }
        string ICustomTypeDescriptor.GetClassName() { return TypeDescriptor.GetClassName(Data); }
        string ICustomTypeDescriptor.GetComponentName() { return TypeDescriptor.GetComponentName(Data); }
        TypeConverter ICustomTypeDescriptor.GetConverter() { return TypeDescriptor.GetConverter(Data); }
        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(Data); }
        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() { return TypeDescriptor.GetDefaultProperty(Data); }
        object ICustomTypeDescriptor.GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(Data, editorBaseType); }
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents() { return TypeDescriptor.GetEvents(Data); }
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(Data, attributes); }
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties() { return ((ICustomTypeDescriptor)this).GetProperties(null); }
        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) { return pd != null && pd.ComponentType == GetType() ? this : Data; }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
        {
            // Data's properties, then this item's own (Index, Data).
            var properties = new List<PropertyDescriptor>();
            foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(Data, attributes)) properties.Add(pd);
            foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(this, attributes, true)) properties.Add(pd);
            return new PropertyDescriptorCollection(properties.ToArray());
        }
    }
}
