/*
 * Code-behind that, on a background-task notification, disables the control and shows a loading
 * progress window while the task runs, then closes the window and re-enables the control when it
 * ends.
 */
using System.Windows.Controls;
using SynoVex.Welnolia.Refonte.UIControls;

namespace SynoVex.Welnolia.Refonte.Views.Blob
{
    /// <summary>
    /// Interaction logic for HtmlXmlView.xaml
    /// </summary>
    public partial class HtmlXmlView : UserControl
    {
        private System.Windows.Window m_ProgressWindow;

        public HtmlXmlView()
        {
            InitializeComponent();
        }

        private void CloseProgressWindow()
        {
            if (m_ProgressWindow != null)
            {
                m_ProgressWindow.Close();
                // Clearing the field makes a repeat close do nothing.
                m_ProgressWindow = null;
            }
        }
        private void UserControl_BackgroundTaskChanged(object sender, BackgroundTaskChangedEventArgs e)
        {
            if (e.BackgroundTask)
            {
                IsEnabled = false;
                // Replaces any window still open from an earlier start notification.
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
