/*
 * Attached property that runs a command whenever a TreeView's selected item changes, passing the
 * newly selected item to it. A non-null command subscribes to SelectedItemChanged and null
 * unsubscribes. The handler reads the current command at each event, and targets other than a
 * TreeView are ignored.
 */
#region using directives

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

#endregion

namespace SynoVex.Welnolia.Refonte.UIControls
{
    public static class TreeViewBehavior
    {
        public static readonly DependencyProperty SelectedItemChangedCommandProperty =
            DependencyProperty.RegisterAttached("SelectedItemChangedCommand", typeof (ICommand), typeof (TreeViewBehavior),
                new FrameworkPropertyMetadata((PropertyChangedCallback) OnSelectedItemChanged));

        public static void SetSelectedItemChangedCommand(DependencyObject target, ICommand value)
        {
            target.SetValue(SelectedItemChangedCommandProperty, value);
        }

        private static void OnSelectedItemChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            var treeView = depObj as TreeView;
            if (treeView == null)
            {
                return;
            }
            // Replacing one command with another leaves the single subscription in place, because
            // only changes to or from null alter it.
            if (e.NewValue != null && e.OldValue == null)
            {
                treeView.SelectedItemChanged += OnTreeViewSelectedItemChanged;
            }
            else if (e.NewValue == null && e.OldValue != null)
            {
                treeView.SelectedItemChanged -= OnTreeViewSelectedItemChanged;
            }
        }

        private static void OnTreeViewSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var command = (ICommand) ((DependencyObject) sender).GetValue(SelectedItemChangedCommandProperty);
            if (command != null)
            {
                // The command receives the newly selected item, not the TreeView.
                command.Execute(e.NewValue);
            }
        }
    }
}
