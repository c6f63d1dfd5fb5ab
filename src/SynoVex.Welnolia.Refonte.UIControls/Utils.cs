#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

#endregion

namespace SynoVex.Welnolia.Refonte.UIControls
{
    /// <summary>
    /// Helpers for placing windows, searching the visual tree and forcing bindings to update.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Centre la fenetre window par rapport à l'élément parent (La Window contenant l'élément parent s'il n'est pas une fenetre)
        /// </summary>
        /// <param name="window">Window à centrer</param>
        /// <param name="parent">Elément parent</param>
        public static void CenterOnParentWindow(this Window window, FrameworkElement parent)
        {
            if (parent == null)
                throw new ArgumentNullException("parent");

            // When the parent is not a window, centres on its window. If no window is found among
            // the ancestors, centres on the element itself.
            if (!(parent is Window))
            {
                Window parentWindow = GetDependencyObjectFromVisualTree<Window>(parent);
                if (parentWindow != null)
                {
                    parent = parentWindow;
                }
            }
            CenterOnParent(window, parent);
        }


        /// <summary>
        /// Centre la fenetre window par rapport à l'élément parent
        /// </summary>
        /// <param name="window">Window à centrer</param>
        /// <param name="parent">Element parent</param>
        public static void CenterOnParent(this Window window, FrameworkElement parent)
        {
            if (parent == null)
                throw new ArgumentNullException("parent");

            // Making the window its owner lets WPF centre it when it opens.
            if (parent is Window parentWindow)
            {
                window.Owner = parentWindow;
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                return;
            }

            try
            {
                var parentTopLeft = parent.PointToScreen(new Point(0, 0));
                // Centres the window using the parent's screen position. An example: parent at
                // 100, width 800, window width 200 gives Left = 100 + 300 = 400. ActualWidth is 0
                // before the window is rendered, so an unshown window gets its top-left corner at
                // the centre.
                window.Left = parentTopLeft.X + (parent.ActualWidth - window.ActualWidth)/2;
                window.Top = parentTopLeft.Y + (parent.ActualHeight - window.ActualHeight)/2;
            }
            catch (InvalidOperationException)
            {
                // PointToScreen throws when the parent is not connected to a presentation source,
                // so the window falls back to the centre of the screen.
                window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }
        }

        /// <summary>
        /// Retourne le premier élément dont le type est de type T parmi la hierarchie d'élement parent 
        /// </summary>
        /// <typeparam name="T">Type demandé</typeparam>
        /// <param name="parent">Element contenu dans la recherche. les éléments parents sont également inclus dans la recherche</param>
        /// <returns>Premier élément dont le type est de type T ; null sinon</returns>
        public static T GetDependencyObjectFromVisualTree<T>(DependencyObject parent) where T : DependencyObject
        {
            // The start element is checked first, so it is returned when it is already a T.
            // Returns null when no ancestor matches.
            while (parent != null)
            {
                if (typeof(T).IsInstanceOfType(parent))
                {
                    break;
                }
                parent = VisualTreeHelper.GetParent(parent);
            }
            return (T)(parent);
        }

        public static T GetDependencyObjectFromLogicalTree<T>(DependencyObject parent) where T : DependencyObject
        {
            while (parent != null)
            {
                if (typeof(T).IsInstanceOfType(parent))
                {
                    break;
                }
                // Walks the logical tree, which differs from the visual tree for template parts
                // and popups.
                parent = LogicalTreeHelper.GetParent(parent);
            }
            return (T)(parent);
        }
        
        /// <summary>
        /// With a binding, pushes the target value to the source. With no binding, sets the default
        /// value and then the old value again as current values, so that property-changed callbacks run once more.
        /// </summary>
        public static void UpdateBinding(DependencyObject target, DependencyProperty dp)
        {
            var expression = BindingOperations.GetBindingExpression(target, dp);
            if (expression == null)
            {
                var value = target.GetValue(dp);
                // The default value suits value-type properties, and current values keep style values.
                target.SetCurrentValue(dp, dp.GetMetadata(target).DefaultValue);
                target.SetCurrentValue(dp, value);
            }
            else
            {
                expression.UpdateSource();
            }
        }
        
        public static void UpdateChildrenBindingSources(DependencyObject reference)
        {
            int nbOfChildren = VisualTreeHelper.GetChildrenCount(reference);
            for (int i = 0; i < nbOfChildren; i++)
            {
                UpdateBindingSources(VisualTreeHelper.GetChild(reference, i));
            }
        }

        /// <summary>
        /// Pushes to the source every binding set locally on target and on all of its visual
        /// descendants, recursively.
        /// </summary>
        public static void UpdateBindingSources(DependencyObject target)
        {
            LocalValueEnumerator lve = target.GetLocalValueEnumerator();
            while (lve.MoveNext())
            {
                LocalValueEntry entry = lve.Current;
                // IsDataBound is also true for MultiBinding and PriorityBinding, which have no
                // single BindingExpression, so the expression base is used to cover them too; it
                // is never null for a data-bound property.
                if (BindingOperations.IsDataBound(target, entry.Property))
                {
                    BindingOperations.GetBindingExpressionBase(target, entry.Property).UpdateSource();
                }
            }
            UpdateChildrenBindingSources(target);
        }
        
        /// <summary>
        /// Commits the focused TextBox's Text to its source, for example before a save command when
        /// the binding updates on LostFocus. Other controls are ignored.
        /// </summary>
        public static void UpdateFocusedField()
        {
            var focusedField = Keyboard.FocusedElement as FrameworkElement;

            if (focusedField != null)
            {
                BindingExpression expression;
                if (focusedField is TextBox)
                {
                    expression = focusedField.GetBindingExpression(TextBox.TextProperty);

                }
                else
                {
                    return;
                }

                if (expression != null)
                {
                    // Met á jour la source à partir de la cible.
                    expression.UpdateSource();

                }
            }
        }
        
        /// <summary>
        /// Evaluates a property path on source once, using a temporary binding on a throwaway
        /// element. Returns null if the path does not resolve.
        /// </summary>
        public static object Evaluate(object source, PropertyPath path)
        {
            var binding = new Binding();
            binding.Source = source;
            binding.Path = path;

            var element = new FrameworkElement();
            BindingOperations.SetBinding(element, FrameworkElement.DataContextProperty, binding);
            var result = element.DataContext;
            // The binding is removed so that the temporary element stops listening to source.
            BindingOperations.ClearAllBindings(element);

            return result;
        }
        
        /// <summary>
        /// Finds the nearest ancestor of type T, then the first Control under it named name, and
        /// returns it only if it is a U. Otherwise returns null.
        /// </summary>
        public static U GetDependencyObjectFromVisualTree<T, U>(DependencyObject current, string name) where T : DependencyObject where U : DependencyObject
        {
            T parent = GetDependencyObjectFromVisualTree<T>(current);
            if (parent != null)
            {

                DependencyObject obj = EnumDependencyObject(parent as Visual, name);
                if (obj is U u)
                    return u;
            }
            return default(U);
        }

        /// <summary>
        /// Depth-first search with maxDepth limiting the levels below control. A depth of 1 checks
        /// only direct children, and 0 or less checks the direct children as well but goes no
        /// deeper.
        /// </summary>
        public static ScrollViewer FindScrollViewer(DependencyObject control, int maxDepth)
        {
            int childCount = VisualTreeHelper.GetChildrenCount(control);
            for (int i = 0; i < childCount; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(control, i);
                ScrollViewer sv = child as ScrollViewer;
                if (sv != null)
                    return sv;

                if (maxDepth > 1)
                {
                    sv = FindScrollViewer(child, maxDepth - 1);
                    if (sv != null)
                        return sv;
                } 
            }
            return null;
        }

        public static void ScrollToTop(DependencyObject control, int maxDepth)
        {
            ScrollViewer option = FindScrollViewer(control, maxDepth);

            if (option != null)
               option.ScrollToTop();
        }

        #region Private Methods
        /// <summary>
        /// Retourne le premier Control descendant portant le nom donné ou null
        /// </summary>
        /// <param name="visual"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private static DependencyObject EnumDependencyObject(DependencyObject visual, string name)
        {
            // Voir les enfants de la descendance si visual est un UserControl ou Panel
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(visual); i++)
            {
                // Only Control instances are matched by name, so a named Panel or TextBlock is
                // never found, though its descendants are still searched.
                DependencyObject child = VisualTreeHelper.GetChild(visual, i);
                if (child is Control control)
                {
                    if (control.Name == name)
                        return control;
                }

                DependencyObject enfant = EnumDependencyObject(child, name);
                if (enfant != null)
                    return enfant;
            }
            return null;
        }
        #endregion

        public static T FindLastChild<T>(DependencyObject parent) where T : DependencyObject
        {
            // Goes through the children from last to first, depth-first, so the result is the last
            // T in that order of search.
            for (var i = VisualTreeHelper.GetChildrenCount(parent) - 1; i >= 0; i--)
            {
                var c = VisualTreeHelper.GetChild(parent, i);
                if (c is T t)
                    return t;
                var x = FindLastChild<T>(c);
                if (x != null)
                    return x;
            }
            return default(T);
        }

        public static T FindVisualParent<T>(UIElement element) where T : UIElement
        {
            // Starts with the element itself, and stops at the first ancestor that is not a
            // UIElement, such as a Run inside text.
            for (var parent = element; parent != null; parent = VisualTreeHelper.GetParent(parent) as UIElement)
            {
                var result = parent as T;
                if (result != null)
                    return result;
            }
            return null;
        }

        public static DependencyObject FindFirstControlInChildren(DependencyObject obj, string controlType)
        {
            if (obj == null) return null;

            var fieldEnumerable = FindInVisualTreeDown(obj, controlType);

            // Count() walks the entire subtree; First() then enumerates it once more.
            if (fieldEnumerable.Count() == 0) return null;

            return fieldEnumerable.First();

        }

        public static IEnumerable<DependencyObject> FindInVisualTreeDown(DependencyObject obj, string type) 
        {
            if (obj != null)
            {

                // Matches on the end of the full type name, so "Button" also matches ToggleButton
                // and RadioButton, while "ComboBox" matches ComboBox and not ComboBoxItem.
                if (obj.GetType().ToString().EndsWith(type))
                {
                    yield return obj;
                }
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
                {
                    foreach (DependencyObject child in FindInVisualTreeDown(VisualTreeHelper.GetChild(obj, i), type))
                    {
                        if (child != null)
                        {
                            yield return child;
                        }
                    }
                }
            }
        }

        public static FrameworkElement FindByName(string name, FrameworkElement root)
        {
            // Depth-first with an explicit stack, so the search order is not the document order. A
            // null root throws.
            Stack<FrameworkElement> tree = new Stack<FrameworkElement>();
            tree.Push(root);

            while (tree.Count > 0)
            {
                FrameworkElement element = tree.Pop();
                if (element.Name == name)
                    return element;

                int count = VisualTreeHelper.GetChildrenCount(element);
                for (int i = 0; i < count; i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(element, i);
                    if (child is FrameworkElement)
                        tree.Push((FrameworkElement)child);
                }
            }
            return null;
        }

        /// <summary>
        /// Helper for selecting a DataGrid cell with a single click. True means the caller should
        /// go on with its own handling; false means the click is over a ComboBox, CheckBox or
        /// Button inside the cell and should be passed on to it.
        /// </summary>
        public static bool DataGridCell_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var dataGridCell = sender as DataGridCell;
            if (dataGridCell == null || dataGridCell.IsEditing || dataGridCell.IsReadOnly)
                return true;

            var dataGrid = Utils.FindVisualParent<DataGrid>(dataGridCell);
            if (dataGrid == null)
                return true;

            if (dataGrid.SelectionUnit != DataGridSelectionUnit.FullRow)
            {
                if (dataGridCell.IsSelected)
                    return true;
            }
            else
            {
                var dataGridRow = Utils.FindVisualParent<DataGridRow>(dataGridCell);
                if (dataGridRow != null && dataGridRow.IsSelected)
                    return true;
            }

            var combos = FindInVisualTreeDown(dataGridCell, "ComboBox");
            if (combos.Any(c => c is UIElement && ((UIElement)c).IsMouseOver))
                //l'utilisateur a cliqué sur la combobox , on ne selectionne pas  la cell et l'event continu
                return false;

            var checkBox = FindInVisualTreeDown(dataGridCell, "CheckBox");
            if (checkBox.Any(c => c is UIElement && ((UIElement)c).IsMouseOver))
                //l'utilisateur a cliqué sur la checkbox , on ne selectionne pas  la cell et l'event continu
                return false;

            var button = FindInVisualTreeDown(dataGridCell, "Button");
            if (button.Any(c => c is UIElement && ((UIElement)c).IsMouseOver))
                //l'utilisateur a cliqué sur le bouton , on ne selectionne pas  la cell et l'event continu
                return false;

            return true;
        }

        /// <summary>
        /// Permet  simuler un retour à la ligne ("\r\n") lors que l'utilisateur appuie sur "Alt + Enter".
        /// </summary>
        /// <remarks>S'abonner à l'événement PreviewKeyDown du TextBox pour lequel le comportement est souhaité.</remarks>
        public static void TextBox_PreviewKeyDown_AltEnterHandler(object sender, KeyEventArgs e)
        {
            // Check for user pressing ALT+ENTER.
            if (Keyboard.Modifiers != ModifierKeys.Alt || !Keyboard.IsKeyDown(Key.Return))
                return;

            var textBox = sender as TextBox;
            if (textBox == null)
                return;

            // Puts a line break in place of the current selection, then places the caret after it.
            textBox.SelectedText = Environment.NewLine;
            textBox.SelectionStart += textBox.SelectionLength;
            textBox.SelectionLength = 0;

            // Marking the key handled stops Enter from reaching the default handling, such as a
            // default button.
            e.Handled = true;
        }
    }
}
