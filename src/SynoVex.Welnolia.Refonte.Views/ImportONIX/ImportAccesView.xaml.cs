/*
 * Disables this view and shows a non-modal progress window while a background task runs, then
 * closes the window and re-enables the view when the task ends. The window lives in one field,
 * which CloseProgressWindow nulls so the start and end paths can share it.
 */
using System.Windows;

using SynoVex.Welnolia.Refonte.UIControls;

namespace SynoVex.Welnolia.Refonte.Views.ImportONIX
{
    /// <summary>
    /// Logique d'interaction pour ImportAccesView.xaml
    /// </summary>
    public partial class ImportAccesView
    {
        private Window m_ProgressWindow;

        public ImportAccesView()
        {
            InitializeComponent();
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Utils.UpdateFocusedField();
        }
        private void CloseProgressWindow()
        {
            // Skipping when null lets the end branch run even if no window was opened, and
            // clearing the field makes a repeated call do nothing.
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
                // Drops any window from an earlier start first, so two start events in a row leave
                // only one window open.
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
