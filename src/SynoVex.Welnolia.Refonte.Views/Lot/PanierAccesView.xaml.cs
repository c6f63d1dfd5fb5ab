/*
 * Locks the view while a background task runs and shows a progress window titled "Recherche en
 * cours". The view is re-enabled and the window closed when the task ends.
 */
using System.Windows;
using System.Windows.Controls;
using SynoVex.Welnolia.Refonte.UIControls;
using SynoVex.Welnolia.Refonte.MVVM.Shared.ServiceInterfaces;

namespace SynoVex.Welnolia.Refonte.Views.Lot
{
    /// <summary>
    /// Interaction logic for PanierAccesView.xaml
    /// </summary>
    public partial class PanierAccesView 
    {
        public PanierAccesView()
        {
            InitializeComponent();
        }

        Window m_ProgressWindow;

        /// <summary>
        /// Clearing the reference after closing lets repeated calls do nothing.
        /// </summary>
        void CloseProgressWindow()
        {
            if (m_ProgressWindow != null)
            {
                m_ProgressWindow.Close();
                m_ProgressWindow = null;
            }
        }

        private void UserControl_BackgroundTaskChanged(object sender, BackgroundTaskChangedEventArgs e)
        {
            //Put UI controls in state to forbid user interaction during background task
            if (e.BackgroundTask)
            {
                IsEnabled = false;   //Disable 
                // Any earlier window is closed first, so only one progress window is held at a
                // time.
                CloseProgressWindow();
                m_ProgressWindow = new SimpleProgressWindow(this, true) { Title = "Recherche en cours" };
                m_ProgressWindow.Show();
            }
            else
            {
                CloseProgressWindow();
                IsEnabled = true;
            }
            // Marking the event handled stops it from travelling further up the element tree.
            e.Handled = true;
        }
    }
}
