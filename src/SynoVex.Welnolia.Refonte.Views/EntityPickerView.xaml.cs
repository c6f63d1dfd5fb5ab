using System.Windows;
using System.Windows.Controls;
using SynoVex.Welnolia.Refonte.UIControls;
using SynoVex.Welnolia.Refonte.ViewModels;

namespace SynoVex.Welnolia.Refonte.Views
{
    /// <summary>
    /// Logique d'interaction pour EntityPickerView.xaml
    /// </summary>
    public partial class EntityPickerView : UserControl
    {
        /// <summary>
        /// At most one progress window is open at a time; this field is cleared whenever it closes.
        /// </summary>
        private Window m_ProgressWindow;

        public EntityPickerView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clicking the button first pushes the focused field's pending value through to its
        /// binding.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Utils.UpdateFocusedField();
        }

        /// <summary>
        /// Closing twice is harmless because the field is reset to null after the first close.
        /// </summary>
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
            // While the task runs the whole view is disabled, and it is re-enabled only once the
            // window has closed.
            if (e.BackgroundTask)
            {
                IsEnabled = false;
                // Closing any earlier window first keeps a repeated start notification from
                // leaving an orphan window.
                CloseProgressWindow();

                // Show the progress window no matter whether the main app shows one too.
                // Do not do that on the main thread or a overlay window will be picked 
                // up by the other thread, whereas this window has to be the main app.
                m_ProgressWindow = new SimpleProgressWindow(this, false)
                                                {
                                                    Title = "Recherche en cours"
                                                };

                m_ProgressWindow.Show();
            }
            else
            {
                CloseProgressWindow();

                IsEnabled = true;
            }

            // Sometimes the below logic blows up because it is handled earlier by
            // an encapsulating view which does not have the WaitCursor() extension enabled.
            // Therefore, handle the event (stop bubbling) here.
            e.Handled = true;
        }
    }
}
