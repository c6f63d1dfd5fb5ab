using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SynoVex.Welnolia.Refonte.UIControls
{
    /// <summary>
    /// Represents a <see cref="TextBox"/> that selects all of its text when it acquires keyboard focus.
    /// </summary>
    public class SelectOnFocusTextBox : TextBox
    {
        /// <summary>
        /// Raises the <see cref="Control.GotFocus"/> event.
        /// </summary>
        /// <param name="e">Event data for the event.</param>
        protected override void OnGotFocus( RoutedEventArgs e )
        {
            // necessary because some other focus event is invoked after GotFocus
            // and if SelectAll() is invoked synchronously, it gets cleared out
            this.Dispatcher.BeginInvoke( (System.Action) SelectAll );
            base.OnGotFocus( e );
        }

        /// <summary>
        /// Raises the <see cref="UIElement.PreviewMouseLeftButtonDown"/> event.
        /// </summary>
        /// <param name="e">Event data for the event.</param>
        protected override void OnPreviewMouseLeftButtonDown( System.Windows.Input.MouseButtonEventArgs e )
        {
            // The first click on an unfocused box is swallowed and replaced by an explicit Focus
            // call. Otherwise the click would place the caret and undo the select-all queued from
            // OnGotFocus.
            if ( !this.IsKeyboardFocusWithin )
            {
                e.Handled = true;
                this.Focus();
            }
        }
    }
}
