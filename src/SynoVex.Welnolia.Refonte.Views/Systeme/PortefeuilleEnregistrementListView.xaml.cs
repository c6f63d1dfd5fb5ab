/*
 * This view is locked while a background task runs, with a progress window titled for a search in
 * progress shown meanwhile. When the task ends, the window is closed and the view is enabled
 * again. The window is kept in one field, which CloseProgressWindow clears, so each start and end
 * notification acts on the same instance.
 */
using SynoVex.Welnolia.Refonte.UIControls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace SynoVex.Welnolia.Refonte.Views.Systeme
{
    /// <summary>
    /// Interaction logic for PortefeuilleEnregistrementListView.xaml
    /// </summary>
    public partial class PortefeuilleEnregistrementListView : UserControl
    {
        private System.Windows.Window m_ProgressWindow;

        public PortefeuilleEnregistrementListView()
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
            if (e.BackgroundTask == true)
            {
                this.IsEnabled = false;
                // Closing a window that is still open before creating a new one keeps at most one
                // progress window alive if the start notification arrives twice.
                this.CloseProgressWindow();

                m_ProgressWindow = new SimpleProgressWindow(this, false);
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
