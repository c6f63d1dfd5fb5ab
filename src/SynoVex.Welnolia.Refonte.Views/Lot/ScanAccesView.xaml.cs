/*
 * While a background task runs, the control is disabled and a progress window titled "Recherche en
 * cours" is shown; when the task ends, the window closes and the control is enabled again. One
 * window field is shared between the handler and CloseProgressWindow, and because any old window
 * is closed first, only one can be open.
 */
using SynoVex.Welnolia.Refonte.UIControls;
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Lot
{
    /// <summary>
    /// Logique d'interaction pour ScanAccesView.xaml
    /// </summary>
    public partial class ScanAccesView : UserControl
    {
        /// <summary>
        /// Null whenever no progress window is open.
        /// </summary>
        private Window m_ProgressWindow;

        public ScanAccesView()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Utils.UpdateFocusedField();
        }

        private void CloseProgressWindow()
        {
            if (m_ProgressWindow != null)
            {
                m_ProgressWindow.Close();
                m_ProgressWindow = null;
            }
        }

        private void UserControl_BackgroundTaskChanged(object sender, BackgroundTaskChangedEventArgs e)
        {
            if (e.BackgroundTask)
            {
                IsEnabled = false;
                // Drops any window left by an earlier start before creating a new one.
                CloseProgressWindow();
                m_ProgressWindow = new SimpleProgressWindow(this, true)
                {
                    Title = "Recherche en cours"
                };
                m_ProgressWindow.Show();
            }
            else
            {
                CloseProgressWindow();
                IsEnabled = true;
            }
            e.Handled = true;
        }
    }
}
