using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace SynoVex.Welnolia.Refonte.UIControls
{
    /// <summary>
    /// Finds the first element, in visual-tree order, that can take the keyboard focus inside an element.
    /// </summary>
    public static class FirstFocusedElementExtension
    {
        /// <summary>The first focusable, enabled and visible descendant; the element itself when it has none.</summary>
        public static IInputElement GetFirstFocusableChild(IInputElement element)
        {
            return Find(element as DependencyObject) ?? element;
        }

        private static IInputElement Find(DependencyObject parent)
        {
            if (!(parent is Visual))
                return null;
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                var ui = child as UIElement;
                if (ui != null && ui.Focusable && ui.IsEnabled && ui.IsVisible)
                    return ui;
                var found = Find(child);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
