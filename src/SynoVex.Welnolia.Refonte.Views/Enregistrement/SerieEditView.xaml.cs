/*
 * While a background task runs, this view is disabled and shows a non-modal progress window titled
 * for a search. When the task ends, it closes the window and re-enables itself. One field holds
 * the open window between the two events.
 */
using SynoVex.Welnolia.Refonte.UIControls;
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Enregistrement
{
    public partial class SerieEditView : UserControl
    {
        /// <summary>
        /// Null whenever no progress window is open; CloseProgressWindow resets it so a second
        /// close does nothing.
        /// </summary>
        private Window m_ProgressWindow;

        public SerieEditView()
        {
            InitializeComponent();
        }

        private void CloseProgressWindow()
        {
            if(m_ProgressWindow != null)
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
                // Closes any window left from an earlier start, so two starts in a row leave only
                // one window open.
                CloseProgressWindow();
                m_ProgressWindow = new SimpleProgressWindow(this, false) { Title = "Recherche en cours" };
                m_ProgressWindow.Show();
            }
            else
            {
                CloseProgressWindow();
                IsEnabled = true;
            }
        }
	}
}
