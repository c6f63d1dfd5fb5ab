/*
 * Runs the author deletion dialog. Building an instance starts a background call that fetches the
 * deletion impact message and whether the author is used by subject data. Delete sends the entered
 * password to the domain service and closes the dialog with true whether or not the service
 * accepted it; m_DeleteError carries the outcome back. Execute reads that flag, removes the author
 * locally on success, and on failure warns about the password and opens a new dialog.
 */
using System;
using System.Windows;
using System.Windows.Input;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
    public class AuteurSuppressionViewModel : ViewModelBase , IHavePassword
    {
        private readonly int m_IdAuteur;
        private readonly BackgroundProcessViewModel m_BackgroundProcess;
        private string m_Text;
        /// <summary>
        /// Written only by Delete's completion callback and read by Execute once the dialog has
        /// closed.
        /// </summary>
        private bool m_DeleteError;
        private string m_Password;
        private bool m_UtilisationMatiere;

        public ICommand DeleteCommand { get; set; }

        #region construction, initialisation
        private AuteurSuppressionViewModel(int idAuteur)
        {
            // A non-empty placeholder keeps CanDelete false until the impact lookup completes.
            Text = "Recherche...";
            m_DeleteError = false;
            DeleteCommand = new DelegateCommand(Delete, CanDelete);
            m_IdAuteur = idAuteur;

            m_BackgroundProcess = new BackgroundProcessViewModel();
            // The first lambda runs the service call in the background; the second gets its result
            // and copies the impact message and the subject-usage flag into bindable properties.
            m_BackgroundProcess.Run(() =>
                                        {
                                            using (var service = ServiceFactory.CreateService<IAuteurDomainService>())
                                            {
                                                return service.Proxy.GetAuteurDeletionImpact(m_IdAuteur);
                                            }
                                        }, data =>
                                               {
                                                   Text = data.Message;
                                                   UtilisationMatiere = data.UtilisationMatiere;
                                               });
        }

        /// <summary>
        /// Returns true only after the service has confirmed the deletion; cancelling at any point
        /// returns false.
        /// </summary>
        public static bool Execute(int idAuteur)
        {
            while(true)
            {
                // A new dialog each round clears the password and fetches the impact again.
                AuteurSuppressionViewModel dlg = new AuteurSuppressionViewModel(idAuteur);
                bool delete = dlg.ExecuteDialog("AuteurSuppression", "PlainDialogWindow", "Suppression d'un auteur").GetValueOrDefault();
                if (!delete)
                    return false;

                if (delete && !dlg.m_DeleteError)
                {
                    // The server-side deletion has already succeeded here; this call handles the
                    // author on the client side.
                    AuteurViewModel.Delete(idAuteur);
                    return true;
                }

                // on réaffiche le dialogue en entrée si le mot de passe est faux
                UIVisualizerService.Show(MessageBoxKind.Warning, MessageBoxReply.OK, "Mot de passe incorrect", "Auteur non supprimé");
            }
        }

        #endregion
        #region action delete
        /// <summary>
        /// The service call is wrapped in begin/end trace calls; absent TraceLog or TraceLogPath
        /// settings are passed as empty strings.
        /// </summary>
        private void Delete()
        {
            m_BackgroundProcess.Run(() =>
                        {
                            using (var service = ServiceFactory.CreateService<IAuteurDomainService>())
                            {
                                string traceTag = "Auteur/Suppression/Supprimer";
                                WelnoliaUtility.TraceIt trace = new WelnoliaUtility.TraceIt(System.Configuration.ConfigurationManager.AppSettings["TraceLog"] ?? "",
                                    "SynoVex.Welnolia.Refonte.ViewModels.Enregistrement", System.Reflection.MethodBase.GetCurrentMethod().Name, 
                                            System.Configuration.ConfigurationManager.AppSettings["TraceLogPath"] ?? "",
                                            traceTag);
                                trace.BeginTrace();
                                bool val = service.Proxy.DeleteAuteur(m_IdAuteur, Password);
                                trace.EndTrace();
                                return val;
                            }
                        }, ok =>
                               {
                                   m_DeleteError = !ok;
                                   // The dialog always closes with true, so Execute cannot tell
                                   // failure from success by the dialog result and checks
                                   // m_DeleteError instead.
                                   this.EndDialog(true);
                               });
        }

        /// <summary>
        /// Enabled only when a password is entered, no background call is running, and the impact
        /// message is empty. A non-empty message therefore blocks deletion. The check reads m_Text
        /// rather than Text, because Text shows "(néant)" when the message is empty.
        /// </summary>
        private bool CanDelete()
        {
            return !String.IsNullOrWhiteSpace(Password) && !BackgroundProcess.IsRunning && String.IsNullOrEmpty(m_Text);
        }
        #endregion

        #region les properties
        public BackgroundProcessViewModel BackgroundProcess { get { return m_BackgroundProcess; } }

        public string Text
        {
            get
            {
                // An empty impact message is shown as "(néant)"; the field itself stays empty.
                if (!String.IsNullOrEmpty(m_Text))
                    return m_Text;
                return "(néant)";
            }
            set
            {
                if (value != m_Text)
                {
                    m_Text = value;
                    OnPropertyChanged("Text");
                }
            }
        }

        public bool UtilisationMatiere
        {
            get { return m_UtilisationMatiere; }
            set
            {
                if (value != m_UtilisationMatiere)
                {
                    m_UtilisationMatiere = value;
                    OnPropertyChanged("UtilisationMatiere");
                }
            }
        }

        /// <summary>
        /// Required by IHavePassword; it is sent as-is to DeleteAuteur and must be non-blank for
        /// CanDelete.
        /// </summary>
        public string Password
        {
            get { return m_Password; }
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
