/*
 * Locks this view while a background task runs by disabling it and showing a non-modal progress
 * window, and undoes both when the task ends. A single field holds the window, and
 * CloseProgressWindow clears it so the two branches can share it.
 */
using System.Windows;

using SynoVex.Welnolia.Refonte.UIControls;

namespace SynoVex.Welnolia.Refonte.Views.ImportONIX
{
    /// <summary>
    /// Logique d'interaction pour MouvementAccesView.xaml
    /// </summary>
    public partial class MouvementAccesView
    {
        private Window m_ProgressWindow;

        public MouvementAccesView()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Utils.UpdateFocusedField();
        }
        private void CloseProgressWindow()
        {
            // The null test makes closing harmless when nothing is open, and nulling the field
            // keeps a later call from closing the same window twice.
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
                // Any earlier window is closed before the field is replaced, so a second start
                // event cannot leave an orphan window on screen.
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
