using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace SynoVex.Welnolia.Refonte.Views
{
    /// <summary>
    /// DataGrid whose selection can be bound through MySelectedIndex and re-applied after column or
    /// item changes. While m_SelectedIndexHackInProgress is true, SelectedIndex and MySelectedIndex
    /// are deliberately not kept in step.
    /// </summary>
    public class MyDataGrid : DataGrid
    {
        
        /// <summary>
        /// Guards against queuing more than one delayed reselect when several column changes arrive
        /// before the dispatcher runs.
        /// </summary>
        private bool m_LayoutPending = false;
        private bool m_SelectedIndexHackInProgress = false;

        #region MySelectedIndex DependencyProperty

        // Workaround to allow the SelectedIndex to be data bound.
        // Instead, the MySelectedIndex dependency property should be bound.
        public static readonly DependencyProperty MySelectedIndexProperty =
            DependencyProperty.Register("MySelectedIndex", typeof(int), typeof(MyDataGrid),
            new FrameworkPropertyMetadata(-1,
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault
                | FrameworkPropertyMetadataOptions.Journal,
                (d, e) => OnMySelectedIndexChanged(d, e),
                (d, value) => CoerceMySelectedIndex(d, value)),
            o => ValidateMySelectedIndex(o));

        public int MySelectedIndex
        {
            get { return (int)GetValue(MySelectedIndexProperty); }
            set { SetValue(MySelectedIndexProperty, value); }
        }

        private static void OnMySelectedIndexChanged(
            DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((MyDataGrid)d).OnMySelectedIndexChanged((int)e.OldValue, (int)e.NewValue);
        }

        /// <summary>
        /// Pushes the bound value into SelectedIndex. The inequality check stops the SelectedIndex
        /// to MySelectedIndex round trip from looping.
        /// </summary>
        private void OnMySelectedIndexChanged(int oldValue, int newValue)
        {
            if (!m_SelectedIndexHackInProgress && SelectedIndex != newValue)
            {
                SelectedIndex = newValue;
            }
        }

        /// <summary>
        /// An index at or past Items.Count is turned into UnsetValue, so the property falls back to
        /// its default of -1 instead of holding a row that does not exist. With 3 items, 3 is
        /// rejected and 2 is kept.
        /// </summary>
        private static object CoerceMySelectedIndex(DependencyObject d, object value)
        {
            // Check that the index is valid
            var selector = (Selector)d;
            if ((value is int) && ((int)value >= selector.Items.Count))
            {
                // Tell the dependency property system that this value is invalid.
                return DependencyProperty.UnsetValue;
            }
            return value;
        }


        /// <summary>
        /// Only -1 (no selection) and non-negative indexes are accepted; anything below -1 throws
        /// when set.
        /// </summary>
        private static bool ValidateMySelectedIndex(object o)
        {
            return ((int)o >= -1);
        }

        #endregion

        /// <summary>
        /// Base runs first so SelectedIndex already holds the new selection before it is copied
        /// into MySelectedIndex.
        /// </summary>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);

            if (!m_SelectedIndexHackInProgress && MySelectedIndex != SelectedIndex)
            {
                MySelectedIndex = SelectedIndex;
            }
        }

        #region TriggerSelectedIndexHack DependencyProperty

        // This property should be set to 'true' to trigger the hack that fixes data
        // triggers.
        public static readonly DependencyProperty TriggerSelectedIndexHackProperty =
            DependencyProperty.Register("TriggerSelectedIndexHack", typeof(bool), typeof(MyDataGrid),
            new FrameworkPropertyMetadata(
                false,
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (d, e) => OnTriggerSelectedIndexHackChanged(d, e)));

        public bool TriggerSelectedIndexHack
        {
            get { return (bool)GetValue(TriggerSelectedIndexHackProperty); }
            set { SetValue(TriggerSelectedIndexHackProperty, value); }
        }

        /// <summary>
        /// Only a change to true runs the hack. The value is not reset here, so it must go back to
        /// false before setting it to true can trigger again.
        /// </summary>
        private static void OnTriggerSelectedIndexHackChanged(
            DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                ((MyDataGrid)d).DoSelectedIndexHack();
            }
        }

        #endregion

        #region CanUserSortColumnsOpt DependencyProperty

        // Like setting CanUserSortColumns to 'null'.
        public static readonly DependencyProperty CanUserSortColumnsOptProperty =
            DependencyProperty.Register("CanUserSortColumnsOpt", typeof(bool?), typeof(MyDataGrid),
            new UIPropertyMetadata((d, e) => OnCanUserSortColumnsOptChanged(d, e)));

        public bool? CanUserSortColumnsOpt
        {
            get { return (bool?)GetValue(CanUserSortColumnsOptProperty); }
            set { SetValue(CanUserSortColumnsOptProperty, value); }
        }

        /// <summary>
        /// Null clears the local value, so CanUserSortColumns reverts to its default or inherited
        /// value instead of being forced to true or false.
        /// </summary>
        private static void OnCanUserSortColumnsOptChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            MyDataGrid mdg = (MyDataGrid)d;

            // The following is necessary because we're calling SetValue instead of
            //  CanUserSortColumns to avoid having to set a default value.
            if (e.NewValue == null)
            {
                mdg.SetValue(DataGrid.CanUserSortColumnsProperty, DependencyProperty.UnsetValue);
            }
            else
            {
                mdg.CanUserSortColumns = (bool)e.NewValue;
            }
        }

        #endregion

        #region SuppressDefaultEnterKeyBehaviour DependencyProperty

        // This includes the default action of moving the cursor, which doesn't work very
        // well if the DataGrid is bound to a collection of objects (the cursor moves
        // somewhere else, but the object that is bound to the DataGrid is not updated.
        public static readonly DependencyProperty SuppressDefaultEnterKeyBehaviourProperty =
            DependencyProperty.Register("SuppressDefaultEnterKeyBehaviour", typeof(bool), typeof(MyDataGrid),
            new UIPropertyMetadata(false));

        public bool SuppressDefaultEnterKeyBehaviour
        {
            get { return (bool)GetValue(SuppressDefaultEnterKeyBehaviourProperty); }
            set { SetValue(SuppressDefaultEnterKeyBehaviourProperty, value); }
        }

        #endregion

        #region ctor and event handlers

        /// <summary>
        /// The constructor hooks only Unloaded and Columns; the ItemsSource subscription is managed
        /// in OnItemsSourceChanged.
        /// </summary>
        public MyDataGrid()
        {
            Unloaded += MyDataGrid_Unloaded;

            // Fix a bug where the underlying DataGridCell controls don't update when columns
            // are added to the MyDataGrid (CollectionChanged is called before the UI cells
            // are created/updated).
            Columns.CollectionChanged += Columns_CollectionChanged;
        }

        /// <summary>
        /// When a MyDataGrid loses its data context, the ItemsSource is set to null and
        /// the CollectionChanged event becomes unhooked.
        /// 
        /// But when the MyDataGrid is unloaded, the link is maintained. It's important to
        /// ensure that the CollectionChanged is removed when the user logs out, otherwise
        /// it will cause a memory leak (since the MyDataGrid will still have listeners
        /// attached and thus can't be garbage collected).
        /// 
        /// Hooking the DataGrid's Unloaded event isn't great either because it gets
        /// called when switching screens but we should try not to create unnecessary
        /// memory warnings.
        /// </summary>
        private void MyDataGrid_Unloaded(object sender, RoutedEventArgs e)
        {
            var inpc = ItemsSource as INotifyCollectionChanged;
            if (inpc != null)
                inpc.CollectionChanged -= ItemsSource_CollectionChanged;
        }

        /// <summary>
        /// Nothing is queued when there is no selection or no columns.
        /// </summary>
        private void Columns_CollectionChanged(object sender,
            NotifyCollectionChangedEventArgs e)
        {
            // Do a delayed set of the SelectedIndex to fix a bug where selecting a cell
            // doesn't cause the cell color to change because the control gets recreated.
            if ((SelectedIndex >= 0) && (Columns.Count > 0) && !m_LayoutPending)
            {
                m_LayoutPending = true;

                // The index is captured now because the delegate runs later at Background
                // priority, after layout has rebuilt the cells.
                int saveSelectedIndex = SelectedIndex;
                Dispatcher.BeginInvoke((Action)delegate
                    {
                        // The flag keeps the temporary -1 from reaching MySelectedIndex, so a
                        // bound view model never sees the selection cleared.
                        m_SelectedIndexHackInProgress = true;
                        SelectedIndex = -1;
                        SelectedIndex = saveSelectedIndex;
                        m_SelectedIndexHackInProgress = false;
                        UpdateLayout();
                        // Cleared last, so a column change raised during UpdateLayout does not
                        // queue a second reselect.
                        m_LayoutPending = false;
                    },
                    System.Windows.Threading.DispatcherPriority.Background);
            }
        }

        /// <summary>
        /// The old collection is unhooked before the new one is hooked, so the grid never listens
        /// to two sources or stays attached to a replaced one.
        /// </summary>
        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            var inpc = oldValue as INotifyCollectionChanged;
            if (inpc != null)
                inpc.CollectionChanged -= ItemsSource_CollectionChanged;

            inpc = newValue as INotifyCollectionChanged;
            if (inpc != null)
                inpc.CollectionChanged += ItemsSource_CollectionChanged;

            base.OnItemsSourceChanged(oldValue, newValue);
        }

        private void ItemsSource_CollectionChanged(object sender,
            NotifyCollectionChangedEventArgs e)
        {
            UpdateLayout();
        }

        /// <summary>
        /// All four key overrides swallow only Return, and only while
        /// SuppressDefaultEnterKeyBehaviour is set; every other key goes to the base handlers.
        /// </summary>
        protected override void OnPreviewKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            if ((e.Key == System.Windows.Input.Key.Return)
                && SuppressDefaultEnterKeyBehaviour)
                return;

            base.OnPreviewKeyDown(e);
        }

        protected override void OnKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            if ((e.Key == System.Windows.Input.Key.Return)
                && SuppressDefaultEnterKeyBehaviour)
                return;

            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(System.Windows.Input.KeyEventArgs e)
        {
            if ((e.Key == System.Windows.Input.Key.Return)
                && SuppressDefaultEnterKeyBehaviour)
                return;

            base.OnKeyUp(e);
        }

        protected override void OnPreviewKeyUp(System.Windows.Input.KeyEventArgs e)
        {
            if ((e.Key == System.Windows.Input.Key.Return)
                && SuppressDefaultEnterKeyBehaviour)
                return;

            base.OnPreviewKeyUp(e);
        }

        #endregion

        /// <summary>
        /// Scrolls the selected row into view, then steps the index down and back up to refresh the
        /// row's state. Row 0 is skipped because stepping down from it would leave the range.
        /// </summary>
        private void DoSelectedIndexHack()
        {
            if (SelectedItem != null)
            {
                ScrollIntoView(SelectedItem);

                if (SelectedIndex > 0)
                {
                    // Stops the temporary index from reaching MySelectedIndex.
                    m_SelectedIndexHackInProgress = true;

                    --SelectedIndex;
                    ++SelectedIndex;

                    m_SelectedIndexHackInProgress = false;
                }
            }
        }
    }
}
