/*
 * Locks the control and opens a progress window titled "Recherche en cours" when a background task
 * starts, then closes that window and unlocks the control when the task stops. A single window
 * field links the handler to CloseProgressWindow, and closing before each new window means no more
 * than one stays open.
 */
using SynoVex.Welnolia.Refonte.UIControls;
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Lot
{
    /// <summary>
    /// Logique d'interaction pour LotAccesView.xaml
    /// </summary>
    public partial class LotAccesView : UserControl
    {
        /// <summary>
        /// Null whenever no progress window is open.
        /// </summary>
        private Window m_ProgressWindow;
        
        public LotAccesView()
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
