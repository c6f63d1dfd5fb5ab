using System.Windows;
using System.Windows.Controls;
using SynoVex.Welnolia.Refonte.UIControls;
using System.Reflection;

namespace SynoVex.Welnolia.Refonte.Views
{
    /// <summary>
    /// Logique d'interaction pour FicheListView.xaml
    /// </summary>
    public partial class FicheListView : UserControl
    {
        private Window m_ProgressWindow;

        public FicheListView()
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
            if (e.BackgroundTask)
            {
                // The progress window's auto-focus flag is set only when the DataContext type
                // exposes a DesactivateAutoFocusInProgressWindow property, whatever that
                // property's value is. A null DataContext throws here.
                bool isQuery = DataContext.GetType().GetProperty("DesactivateAutoFocusInProgressWindow") != null;

                // The view stays disabled until the matching end notification arrives.
                IsEnabled = false;
                // Any earlier window is closed before a new one is created, so only one is ever
                // referenced.
                CloseProgressWindow();

                // Show the progress window no matter whether the main app shows one too.
                // Do not do that on the main thread or a overlay window will be picked 
                // up by the other thread, whereas this window has to be the main app.
                m_ProgressWindow = new SimpleProgressWindow(this, isQuery)
                                                {
                                                    Title = "Recherche en cours"
                                                };

                m_ProgressWindow.Show();
            }
            else
            {
                // The window is closed before the view is re-enabled.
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
