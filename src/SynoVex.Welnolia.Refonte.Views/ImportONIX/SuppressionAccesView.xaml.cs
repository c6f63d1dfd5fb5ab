/*
 * Disables this view and shows a non-modal progress window while a background task runs, then
 * closes it and re-enables the view once the task ends. The window is held in one field, which
 * CloseProgressWindow resets so both paths can call it.
 */
using System.Windows;

using SynoVex.Welnolia.Refonte.UIControls;

namespace SynoVex.Welnolia.Refonte.Views.ImportONIX
{
    /// <summary>
    /// Logique d'interaction pour SuppressionAccesView.xaml
    /// </summary>
    public partial class SuppressionAccesView
    {
        private Window m_ProgressWindow;

        public SuppressionAccesView()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Utils.UpdateFocusedField();
        }
        private void CloseProgressWindow()
        {
            // With no window open, the check makes this a no-op, and nulling the field stops a
            // second call from closing the same window again.
            if (this.m_ProgressWindow != null)
            {
                this.m_ProgressWindow.Close();
                this.m_ProgressWindow = null;
            }
        }

        private void UserControl_BackgroundTaskChanged(object sender, BackgroundTaskChangedEventArgs e)
        {
            if (e.BackgroundTask)
            {
                this.IsEnabled = false;
                // An existing window is closed before a new one is assigned, so back-to-back start
                // events still leave a single window.
                CloseProgressWindow();
                this.m_ProgressWindow = new SimpleProgressWindow(this, true)
                {
                    Title = "Recherche en cours",
                };
                this.m_ProgressWindow.Show();
            }
            else
            {
                CloseProgressWindow();
                this.IsEnabled = true;
            }

            e.Handled = true;
        }
    }
}
