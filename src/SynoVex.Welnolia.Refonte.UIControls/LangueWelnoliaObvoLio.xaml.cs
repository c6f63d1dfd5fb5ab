/*
 * Edits a short list of Int16 values backed by two two-way IEnumerable properties. WelnoliaValue
 * holds the edited values, and ObvoLioValue is the fallback shown whenever WelnoliaValue is null.
 * A change to either property reloads the list through ValueChangedCallback and SetItemsSource.
 * Edits made in the list flow the other way, through UpdateWelnoliaValue into WelnoliaValue. The
 * flags m_ItemsSourceChanging and m_InternalWelnoliaValueChanging break the loop between the two
 * directions, so each must be set around the writes it guards and cleared afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.UIControls
{
    //! [LangueWelnoliaObvoLio]
    /// <summary>
    /// Interaction logic for LangueWelnoliaObvoLio.xaml
    /// </summary>
    public partial class LangueWelnoliaObvoLio : UserControl
    {
        /// <summary>
        /// Wraps one list value. Setting Value marks the item Changed and raises PropertyChanged,
        /// which NewItem wires to Item_PropertyChanged so that the edit is written back.
        /// </summary>
        public class Item : INotifyPropertyChanged
        {
            internal Item(object value)
            {
                m_Value = value;
            }

            public bool Changed { get; private set; }

            public object Value
            {
                get { return m_Value; }
                set
                {
                    m_Value = value;
                    // Changed is set on every assignment, even of an equal value, and nothing
                    // clears it; an item leaves the modified state only when a reload replaces it.
                    Changed = true;
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("Value"));
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;

            private object m_Value;
        }

        public LangueWelnoliaObvoLio()
        {
            InitializeComponent();
            m_BackgroundChanger = new BackgroundChanger();
            // The list always holds this one ObservableCollection, and loads clear and refill it
            // in place; that is why other methods can cast ItemsSource back to ICollection<Item>.
            var itemsSource = new ObservableCollection<Item>();
            itemsSource.CollectionChanged += ItemsSource_CollectionChanged;
            Langue.ItemsSource = itemsSource;
            DataContextChanged += LangueWelnoliaObvoLio_DataContextChanged;
            // The button is visible only when there are ObvoLio values to fall back to, and
            // enabled only while a Welnolia value exists to discard; ValueChangedCallback
            // recomputes both states on each property change.
            ObvoLioButton.Visibility = HasItems(ObvoLioValue) ? Visibility.Visible : Visibility.Collapsed;
            ObvoLioButton.IsEnabled = (WelnoliaValue != null);
        }

        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        private static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(string), typeof(LangueWelnoliaObvoLio), null);

        public IEnumerable WelnoliaValue
        {
            get { return (IEnumerable)GetValue(WelnoliaValueProperty); }
            set { SetValue(WelnoliaValueProperty, value); }
        }

        /// <summary>
        /// Binds two-way by default, so the lists written by SetWelnoliaValue reach a bound source
        /// without the binding having to request it.
        /// </summary>
        private static readonly DependencyProperty WelnoliaValueProperty =
            DependencyProperty.Register(
                "WelnoliaValue",
                typeof(IEnumerable),
                typeof(LangueWelnoliaObvoLio),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, WelnoliaValueChangedCallback, null));

        public IEnumerable ObvoLioValue
        {
            get { return (IEnumerable)GetValue(ObvoLioValueProperty); }
            set { SetValue(ObvoLioValueProperty, value); }
        }

        private static readonly DependencyProperty ObvoLioValueProperty =
            DependencyProperty.Register(
                "ObvoLioValue",
                typeof(IEnumerable),
                typeof(LangueWelnoliaObvoLio),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, ObvoLioValueChangedCallback, null));

        private void LangueWelnoliaObvoLio_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Undoing the background change on a new DataContext drops the edit indication when
            // the control is pointed at a different object.
            m_BackgroundChanger.Undo();
        }

        /// <summary>
        /// The flag keeps WelnoliaValueChangedCallback from reloading the list from the very values
        /// it was just built from.
        /// </summary>
        private void SetWelnoliaValue(IEnumerable value)
        {
            m_InternalWelnoliaValueChanging = true;
            WelnoliaValue = value;
            m_InternalWelnoliaValueChanging = false;
        }

        /// <summary>
        /// Each Value is unboxed as Int16, so an item holding any other boxed type throws
        /// InvalidCastException. The result is always a list, never null, so the ObvoLio button becomes
        /// available to revert.
        /// </summary>
        private void UpdateWelnoliaValue()
        {
            var items = (ICollection<Item>)Langue.ItemsSource;
            // Example: items holding 3 and 7 produce a new List<Int16> {3, 7}; a fresh list is
            // built each time, so the property value changes identity on every edit.
            var lng = new List<Int16>(items.Count);
            foreach (var i in items)
                lng.Add((Int16)i.Value);
            SetWelnoliaValue(lng);
            ObvoLioButton.IsEnabled = true;
        }

        /// <summary>
        /// A null Welnolia value means the ObvoLio values apply; the list shows them and the button is
        /// disabled because there is nothing to revert.
        /// </summary>
        private void ForceObvoLioValue()
        {
            SetWelnoliaValue(null);
            SetItemsSource(ObvoLioValue);
            ObvoLioButton.IsEnabled = false;
        }

        private Item NewItem(object value)
        {
            var result = new Item(value);
            result.PropertyChanged += Item_PropertyChanged;
            return result;
        }

        /// <summary>
        /// Changes made while m_ItemsSourceChanging is set are bulk loads or removals handled by
        /// their caller. Emptying the list falls back to the ObvoLio values.
        /// </summary>
        private void ItemsSource_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (m_ItemsSourceChanging) return;
            if (((ICollection<Item>)Langue.ItemsSource).Count == 0)
                ForceObvoLioValue();
            else
                UpdateWelnoliaValue();
        }

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateWelnoliaValue();
            var selector = Langue.ItemContainerStyleSelector;
            // Clearing the selector and setting it back makes the list choose its item styles
            // again, so the edited item picks up the modified style from its Changed flag.
            Langue.ItemContainerStyleSelector = null;
            Langue.ItemContainerStyleSelector = selector;
            // Value edits, deletes and reverts all signal edit mode with true; Add reaches this
            // line through its own Value assignment.
            Events.RaiseEditModeChanged(this,true);
        }

        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            var langue = (ICollection<Item>)Langue.ItemsSource;
            m_ItemsSourceChanging = true;
            // The clicked element carries its row's Item as DataContext. The removal runs under
            // the flag so the collection handler stays quiet, and the count check below then
            // chooses between falling back and writing the list.
            langue.Remove((Item)((FrameworkElement)e.OriginalSource).DataContext);
            m_ItemsSourceChanging = false;
            if (langue.Count == 0)
                ForceObvoLioValue();
            else
                UpdateWelnoliaValue();
            m_BackgroundChanger.Do(Langue);
            Events.RaiseEditModeChanged(this, true);
            // Re-enables Add once the list is below five again, the cap that Add_Click enforces.
            if (langue.Count < 5) AddButton.IsEnabled = true;
        }

        private void Add_Click(object sender, RoutedEventArgs e)
        {
            var newItem = NewItem((Int16)0);
            // Assigning the same zero again marks the new item Changed, so it gets the modified
            // style, and raises PropertyChanged. The item is not in the list yet, so
            // Item_PropertyChanged writes the list without it; UpdateWelnoliaValue below writes it
            // again with the zero included.
            newItem.Value = (Int16)0;
            var langue = (ICollection<Item>)Langue.ItemsSource;
            m_ItemsSourceChanging = true;
            // Example: with four items the new one is added, the count reaches five and AddButton
            // is disabled; with five already, nothing is added.
            if (langue.Count < 5)
            {
                langue.Add(newItem);
                m_ItemsSourceChanging = false;
                UpdateWelnoliaValue();
            }
            if (langue.Count == 5) AddButton.IsEnabled = false;
        }

        private void ObvoLioButton_Click(object sender, RoutedEventArgs e)
        {
            ForceObvoLioValue();
            m_BackgroundChanger.Do(Langue);
            Events.RaiseEditModeChanged(this, true);
        }

        /// <summary>
        /// The flag suppresses the collection handler for every Clear and Add, so loading never
        /// writes WelnoliaValue back. Loaded items are not Changed.
        /// </summary>
        private void SetItemsSource(IEnumerable enumerable)
        {
            m_ItemsSourceChanging = true;
            var itemsSource = (ICollection<Item>)Langue.ItemsSource;
            itemsSource.Clear();
            if (enumerable != null)
                foreach (var value in enumerable)
                    itemsSource.Add(NewItem(value));
            m_ItemsSourceChanging = false;
        }

        private static bool HasItems(IEnumerable enumerable)
        {
            if (enumerable == null) return false;
            // Only the first element is requested, so a lazy sequence is not enumerated in full;
            // the non-generic enumerator is disposed only when it implements IDisposable.
            var enumerator = enumerable.GetEnumerator();
            using (enumerator as IDisposable)
                return enumerator.MoveNext();
        }

        /// <summary>
        /// A non-null Welnolia value takes precedence; the ObvoLio values are shown only when it is
        /// null.
        /// </summary>
        private void ValueChangedCallback()
        {
            ObvoLioButton.Visibility = HasItems(ObvoLioValue) ? Visibility.Visible : Visibility.Collapsed;
            ObvoLioButton.IsEnabled = (WelnoliaValue != null);
            if (WelnoliaValue == null) SetItemsSource(ObvoLioValue);
            else SetItemsSource(WelnoliaValue);
        }

        private static void WelnoliaValueChangedCallback(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            // Skips the reload when the change came from SetWelnoliaValue.
            if (!((LangueWelnoliaObvoLio)o).m_InternalWelnoliaValueChanging)
                ((LangueWelnoliaObvoLio)o).ValueChangedCallback();
        }

        /// <summary>
        /// An ObvoLio change always reloads, even while a Welnolia value is shown; in that case the
        /// list is refilled from WelnoliaValue and only the button state reflects the new fallback.
        /// </summary>
        private static void ObvoLioValueChangedCallback(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ((LangueWelnoliaObvoLio)o).ValueChangedCallback();
        }

        /// <summary>
        /// Marking the routed event handled keeps a combo box selection inside a row from reaching
        /// SelectionChanged handlers on ancestor elements such as the list.
        /// </summary>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Swallow event.
            e.Handled = true;
        }

        private bool m_ItemsSourceChanging;
        private bool m_InternalWelnoliaValueChanging;

        private readonly BackgroundChanger m_BackgroundChanger;
    }
    //! [LangueWelnoliaObvoLio]
}
