/*
 * Disables the control and shows a progress window titled "Recherche en cours" while a background
 * task runs, then closes the window and re-enables the control when the task ends. The event
 * handler and CloseProgressWindow share one window reference, and closing it before each new
 * window keeps at most one open.
 */
using SynoVex.Welnolia.Refonte.UIControls;
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Isu
{
    /// <summary>
    /// Logique d'interaction pour IsuAccessView.xaml
    /// </summary>
    public partial class IsuAccessView : UserControl
    {
        /// <summary>
        /// Null whenever no progress window is open.
        /// </summary>
        private Window m_ProgressWindow;

        public IsuAccessView()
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
                m_ProgressWindow = new SimpleProgressWindow(this, false)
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
