namespace SynoVex.Welnolia.Refonte.Standalone {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.ComponentModel;

    using SynoVex.Welnolia.Refonte.Standalone.Properties;
    using SynoVex.Welnolia.Refonte.UserInterface;
    using SynoVex.Welnolia.Refonte.UIControls;
    using SynoVex.Welnolia.Refonte.ClientLayer;
    using System.Deployment.Application;
    /// <summary>
    /// Window1 is our main application window.
    /// </summary>
    public partial class Window1 : Window {
        public Window1() {
            InitializeComponent();
        }

        #region Login
        // Couille 1: cette méthode doit être appelée après l'affichage de la fenêtre car le login dialog dépend de la fenêtre
        // propriétaire pour pouvoir calculer la localisation

        /// <summary>
        /// Demande à l'utilisateur de se logguer.
        /// </summary>
        void Login() {
            // Only true or false ends the loop; a null result asks for login again.
            bool? result = false;
            while (true) {
                result = LoginDialog.DoLogin(this);

                if (result == false) // Utilisateur a cliqué sur Annuler
                {
                    // Closing from here runs Window_Closing, but Content is not yet a
                    // DesktopViewModel, so nothing is cancelled.
                    this.Close();
                    return;
                }

                if (result == true) {
                    break; // Ca semble OK on continue
                }
            }

            DesktopViewModel vm = new DesktopViewModel();
            vm.BeforeClose += DesktopViewModel_BeforeClose;
            vm.Closed += DesktopViewModel_Closed;
            this.Content = vm;
        }

        void DesktopViewModel_BeforeClose() {
            // RestoreBounds keeps the normal size even while the window is maximized or minimized.
            WPFUIVisualizerService.Default.SaveWindowBounds(WPFUIVisualizerService.GenerateWindowBoundsKey("Desktop"), this.RestoreBounds);
        }                       

        void DesktopViewModel_Closed(ViewModels.ClosableViewModel vm) {
            // Detached before Login so that each new desktop attaches its own handler only once.
            vm.Closed -= DesktopViewModel_Closed;
            SynoVex.Welnolia.Refonte.ClientLayer.Services.CredentialsManager.DeleteCredentials();
            this.Content = null;
            Login();
        }
        #endregion

        private void CheckForUpdateAndNotifyUser() {
            ApplicationDeployment appDeployment = ApplicationDeployment.CurrentDeployment;
            var updateInfo = appDeployment.CheckForDetailedUpdate();
            if (appDeployment.CheckForUpdate()) {
                MessageBox.Show(String.Format("Vous pouvez mettre l'application à jour à la version {0}", updateInfo.AvailableVersion));
                appDeployment.Update();
                MessageBox.Show("Sauvez votre travail et redémarrez l'application");
            }
        }
        #region init/closing window
        private void Window_Loaded(object sender, RoutedEventArgs e) {
            // WPF est dans le passé en matière de gestion du multi-écran
            
            var viewport = WPFUIVisualizerService.GetWorkingAreas(true)[1];
            // Centre la fenêtre sur les trois quarts de la zone de travail
            this.Left = viewport.Left + viewport.Width / 8;
            // With a 1920 by 1080 area this gives left 240, top 135, width 1440 and height 810,
            // offset by the area origin.
            this.Top = viewport.Top + viewport.Height / 8;
            this.Width = viewport.Width * 3 / 4;
            this.Height = viewport.Height * 3 / 4;
            
            // Login runs from Loaded because the dialog needs a shown owner window to place
            // itself.
            Login();
        }

        void Window_Closing(object sender, CancelEventArgs e) {
            var dvm = this.Content as DesktopViewModel;
            if (dvm != null) {
                // Comme cet evenement est déclenché par CloseCommand, si on ne désynchronise pas on aura une boucle infini
                dvm.Closed -= DesktopViewModel_Closed;
                // Passing true closes the desktop from the window; the Closed handler stays
                // detached meanwhile so logout does not restart the login.
                var closed = dvm.Close(true); // On va passer par là
                // Reattached so that a cancelled close leaves the desktop wired for logout.
                dvm.Closed += DesktopViewModel_Closed;
                e.Cancel = !closed; // Ca ne devrait pas arriver mais on est jamais trop prudent
            }
        }

        void Window_Closed(object sender, EventArgs e) {
            Application.Current.Shutdown();
        }
        #endregion
    }
}
