/*
 * Keeps a WPF DataGrid's columns matched to a ColumnDefinitionsViewModel attached through the
 * ColumnDefinitions property. Setting the property releases the old view model, clears the grid's
 * columns and builds them from the new one. After that, list or property changes on the view model
 * run Synchronize, which inserts, moves, shows, hides and removes columns to match. Each column
 * carries its ColumnDefinition in the ResourceKey attached property, and every match between
 * columns and definitions goes through it. When the user drags a column, the definitions are
 * reordered to the new display order. A second attached property scrolls newly selected rows into
 * view.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using SynoVex.Utility.ViewModels.GridColumns;
using ColumnDefinition = SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition;

namespace SynoVex.Welnolia.Refonte.UIControls
{
    public static class DataGridBehavior
    {
        public static readonly DependencyProperty ColumnDefinitionsProperty =
            DependencyProperty.RegisterAttached("ColumnDefinitions", typeof(ColumnDefinitionsViewModel), typeof(DataGridBehavior),
            new FrameworkPropertyMetadata(OnColumnDefinitionsChanged));
        /// <summary>
        /// Holds, on each generated column, the definition it was built from. A column added to the
        /// grid without it matches no non-null definition, so Synchronize removes it.
        /// </summary>
        public static readonly DependencyProperty ResourceKeyProperty =
            DependencyProperty.RegisterAttached("ResourceKey", typeof(ColumnDefinition), typeof(DataGridColumn), new PropertyMetadata(null));
        public static void SetColumnDefinitions(DependencyObject target, ColumnDefinitionsViewModel value)
        {
            target.SetValue(ColumnDefinitionsProperty, value);
        }
        public static ColumnDefinitionsViewModel GetColumnDefinitions(DependencyObject target)
        {
            return (ColumnDefinitionsViewModel)target.GetValue(ColumnDefinitionsProperty);
        }
        static ColumnDefinition GetResourceKey(DependencyObject target)
        {
            return (ColumnDefinition)target.GetValue(ResourceKeyProperty);
        }
        static void SetResourceKey(DependencyObject target, ColumnDefinition value)
        {
            target.SetValue(ResourceKeyProperty, value);
        }
        static void OnColumnDefinitionsChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            DataGrid dataGrid = target as DataGrid;
            if (dataGrid == null) return;

            // Removing each handler before adding it leaves exactly one subscription when the
            // property is set again on the same grid.
            dataGrid.ColumnDisplayIndexChanged -= DataGrid_ColumnDisplayIndexChanged;
            dataGrid.ColumnDisplayIndexChanged += DataGrid_ColumnDisplayIndexChanged;
            dataGrid.Unloaded -= DataGrid_Unloaded;
            dataGrid.Unloaded += DataGrid_Unloaded;

            // The old view model loses its owner and handlers, so its later changes no longer
            // reach this grid.
            if (e.OldValue != null)
            {
                ColumnDefinitionsViewModel columnDefinitions = (ColumnDefinitionsViewModel)e.OldValue;
                columnDefinitions.Owner = null;
                DisconnectHandlers(columnDefinitions);
            }

            // Columns are cleared even when the new value is null, so clearing the property leaves
            // an empty grid. A new value rebuilds every column from its definitions.
            dataGrid.Columns.Clear();
            if (e.NewValue != null)
            {
                ColumnDefinitionsViewModel columnDefinitions = (ColumnDefinitionsViewModel)e.NewValue;
                columnDefinitions.Owner = dataGrid;
                ConnectHandlers(columnDefinitions);
                Synchronize(dataGrid, dataGrid.Columns, columnDefinitions);
            }
        }
        /// <summary>
        /// On unload, the view model stops driving the grid and both grid handlers are removed. The
        /// attached value itself stays set.
        /// </summary>
        static void DataGrid_Unloaded(object sender, RoutedEventArgs e)
        {
            DataGrid dataGrid = sender as DataGrid;
            if (dataGrid == null) return;

            ColumnDefinitionsViewModel columnDefinitions = GetColumnDefinitions(dataGrid);
            if (columnDefinitions != null)
            {
                columnDefinitions.Owner = null;
                DisconnectHandlers(columnDefinitions);
            }

            dataGrid.Unloaded -= DataGrid_Unloaded;
            dataGrid.ColumnDisplayIndexChanged -= DataGrid_ColumnDisplayIndexChanged;
        }
        /// <summary>
        /// Builds the column for one definition. With no ResourceKey, it makes a template column
        /// whose cell is a ContentControl bound to BindingPath. Otherwise it takes the column from
        /// resources searched from this element upward.
        /// </summary>
        static DataGridColumn GetDatagridColumnResource(FrameworkElement frameworkElement, ColumnDefinition columnDefinition)
        {
            DataGridColumn column;
            if (columnDefinition.ResourceKey == null)
            {
                // cellタグ作成
                var content = new FrameworkElementFactory(typeof(ContentControl));
                content.SetBinding(ContentControl.ContentProperty, new Binding(columnDefinition.BindingPath));
                // column作成
                var templateColumn = new DataGridTemplateColumn()
                {
                    CellTemplate = new DataTemplate()
                    {
                        VisualTree = content
                    }
                };

                // A Header that is a binding is bound onto the column header, so the header text
                // can change later; any other value is set once.
                if (columnDefinition.Header is BindingBase)
                {
                    BindingOperations.SetBinding(templateColumn, DataGridColumn.HeaderProperty, (BindingBase)columnDefinition.Header);
                }
                else
                {
                    templateColumn.Header = columnDefinition.Header;
                }

                column = templateColumn;
            }
            else
            {
                column = (DataGridColumn)frameworkElement.FindResource(columnDefinition.ResourceKey);
                if (column == null)
                {
                    throw new Exception(string.Format("resource for DataGridColumn {0} not found", columnDefinition.ResourceKey));
                }
            }
            // Tagging the column with its definition lets Synchronize and the display-index
            // handler find it again. The starting visibility comes from IsVisible.
            SetResourceKey(column, columnDefinition);
            column.Visibility = columnDefinition.IsVisible ? Visibility.Visible : Visibility.Collapsed;

            return column;
        }
        static void DisconnectHandlers(ColumnDefinitionsViewModel columnDefinitions)
        {
            ((INotifyPropertyChanged)columnDefinitions).PropertyChanged -= ColumnDefinitions_PropertyChanged;
            columnDefinitions.CollectionChanged -= ColumnDefinitions_CollectionChanged;
        }
        static void ConnectHandlers(ColumnDefinitionsViewModel columnDefinitions)
        {
            ((INotifyPropertyChanged)columnDefinitions).PropertyChanged += ColumnDefinitions_PropertyChanged;
            columnDefinitions.CollectionChanged += ColumnDefinitions_CollectionChanged;
        }
        /// <summary>
        /// Any change to the definitions list triggers a full Synchronize against the grid stored
        /// as Owner.
        /// </summary>
        static void ColumnDefinitions_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ColumnDefinitionsViewModel columnDefinitions = (ColumnDefinitionsViewModel)sender;
            DataGrid dataGrid = (DataGrid)columnDefinitions.Owner;
            Synchronize(dataGrid, dataGrid.Columns, columnDefinitions);
        }
        static void ColumnDefinitions_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ColumnDefinitionsViewModel columnDefinitions = (ColumnDefinitionsViewModel)sender;
            // Property notifications resync the grid, except while IsChanging is true, when they
            // are ignored.
            if (columnDefinitions.IsChanging)
                return;
            DataGrid dataGrid = (DataGrid)columnDefinitions.Owner;
            Synchronize(dataGrid, dataGrid.Columns, columnDefinitions);
        }
        /// <summary>
        /// Copies the user's column drag back into the view model by swapping definitions until
        /// their order matches each column's DisplayIndex.
        /// </summary>
        static void DataGrid_ColumnDisplayIndexChanged(object sender, DataGridColumnEventArgs e)
        {
            DataGrid dataGrid = sender as DataGrid;
            if (dataGrid == null) return;

            ColumnDefinitionsViewModel columnDefinitions = GetColumnDefinitions(dataGrid);

            // Handlers are off during the swaps, so these writes do not start a Synchronize
            // partway through the loop.
            DisconnectHandlers(columnDefinitions);
            var columns = dataGrid.Columns;
            // Example: definitions [A,B,C], and the user drags C to the front, giving display
            // indices A=1, B=2, C=0. Column A swaps slots 1 and 0, giving [B,A,C]. Column B, now
            // at 0, swaps with slot 2, giving [C,A,B]. Column C is then already at 0.
            for (int i = 0; i < columns.Count; i++)
            {
                DataGridColumn column = columns[i];

                int colIndex = FindWithResourceKey(columnDefinitions, GetResourceKey(column));
                ColumnDefinition movedDefinition = columnDefinitions[colIndex];
                if (colIndex != column.DisplayIndex)
                {
                    ColumnDefinition displacedDefinition = columnDefinitions[column.DisplayIndex];
                    columnDefinitions[column.DisplayIndex] = movedDefinition;
                    columnDefinitions[colIndex] = displacedDefinition;
                }
            }
            ConnectHandlers(columnDefinitions);
        }
        /// <summary>
        /// Position in the grid's columns of the column tagged with this definition, compared with
        /// ==, or -1 when none has it.
        /// </summary>
        static int FindWithResourceKey(IList<DataGridColumn> columns, ColumnDefinition columnDefinition)
        {
            for (int i = 0; i < columns.Count; i++)
            {
                if (columnDefinition == GetResourceKey(columns[i]))
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Position of the definition in the view model, compared with ==, or -1; Synchronize uses
        /// -1 to spot leftover columns.
        /// </summary>
        static int FindWithResourceKey(ColumnDefinitionsViewModel columnDefinitions, ColumnDefinition resourceKey)
        {
            for (int i = 0; i < columnDefinitions.Count; i++)
            {
                if (resourceKey == columnDefinitions[i])
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Walks the definitions in order. At each position i, a missing column is built and
        /// inserted at i, and an existing one gets its visibility updated and is moved to i.
        /// Example: columns [A,B,X] and definitions [B,A]. At i=0, B moves from 1 to 0, giving
        /// [B,A,X]. At i=1, A is already in place. The removal pass then drops X.
        /// </summary>
        static void Synchronize(FrameworkElement frameworkElement, ObservableCollection<DataGridColumn> columns, ColumnDefinitionsViewModel columnDefinitions)
        {
            for (int i = 0; i < columnDefinitions.Count; i++)
            {
                ColumnDefinition columnDefinition = columnDefinitions[i];
                int columnIndex = FindWithResourceKey(columns, columnDefinition);
                DataGridColumn column;
                if (columnIndex < 0)
                {
                    columns.Insert(i, column = GetDatagridColumnResource(frameworkElement, columnDefinition));
                }
                else
                {
                    column = columns[columnIndex];
                    // Visibility is written only on a mismatch. A column set to Hidden elsewhere
                    // stays Hidden while its definition is not visible.
                    if ((column.Visibility == Visibility.Visible) != columnDefinition.IsVisible)
                    {
                        column.Visibility = columnDefinition.IsVisible ? Visibility.Visible : Visibility.Collapsed;
                    }
                    // With distinct definitions, the found column lies after i, so a move places
                    // it without disturbing earlier positions.
                    if (i != columnIndex)
                    {
                        columns.Move(columnIndex, i);
                    }
                }
            }
            // Leftover columns are removed walking backward, so each removal shifts only positions
            // already checked.
            int index = columns.Count;
            while (index > 0)
            {
                if (FindWithResourceKey(columnDefinitions, GetResourceKey(columns[--index])) < 0)
                {
                    columns.RemoveAt(index);
                }
            }
        }

        #region IsSelectionScrolledIntoView
        /// <summary>
        /// When true, each selection change scrolls the first newly selected item into view.
        /// </summary>
        public static readonly DependencyProperty IsSelectionScrolledIntoViewProperty =
        DependencyProperty.RegisterAttached("IsSelectionScrolledIntoView", typeof(bool),
        typeof(DataGridBehavior), new UIPropertyMetadata(false, OnIsSelectionScrolledIntoViewChanged));

        public static bool GetIsSelectionScrolledIntoView(DependencyObject target)
        {
            return (bool)target.GetValue(IsSelectionScrolledIntoViewProperty);
        }

        public static void SetIsSelectionScrolledIntoView(DependencyObject target, bool value)
        {
            target.SetValue(IsSelectionScrolledIntoViewProperty, value);
        }

        /// <summary>
        /// True subscribes and false unsubscribes. The callback runs only on a real change of
        /// value, so the handler is never added twice.
        /// </summary>
        static void OnIsSelectionScrolledIntoViewChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var dataGrid = sender as DataGrid;

            if (dataGrid == null) return;

            if ((bool)e.NewValue)
            {
                dataGrid.SelectionChanged += DataGrid_SelectionChanged;
            }
            else
            {
                dataGrid.SelectionChanged -= DataGrid_SelectionChanged;
            }
        }

        static void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A change that only deselects items adds nothing and does not scroll.
            if (e.AddedItems.Count > 0)
            {
                ((DataGrid)sender).ScrollIntoView(e.AddedItems[0]);
            }
        }

        #endregion
    }
}
