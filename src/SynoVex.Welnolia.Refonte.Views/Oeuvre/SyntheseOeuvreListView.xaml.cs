/*
 * Code-behind for a list view that locks itself while a background task runs. A start event
 * disables the control and opens one non-modal loading progress window. An end event closes that
 * window and enables the control again. The single window reference is shared with
 * CloseProgressWindow, which sets it back to null after closing. Unlike the picker view, the
 * handler also marks the event as handled.
 */
using System.Windows;
using System.Windows.Controls;

using SynoVex.Welnolia.Refonte.UIControls;

namespace SynoVex.Welnolia.Refonte.Views.Oeuvre
{
    /// <summary>
    /// Interaction logic for SyntheseOeuvreListView.xaml
    /// </summary>
    public partial class SyntheseOeuvreListView : UserControl
    {
        #region Fields (1) 

        /// <summary>
        /// Null whenever no progress window is open.
        /// </summary>
        Window m_ProgressWindow;

        #endregion Fields 

        #region Constructors (1) 

        public SyntheseOeuvreListView()
        {
            InitializeComponent();
        }

        #endregion Constructors 

        #region Methods (2) 

        // Private Methods (2) 

        private void CloseProgressWindow()
        {
            if (m_ProgressWindow != null)
            {
                m_ProgressWindow.Close();
                // Resetting to null makes repeated calls harmless and lets the next start event
                // open a fresh window.
                m_ProgressWindow = null;
            }
        }

        private void UserControl_BackgroundTaskChanged(object sender, BackgroundTaskChangedEventArgs e)
        {
            if (e.BackgroundTask)
            {
                this.IsEnabled = false;

                // Closing first keeps a repeated start event from leaving an earlier window open.
                CloseProgressWindow();
                m_ProgressWindow = new SimpleProgressWindow(this, false)
                {
                    Title = "Chargement en cours"
                };
                m_ProgressWindow.Show();
            }
            else
            {
                CloseProgressWindow();
                this.IsEnabled = true;
            }
            // Set on both branches, so the event is flagged as dealt with whether the task started
            // or ended.
            e.Handled = true;
        }

        #endregion Methods 
    }
}
