/*
 * While a background task runs, the control is disabled and a progress window titled for a search
 * in progress is shown; when the task ends, that window is closed and the control is enabled
 * again. The open window is held in a field so that a later notification can close it. The button
 * handler only calls Utils.UpdateFocusedField.
 */
using SynoVex.Welnolia.Refonte.UIControls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace SynoVex.Welnolia.Refonte.Views.SuiviProduction
{
    /// <summary>
    /// Interaction logic for SuiviProductionAccessView.xaml
    /// </summary>
    public partial class SuiviProductionAccessView : UserControl
    {
        /// <summary>
        /// This holds the progress window that is currently shown, or null when none is open; only
        /// CloseProgressWindow sets it back to null.
        /// </summary>
        private System.Windows.Window m_ProgressWindow;

        public SuiviProductionAccessView()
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
            if (e.BackgroundTask == true)
            {
                this.IsEnabled = false;
                // Any earlier window is closed first, so a second "task started" notification
                // leaves one progress window open rather than two.
                this.CloseProgressWindow();

                m_ProgressWindow = new SimpleProgressWindow(this, true);
                m_ProgressWindow.Title = "Recherche en cours";
                m_ProgressWindow.Show();

            }
            else
            {
                this.CloseProgressWindow();

                this.IsEnabled = true;
            }
            e.Handled = true;
        }
    }
}
