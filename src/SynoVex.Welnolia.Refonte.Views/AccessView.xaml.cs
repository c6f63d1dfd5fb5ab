using System.Windows.Controls;
using System.Windows;
using SynoVex.Welnolia.Refonte.UIControls;

namespace SynoVex.Welnolia.Refonte.Views
{
    /// <summary>
    /// Logique d'interaction pour AccessView.xaml
    /// </summary>
    public partial class AccessView : UserControl
    {
        /// <summary>
        /// La fenêtre "en recherche".
        /// </summary>
        private Window m_ProgressWindow;

        #region Constructeurs

        /// <summary>
        /// The form reacts to background tasks raised by descendants through the attached
        /// BackgroundTaskChanged event.
        /// </summary>
        public AccessView()
        {
            InitializeComponent();
        }

        #endregion
        #region Evénements

        /// <summary>
        /// Clic sur un bouton (Réinitialiser, Rechercher) : on met à jour les éventuels champs contenant du texte mais encore pas saisis.
        /// </summary>
		private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Pushes any text typed but not yet committed in the focused field to its binding
            // before the button's command runs.
            Utils.UpdateFocusedField();
        }
        #endregion
        #region Aide aux événements

        /// <summary>
        /// Ferme la fenêtre de progression.
        /// </summary>
        private void CloseProgressWindow()
        {
            // Safe to call repeatedly; the field is cleared so a later call never closes an
            // already closed window.
            if (m_ProgressWindow != null)
            {
                m_ProgressWindow.Close();
                m_ProgressWindow = null;
            }
        }

        /// <summary>
        /// Tâche de fond (affichage fenêtre "en recherche").
        /// </summary>
        private void UserControl_BackgroundTaskChanged(object sender, BackgroundTaskChangedEventArgs e)
        {
            // The form is disabled before the window opens so no input reaches it while the search
            // runs.
            if (e.BackgroundTask)
            {
                IsEnabled = false;
                // Any window left from an earlier start is closed first, so two starts in a row
                // never leave an orphaned window.
                CloseProgressWindow();
                m_ProgressWindow = new SimpleProgressWindow(this, false)
                {
                    Title = "Recherche en cours"
                };
                m_ProgressWindow.Show();
            }
            else
            {
                // The window is closed before the form is enabled again, in the reverse order of
                // the start branch.
                CloseProgressWindow();
                IsEnabled = true;
            }

            // Marked handled so enclosing views do not also react to the same background task
            // change.
            e.Handled = true;
        }
        #endregion
    }
}
