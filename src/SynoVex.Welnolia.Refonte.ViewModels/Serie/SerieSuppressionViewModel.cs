/*
 * Asks for a password to confirm deleting a series. Execute opens the dialog, whose view model
 * immediately starts a background lookup of the deletion impact and shows the result as Text.
 * DeleteCommand calls the service in the background with the password, records a failure in
 * m_DeleteError, and closes the dialog. On success Execute then calls SerieViewModel.Delete. On
 * failure it shows an error and opens a fresh dialog, and on cancel it returns false.
 */
using System.Configuration;
using System.Reflection;
using System.Windows.Input;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.WCF;
using ElectreUtility;
using WelnoliaUtility;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using System.Windows;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels.ServiceInterfaces;



namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
    public class SerieSuppressionViewModel : ViewModelBase, IHavePassword
    {
        private readonly int m_IdSerie;
        private readonly BackgroundProcessViewModel m_BackgroundProcess;
        private string m_Text;
        private bool m_DeleteError;
        private string m_Password;

        public static bool Execute(int idSerie)
        {
            // The loop ends only on cancel or on a successful deletion. Each wrong password opens
            // a new dialog, which runs a new impact lookup.
            while (true)
            {
                var viewModelBase = new SerieSuppressionViewModel(idSerie);

                // A dialog closed without a result counts as cancel.
                bool ok = viewModelBase.ExecuteDialog("SerieSuppression", "PlainDialogWindow", "Suppression d'une série") ?? false;

                if (!ok) 
                    return false;

                if (ok && !viewModelBase.m_DeleteError)
                {
                    // Runs only after the service reported that the deletion succeeded.
                    SerieViewModel.Delete(idSerie);
                    return true;
                }
                else
                    UIVisualizerService.Show(MessageBoxKind.Error, MessageBoxReply.OK, "Mot de passe incorrect", "Série non supprimé");
            }
        }

        public ICommand DeleteCommand { get; set; }


        #region Constructor

        private SerieSuppressionViewModel(int idSerie)
        {
            // The placeholder makes m_Text non-empty, so deletion stays disabled until the impact
            // lookup replaces it.
            Text = "Recherche...";
            m_DeleteError = false;

            // Command
            DeleteCommand = new DelegateCommand(Delete, CanDelete);

            m_IdSerie = idSerie;
            m_BackgroundProcess = new BackgroundProcessViewModel();
            // The service's impact text replaces the placeholder once the lookup finishes.
            m_BackgroundProcess.Run(() =>
                {
                    using (var serv = ServiceFactory.CreateService<ISerieDomainService>())
                        return serv.Proxy.GetSerieDeletionImpact(m_IdSerie);
                },
                text => { Text = text; });
        }

        #endregion

        #region Delete

        private void Delete()
        {
            m_BackgroundProcess.Run(() =>
                {
                    using (var serv = ServiceFactory.CreateService<ISerieDomainService>())
                    {
                        string action = "Serie/Suppression/Supprimer";
                        var trace = new TraceIt(ConfigurationManager.AppSettings["TraceLog"] ?? "",
                            "SynoVex.Electre.Refonte.ViewModels.Enregistrement",
                            MethodBase.GetCurrentMethod().Name,
                            ConfigurationManager.AppSettings["TraceLogPath"] ?? "",
                            action);
                        // The trace covers only the DeleteSerie call.
                        trace.BeginTrace();
                        bool deleted = serv.Proxy.DeleteSerie(m_IdSerie, Password);
                        trace.EndTrace();
                        return deleted;
                    }
                },
                ok =>
                {
                    // The dialog closes with true even when the deletion failed. m_DeleteError
                    // carries the real outcome, so Execute can tell a wrong password from success.
                    m_DeleteError = !ok;
                    this.EndDialog(true);
                });
        }
        #endregion


        /// <summary>
        /// Deletion needs a non-blank password, no background work running, and an empty impact
        /// text. For example, a lookup that returns any non-empty description keeps the command
        /// disabled, while an empty or null result enables it once a password is typed.
        /// </summary>
        private bool CanDelete()
        {
            return !string.IsNullOrWhiteSpace(Password)
                && !BackgroundProcess.IsRunning
                && string.IsNullOrEmpty(m_Text);
        }

        public BackgroundProcessViewModel BackgroundProcess
        {
            get { return m_BackgroundProcess; }
        }

        #region Text

        public string Text
        {
            // An empty text is displayed as "(néant)". CanDelete reads the field rather than this
            // property, so the displayed label does not count as impact text.
            get { return string.IsNullOrEmpty(m_Text) ? "(néant)" : m_Text; }
            set
            {
                if (value != m_Text)
                {
                    m_Text = value;
                    OnPropertyChanged("Text");
                }
            }

        }
        #endregion

        #region Password

        /// <summary>
        /// Sent to DeleteSerie exactly as entered.
        /// </summary>
        public string Password
        {
            get
            {
                return m_Password;
            }
            set
            {
                if (value != m_Password)
                {
                    m_Password = value;
                    OnPropertyChanged("Password");
                }
            }
        }

        #endregion


    }
}
