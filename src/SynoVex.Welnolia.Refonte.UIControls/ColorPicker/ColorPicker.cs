/*
 * A ListBox whose items are one SolidColorBrush per public static property of Colors, shown as
 * 16×16 swatches in a wrapping panel. Selecting a swatch copies its colour into SelectedColor,
 * which binds two-way by default.
 */
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace SynoVex.Welnolia.Refonte.UIControls.ColorPicker
{
    /// <summary>
    /// Swatches of the named colours; the one clicked becomes SelectedColor.
    /// </summary>
    public class ColorPicker : ListBox
    {
        /// <summary>
        /// Defaults to Black. Only the selection-to-property direction is wired, so setting
        /// SelectedColor from outside does not select a swatch.
        /// </summary>
        public static readonly DependencyProperty SelectedColorProperty =
            DependencyProperty.Register("SelectedColor", typeof(Color), typeof(ColorPicker),
                new FrameworkPropertyMetadata(Colors.Black, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        public ColorPicker()
        {
            ItemsSource = typeof(Colors).GetProperties(BindingFlags.Public | BindingFlags.Static)
                                        .Select(p => new SolidColorBrush((Color)p.GetValue(null, null)))
                                        .ToList();
            var swatch = new FrameworkElementFactory(typeof(Border));
            swatch.SetValue(WidthProperty, 16.0);
            swatch.SetValue(HeightProperty, 16.0);
            // The empty Binding binds each Border's Background to the item itself, which is the
            // brush.
            swatch.SetBinding(Border.BackgroundProperty, new Binding());
            ItemTemplate = new DataTemplate { VisualTree = swatch };
            ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(WrapPanel)));
            Width = 300;
            ScrollViewer.SetHorizontalScrollBarVisibility(this, ScrollBarVisibility.Disabled);
            // SelectedItem is null when the selection is cleared, and the check then keeps the
            // last colour.
            SelectionChanged += (sender, e) =>
            {
                var brush = SelectedItem as SolidColorBrush;
                if (brush != null)
                    SelectedColor = brush.Color;
            };
        }
    }
}
