/*
 * A window that forwards its Activated, Closing, Closed and Deactivated handlers to the
 * DataContext when it implements IWindowViewEventHandler. With any other DataContext, these
 * handlers do nothing.
 */
using SynoVex.Utility.ViewModels;
using System;
using System.Windows;

namespace SynoVex.Welnolia.Refonte.Views
{
    public partial class WindowView : Window
    {
        public WindowView()
        {
            InitializeComponent();
        }

        private void Window_Activated(object sender, EventArgs e)
        {
            (DataContext as IWindowViewEventHandler)?.OnActivated(e);
        }

        /// <summary>
        /// The CancelEventArgs is passed on, so the view model can set Cancel to keep the window
        /// open.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            (DataContext as IWindowViewEventHandler)?.OnClosing(e);
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            (DataContext as IWindowViewEventHandler)?.OnClosed(e);
        }

        private void Window_Deactivated(object sender, EventArgs e)
        {
            (DataContext as IWindowViewEventHandler)?.OnDeactivated(e);
        }
    }
}
