/*
 * Code-behind for a ComboBox whose template holds a summary TextBlock. That block shows the
 * ItemsSource's own ToString text, or DefaultText when there is nothing to show. RefreshText
 * recomputes it after a checkbox click, after an ItemsSource change and after a DefaultText
 * change, so the summary follows both the checked state and the placeholder.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.UIControls
{
    /// <summary>
    ///     Interaction logic for ComboBoxWithCheckBoxes.xaml
    /// </summary>
    [Obsolete(
        "Use the CheckedIdCollection/CheckedIdList MVVM version instead"
        )]
    public partial class ComboBoxWithCheckBoxes : ComboBox
    {
        public ComboBoxWithCheckBoxes()
        {
            InitializeComponent();
        }

        // Using  a DependencyProperty as the backing store for DefaultText.
        public static readonly DependencyProperty DefaultTextProperty =
            DependencyProperty.Register("DefaultText", typeof (string), typeof (ComboBoxWithCheckBoxes),
                                        new UIPropertyMetadata(string.Empty, DefaultTextPropertyChanged));

        public string DefaultText
        {
            get { return (string) GetValue(DefaultTextProperty); }
            set { SetValue(DefaultTextProperty, value); }
        }

        private void RefreshText()
        {
            // The TextBlock is found by name in the applied template on every refresh. When the
            // template has no such element, the text is left as it was.
            var summaryTextBlock = (TextBlock) Template.FindName("SummaryTextBlock", this);
            if (summaryTextBlock == null)
                return;

            if (ItemsSource == null)
            {
                summaryTextBlock.Text = DefaultText;
                return;
            }

            // No formatting happens here: whatever ItemsSource.ToString returns is shown. An empty
            // result, such as a collection whose ToString gives "", falls back to DefaultText.
            var allItemStr = ItemsSource.ToString();
            summaryTextBlock.Text = string.IsNullOrEmpty(allItemStr) ? DefaultText : allItemStr;
        }

        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            RefreshText();
        }

        protected override void OnItemsSourceChanged(System.Collections.IEnumerable oldValue,
                                                     System.Collections.IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            RefreshText();
        }

        /// <summary>
        /// Static property-changed callback that forwards to the instance, so a new placeholder
        /// shows at once.
        /// </summary>
        private static void DefaultTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var comboBox = d as ComboBoxWithCheckBoxes;
            if (comboBox != null)
                comboBox.RefreshText();
        }
    }
}
