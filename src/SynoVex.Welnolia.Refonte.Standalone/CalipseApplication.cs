namespace SynoVex.Welnolia.Refonte.Standalone {
    using System.Windows;
    using SynoVex.Welnolia.Refonte.ViewModels;
    using SynoVex.Welnolia.Refonte.UserInterface;
    using System.Threading;
    using System.Globalization;
    using System.Windows.Markup;
    
    /// <summary>
    /// Interaction logic for CalipseApp.xaml
    /// </summary>
    public partial class CalipseApplication : Application {
        
        public CalipseApplication() {
            // The window closes itself when login is cancelled, so shutdown is left to the Closed
            // handler rather than to the last window closing.
            this.ShutdownMode = System.Windows.ShutdownMode.OnExplicitShutdown;
            // Assure d'avoir des informations claires en cas d'erreur quelconque
            ExceptionDiagnostics.InstallHandlers();
            
            // Le français est un langage que nous comprenons tous :-)
            var culture = CultureInfo.GetCultureInfo("fr-FR");
            // Both cultures are set on this thread only, before any window is created, so
            // resources and formatting on the UI thread use fr-FR.
            Thread.CurrentThread.CurrentUICulture = culture;
            Thread.CurrentThread.CurrentCulture = culture;
            
            // Attache le langage par défaut à la culture. Cela aura pour effet 
            // de formatter les dates et nombres en fonction de la culture.
            FrameworkElement.LanguageProperty.OverrideMetadata(
                 typeof(FrameworkElement),
                 new FrameworkPropertyMetadata(
                    XmlLanguage.GetLanguage(culture.IetfLanguageTag)));
        }

        protected override void OnStartup(System.Windows.StartupEventArgs e) {
            // The command is added after base startup so that bindings in later windows can find
            // it by this key.
            base.OnStartup(e);
            // Pour permettre de lier la commande de création de fiche à un bouton
            Resources.Add("Command.CreateEntityFiche", GlobalCommands.CreateEntityFicheCommand);
        }
    }
}
