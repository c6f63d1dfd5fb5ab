/*
 * Code-behind that, while a background task is reported running, disables the list view and shows
 * a loading progress window, then closes the window and re-enables the view when the task ends.
 */
using System.Windows;
using System.Windows.Controls;
using SynoVex.Welnolia.Refonte.UIControls;

namespace SynoVex.Welnolia.Refonte.Views.Serie
{
    /// <summary>
    /// Interaction logic for SyntheseSerieListView.xaml
    /// </summary>
    public partial class SyntheseSerieListView : UserControl
    {
        /// <summary>
        /// The current progress window, or null when no task is running.
        /// </summary>
        private Window m_ProgressWindow;
        public SyntheseSerieListView()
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
                // Closes any window left from an earlier start, so its reference is not lost.
                CloseProgressWindow();
                m_ProgressWindow = new SimpleProgressWindow(this, false) { Title = "Chargement en cours" };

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
