/*
 * Re-raises a PropertyChanged from any contained item as a Replace CollectionChanged event at that
 * item's index, so collection listeners see item edits. The collection listens to its own
 * CollectionChanged to hook added items and unhook removed ones. ClearItems unhooks every item
 * first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.UIControls.ResultList 
{
    public sealed class ObservableCollectionAndProperties<T> : ObservableCollection<T> where T : INotifyPropertyChanged
    {
        public ObservableCollectionAndProperties()
        {
            this.CollectionChanged += FullObservableCollectionCollectionChanged;
        }

        public ObservableCollectionAndProperties(IEnumerable<T> pItems)
            : this()
        {
            foreach (var item in pItems)
            {
                this.Add(item);
            }
        }

        /// <summary>
        /// For Move, and for the Replace raised below, the same item is in both lists, so adding
        /// and removing the handler cancel out.
        /// </summary>
        void FullObservableCollectionCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (var item in e.NewItems)
                {
                    ((INotifyPropertyChanged)item).PropertyChanged += ItemPropertyChanged;
                }
            }
            if (e.OldItems != null)
            {
                foreach (var item in e.OldItems)
                {
                    ((INotifyPropertyChanged)item).PropertyChanged -= ItemPropertyChanged;
                }
            }
        }

        /// <summary>
        /// A Reset event carries no OldItems, so the handlers are removed here before the base
        /// clear.
        /// </summary>
        protected override void ClearItems()
        {
            foreach (var item in this)
            {
                item.PropertyChanged -= ItemPropertyChanged;
            }
            base.ClearItems();
        }

        void ItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // An item added twice is subscribed twice, so it raises two events, both at its first
            // index.
            var propertyChanged = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, sender, sender, this.IndexOf((T)sender));
            this.OnCollectionChanged(propertyChanged);
        }
    }
}
