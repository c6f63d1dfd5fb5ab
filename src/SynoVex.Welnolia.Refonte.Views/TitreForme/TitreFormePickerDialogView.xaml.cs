/*
 * Code-behind for a picker control that, while a background task runs, disables itself and shows a
 * progress window titled for a search, then closes it and re-enables itself when the task ends.
 */
using System.Windows;
using System.Windows.Controls;
using SynoVex.Welnolia.Refonte.UIControls;

namespace SynoVex.Welnolia.Refonte.Views.TitreForme
{
	/// <summary>
	/// Logique d'interaction pour TitreFormePickerDialogView.xaml
	/// </summary>
	public partial class TitreFormePickerDialogView : UserControl
    {
        /// <summary>
        /// The open progress window, or null when none is shown.
        /// </summary>
        private Window m_ProgressWindow;

        public TitreFormePickerDialogView()
		{
			InitializeComponent();
		}

        private void CloseProgressWindow()
        {
            if (m_ProgressWindow != null)
            {
                m_ProgressWindow.Close();
                // Clearing the reference makes a second call do nothing.
                m_ProgressWindow = null;
            }
        }
        private void UserControl_BackgroundTaskChanged(object sender, BackgroundTaskChangedEventArgs e)
        {
            if (e.BackgroundTask)
            {
                IsEnabled = false;
                // Closing any earlier window first keeps two consecutive start notifications from
                // leaving a window open.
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
