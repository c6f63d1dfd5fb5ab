/*
 * Code-behind for a search view that moves keyboard focus to the first focusable child of its grid
 * each time the grid becomes visible, using two queued dispatcher calls.
 */
using System.Windows;
using System.Windows.Controls;
using System;

using SynoVex.Welnolia.Refonte.UIControls;

namespace SynoVex.Welnolia.Refonte.Views.Serie
{
    /// <summary>Interaction logic for SerieSimpleSearchView.xaml</summary>
    public partial class SerieSimpleSearchView : UserControl
    {

        public SerieSimpleSearchView()
        {
            InitializeComponent();
        }

        // Declare delegate
        public delegate void MySetFocusDelegate(IInputElement sender);

         private void Grid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only the change to visible queues a focus move; hiding the grid does nothing.
            if (((Grid)sender).IsVisible == true)
            {
                // Defers the search for a child until the visibility change has been handled.
                this.Dispatcher.BeginInvoke(new MySetFocusDelegate(MySetFocus), (IInputElement)sender);
            }
        }

        private void MySetFocus(IInputElement sender)
        {
            var child = FirstFocusedElementExtension.GetFirstFocusableChild(sender);
            // Focus is queued once more instead of being called directly.
            this.Dispatcher.BeginInvoke(new Func<bool>(child.Focus));
        }

    }
}
