/*
 * Code-behind for a picker control that locks itself while a background task runs. When the task
 * starts, the control is disabled and a non-modal progress window titled for a search is opened.
 * When the task ends, that window is closed and the control is enabled again. The one progress
 * window reference is the state shared between the handler and CloseProgressWindow. A button click
 * forwards to Utils.UpdateFocusedField.
 */
using System.Windows;
using System.Windows.Controls;

using SynoVex.Welnolia.Refonte.UIControls;

namespace SynoVex.Welnolia.Refonte.Views.Oeuvre
{
    /// <summary>
    /// Interaction logic for OeuvrePickerView.xaml
    /// </summary>
    public partial class OeuvrePickerView : UserControl
    {
        #region Fields (1) 

        /// <summary>
        /// Null whenever no progress window is open, so CloseProgressWindow can be called at any
        /// time.
        /// </summary>
        Window m_ProgressWindow;

        #endregion Fields 

        #region Constructors (1) 

        public OeuvrePickerView()
        {
            InitializeComponent();
        }

        #endregion Constructors 

        #region Methods (3) 

        // Private Methods (3) 

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Utils.UpdateFocusedField();
        }

        private void CloseProgressWindow()
        {
            if (m_ProgressWindow != null)
            {
                m_ProgressWindow.Close();
                // Clearing the reference after closing makes a second call do nothing, so the
                // window is never closed twice.
                m_ProgressWindow = null;
            }
        }

        private void UserControl_BackgroundTaskChanged(object sender, BackgroundTaskChangedEventArgs e)
        {
            if (e.BackgroundTask)
            {
                // Input stays blocked until the end-of-task branch re-enables the control.
                this.IsEnabled = false;

                // Closes any window left from an earlier start event, so two progress windows
                // never stay open together.
                CloseProgressWindow();
                m_ProgressWindow = new SimpleProgressWindow(this, false)
                {
                    Title = "Recherche en cours"
                };
                m_ProgressWindow.Show();
            }
            else
            {
                CloseProgressWindow();
                this.IsEnabled = true;
            }
        }

        #endregion Methods 
    }
}
