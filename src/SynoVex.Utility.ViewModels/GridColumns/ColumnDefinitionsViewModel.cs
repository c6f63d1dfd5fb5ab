/*
 * Holds the grid's column definitions as an observable list and re-raises each column's own
 * property changes as property changes of the list, named "Item." plus the column's property. The
 * insert, set, remove and clear overrides subscribe a column as it enters and unsubscribe it as it
 * leaves, so removed columns stop reporting. FrozenColumnCount is a further notified property.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace SynoVex.Utility.ViewModels.GridColumns
{
    public class ColumnDefinitionsViewModel : ObservableCollection<ColumnDefinition>, INotifyPropertyChanged
    {
        /// <summary>
        /// Built once and reused for every FrozenColumnCount notification.
        /// </summary>
        private static readonly PropertyChangedEventArgs m_FrozenColumnCountChanged = new PropertyChangedEventArgs("FrozenColumnCount");

        public object Owner;
        public bool IsChanging;


        private int m_FrozenColumnCount;
        public int FrozenColumnCount
        {
            get
            {
                return m_FrozenColumnCount;
            }
            set
            {
                if (value != m_FrozenColumnCount)
                {
                    m_FrozenColumnCount = value;
                    OnPropertyChanged(m_FrozenColumnCountChanged);
                }
            }
        }

        /// <summary>
        /// Adds one column at a time, so each raises its own CollectionChanged and is subscribed
        /// through InsertItem.
        /// </summary>
        public void AddRange(IEnumerable<ColumnDefinition> enumerable)
        {
            foreach (ColumnDefinition cd in enumerable)
                this.Add(cd);
        }
        public void AddRange(ColumnDefinition c1, ColumnDefinition c2, params ColumnDefinition[] enumerable)
        {
            this.Add(c1);
            this.Add(c2);
            foreach (ColumnDefinition cd in enumerable)
                this.Add(cd);
        }

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Example: a column's IsVisible change is re-raised here as "Item.IsVisible".
            OnPropertyChanged(new PropertyChangedEventArgs("Item." + e.PropertyName));
        }

        protected override void ClearItems()
        {
            // Handlers are removed before the base call empties the list, because afterwards the
            // columns can no longer be reached.
            foreach (ColumnDefinition cd in this)
                cd.PropertyChanged -= Item_PropertyChanged;
            base.ClearItems();
        }
        protected override void InsertItem(int index, ColumnDefinition item)
        {
            item.PropertyChanged += Item_PropertyChanged;
            base.InsertItem(index, item);
        }
        protected override void RemoveItem(int index)
        {
            this[index].PropertyChanged -= Item_PropertyChanged;
            base.RemoveItem(index);
        }
        protected override void SetItem(int index, ColumnDefinition item)
        {
            // The old column is detached before the new one is attached; if the same column is set
            // again, the -= then += leaves it with a single subscription.
            this[index].PropertyChanged -= Item_PropertyChanged;
            item.PropertyChanged += Item_PropertyChanged;
            base.SetItem(index, item);
        }
    }
}
