/*
 * Code-behind whose button click calls Utils.UpdateFocusedField and whose background-task
 * notification disables the control and shows a search progress window while a task runs, then
 * closes it and re-enables the control when the task ends.
 */
using SynoVex.Welnolia.Refonte.UIControls;
using SynoVex.Utility.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Blob
{
    /// <summary>
    /// Interaction logic for BlobPickerView.xaml
    /// </summary>
    public partial class BlobPickerView : UserControl
    {
        /// <summary>
        /// The open progress window, or null; it is set only while a background task is reported
        /// running.
        /// </summary>
        private Window m_ProgressWindow;

        public BlobPickerView()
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
                // Any earlier window is closed first, so a second start notification does not
                // leave one open with its reference lost.
                CloseProgressWindow();
                m_ProgressWindow = new SimpleProgressWindow(this, false) { Title = "Recherche en cours" };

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
