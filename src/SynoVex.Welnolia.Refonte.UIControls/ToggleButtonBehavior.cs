/*
 * Attached properties that run a command when a ToggleButton becomes checked. Setting the command
 * subscribes to the button's Checked event, and clearing it to null unsubscribes. On each Checked
 * event the handler reads the current command and its parameter from the button, so either can be
 * changed later without resubscribing. Unchecking runs nothing, and targets other than a
 * ToggleButton are ignored.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace SynoVex.Welnolia.Refonte.UIControls
{
    public static class ToggleButtonBehavior
    {

        public static readonly DependencyProperty CheckedStatusChangedCommandProperty =
            DependencyProperty.RegisterAttached("CheckedStatusChangedCommand", typeof(ICommand), typeof(ToggleButtonBehavior),
                                                new FrameworkPropertyMetadata((PropertyChangedCallback)OnCheckedStatusChanged));

        public static readonly DependencyProperty CheckedStatusChangedCommandParameterProperty =
            DependencyProperty.RegisterAttached("CheckedStatusChangedCommandParameter", typeof(object), typeof(ToggleButtonBehavior));

        public static void SetCheckedStatusChangedCommand(DependencyObject target, ICommand value)
        {
            target.SetValue(CheckedStatusChangedCommandProperty, value);
        }

        public static void SetCheckedStatusChangedCommandParameter(DependencyObject target, object value)
        {
            target.SetValue(CheckedStatusChangedCommandParameterProperty, value);
        }

        private static void OnCheckedStatusChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            var element = depObj as ToggleButton;
            if (element == null)
            {
                return;
            }
            // Only null-to-command and command-to-null changes touch the subscription, so swapping
            // one command for another never attaches the handler twice.
            if (e.NewValue != null && e.OldValue == null)
            {
                element.Checked += OnButtonCheckedStatusChanged;
            }
            else if (e.NewValue == null && e.OldValue != null)
            {
                element.Checked -= OnButtonCheckedStatusChanged;
            }
        }

        private static void OnButtonCheckedStatusChanged(object sender, RoutedEventArgs e)
        {
            var element = (DependencyObject)sender;
            var command = (ICommand)element.GetValue(CheckedStatusChangedCommandProperty);
            if (command != null)
            {
                // An unset parameter is passed to the command as null.
                command.Execute(element.GetValue(CheckedStatusChangedCommandParameterProperty));
            }
        }

    }
}
