/*
 * Keeps this view locked while a background task runs: the BackgroundTaskChanged handler disables
 * it and opens a non-modal progress window, then reverses both when the task ends. The one window
 * reference is kept in a field, and CloseProgressWindow clears it so both branches can call it
 * safely.
 */
using System.Windows;

using SynoVex.Welnolia.Refonte.UIControls;

namespace SynoVex.Welnolia.Refonte.Views.FluxAuto
{
    /// <summary>
    /// Logique d'interaction pour FluxAutoAccesView.xaml
    /// </summary>
    public partial class FluxAutoAccesView
    {
        private Window m_ProgressWindow;

        public FluxAutoAccesView()
        {
            InitializeComponent();
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Utils.UpdateFocusedField();
        }
        private void CloseProgressWindow()
        {
            // The null check lets either branch call this when no window is open, and resetting
            // the field stops a second call from closing the same window again.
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
                // Closes any window left from an earlier start before the field is overwritten, so
                // a repeated start doesn't leave one open.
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
