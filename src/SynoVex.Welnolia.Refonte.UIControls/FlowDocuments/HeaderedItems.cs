/*
 * Builds table rows for a collection: one optional header row, then one row per item with one cell
 * per column descriptor, filled by each descriptor's PresentHeader and PresentCell. The whole
 * group is rebuilt from scratch when ItemsSource gets a new value or when ColumnDescriptors
 * changes. For example, two columns with a Header on one of them, plus three items, give four rows
 * of two cells each.
 */
using System.Collections;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace SynoVex.Welnolia.Refonte.UIControls.FlowDocuments
{
    /// <summary>
    /// Contient le rendu d'items source, exprimé dans les conteneurs de RCDescriptor
    /// </summary>

    public class HeaderedItems : TableRowGroup
    {

        #region ItemsSource Property

        private static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(HeaderedItems),
            new PropertyMetadata(OnItemsSourceChanged));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        #endregion

        #region ColumnDescriptors Property

        private readonly ObservableCollection<BindableRCDescriptor> m_ColumnDescriptors;
        public ObservableCollection<BindableRCDescriptor> ColumnDescriptors
        {
            get { return m_ColumnDescriptors; }
        }
        #endregion

        public HeaderedItems()
        {
            m_ColumnDescriptors = new ObservableCollection<BindableRCDescriptor>();
            // Any change to the column collection reruns the full build against the current
            // ItemsSource, so adding three columns one at a time rebuilds the table three times.
            m_ColumnDescriptors.CollectionChanged += new NotifyCollectionChangedEventHandler(ColumnTemplates_CollectionChanged);
            Helpers.FixupDataContext(this);
        }

        // Quand la collection de colonnes change, on propage dans OnItemsSourceChanged, et ça regénère le tableau
        private void ColumnTemplates_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnItemsSourceChanged(ItemsSource);
        }


        private void OnItemsSourceChanged(IEnumerable newValue)
        {
            // Rows are cleared first, so a null source or an empty column list leaves the group
            // empty instead of showing stale rows.
            Rows.Clear();

            if ((newValue == null) || (m_ColumnDescriptors.Count == 0))
                return;

            // S'il y a un header d'au moins une colonne, on a un header à tracer
            bool mustcreateheader = false;

            foreach (BindableRCDescriptor descriptor in m_ColumnDescriptors)
            {
                if (descriptor.IsHeaderDefined)
                {
                    mustcreateheader = true;
                    break;
                }
            }

            // The header row is built inside this loop, and only before the first item, so an
            // empty source yields no header row at all.
            foreach (var item in newValue)
            {
                if (mustcreateheader)
                {
                    TableRow headerRow = new TableRow();

                    foreach (BindableRCDescriptor descriptor in m_ColumnDescriptors)
                    {
                        // PresentHeader adds one cell per descriptor even when that descriptor has
                        // no header, so header cells line up with the data cells. Every header
                        // cell receives the group's DataContext, not an item.
                        descriptor.PresentHeader(headerRow, DataContext);
                    }

                    Rows.Add(headerRow);
                    mustcreateheader = false;
                }

                // remplir les cellules
                TableRow row = new TableRow();

                foreach (BindableRCDescriptor descriptor in m_ColumnDescriptors)
                {
                    TableCell cell = new TableCell();
                    descriptor.PresentCell(cell, item);
                    row.Cells.Add(cell);
                }

                Rows.Add(row);
            }
        }
        private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HeaderedItems target = (HeaderedItems)d;
            // Delegates to the instance method. Only a new ItemsSource value triggers it; changes
            // inside the same collection object do not.
            target.OnItemsSourceChanged((IEnumerable)e.NewValue);
            
        }
    }
}
