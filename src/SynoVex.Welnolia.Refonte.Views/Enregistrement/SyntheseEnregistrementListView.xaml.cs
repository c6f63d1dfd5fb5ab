/*
 * While a background task runs, this view is disabled and shows a non-modal progress window titled
 * for loading. When the task ends, it closes that window and re-enables itself. A single field
 * keeps the open window between the start and end events, and each change is marked handled.
 */
using SynoVex.Welnolia.Refonte.UIControls;
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Enregistrement
{
    public partial class SyntheseEnregistrementListView : UserControl
    {
        private Window m_ProgressWindow;

        public SyntheseEnregistrementListView()
        {
            InitializeComponent();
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
                // A repeated start first closes the previous window, so at most one window is
                // tracked.
                CloseProgressWindow();
                m_ProgressWindow = new SimpleProgressWindow(this, false) { Title = "Chargement en cours" };
                m_ProgressWindow.Show();
            }
            else
            {
                CloseProgressWindow();
                IsEnabled = true;
            }
            // Set for both start and end, so handlers that honour Handled skip this event after
            // this view reacts.
            e.Handled = true;
        }
    }
}
