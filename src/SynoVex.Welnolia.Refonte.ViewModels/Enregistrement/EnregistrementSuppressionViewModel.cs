/*
 * Runs the confirmation dialog for deleting a record. Execute creates the view model, whose
 * constructor starts a background call to GetEnregistrementDeletionImpact. When that text arrives,
 * it is stored in Text and the modal "EnregistrementSuppressionView" is shown bound to this
 * instance. In the dialog, DeleteCommand calls DeleteEnregistrement with the typed password,
 * stores the returned text and ends the dialog with true. After a true result with non-null Text,
 * EnregistrementViewModel.Delete runs and the static evt_BackgroundProcessCompleted event is
 * raised.
 */
using System;
using System.Windows;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using WelnoliaUtility;
using System.Configuration;
using System.Reflection;
using TraceIt = WelnoliaUtility.TraceIt;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class EnregistrementSuppressionViewModel : ViewModelBase, IHavePassword
    {
        public delegate void BackgroundProcessCompletedEventHandler(object sender, EventsArgs<Boolean> args);
        /// <summary>
        /// Static, so subscribers hear completions from every instance and stay referenced until
        /// they unsubscribe.
        /// </summary>
        public static event BackgroundProcessCompletedEventHandler evt_BackgroundProcessCompleted;
        private readonly int m_IdEnregistrement;
        /// <summary>
        /// Shared by the impact lookup and the delete call. Its IsRunning state disables
        /// DeleteCommand while either call is in progress.
        /// </summary>
        private readonly BackgroundProcessViewModel m_BackgroundProcess;

        private string m_Text;
        private string m_Password;
        private ICommand m_DeleteCommand;

        private static IUIVisualizerService service;

        #region COTOR
        /// <summary>
        /// Private, so the dialog flow can only be started through Execute.
        /// </summary>
        private EnregistrementSuppressionViewModel(int idEnregistrement)
        {
            m_IdEnregistrement = idEnregistrement;

            m_BackgroundProcess = new BackgroundProcessViewModel();
            // The first delegate produces the impact text and the second receives it. The dialog
            // is shown only from the second, after Text is set.
            m_BackgroundProcess.Run(() =>
            {
                using (var serviceHolder = ServiceFactory.CreateService<IEnregistrementDomainService>())
                    return serviceHolder.Proxy.GetEnregistrementDeletionImpact(m_IdEnregistrement);
            }, text =>
            {
                Text = text;
                m_BackgroundProcess_completed(this, idEnregistrement);
            });
        }
        /// <summary>
        /// Always returns true, whatever the user decides. The outcome is reported only through
        /// evt_BackgroundProcessCompleted.
        /// </summary>
        public static bool Execute(int idEnregistrement)
        {
            service = ViewModelBase.Resolve<IUIVisualizerService>();
            EnregistrementSuppressionViewModel vm = new EnregistrementSuppressionViewModel(idEnregistrement);
            return true;
        }
        #endregion

        /// <summary>
        /// vm is the instance that built itself in the constructor, so the dialog binds to the same
        /// object whose Text is checked below.
        /// </summary>
        void m_BackgroundProcess_completed(EnregistrementSuppressionViewModel vm, int idEnregistrement)
        {
            bool? res = ViewModelBase.Resolve<IUIVisualizerService>().
                ShowDialog(
                "EnregistrementSuppression",
                "Suppression d'un enregistrement",
                "EnregistrementSuppressionView",
                vm,
                null,
                null);
            // A null result, or false when the dialog is closed without confirming, skips both the
            // deletion and the event.
            if (!res.HasValue || res.Value == false)
                return;
            // Text at this point holds the string returned by DeleteEnregistrement, because Delete
            // overwrites it before ending the dialog.
            if (res.Value==true && vm.Text != null)
            {
                EnregistrementViewModel.Delete(idEnregistrement);
                // Copying the handler to a local keeps a concurrent unsubscribe from nulling it
                // between the check and the call.
                var handler = evt_BackgroundProcessCompleted;
                if (handler != null)
                    handler.Invoke(this, new EventsArgs<bool>(true, true));
            }
        }
        private void Delete()
        {
            m_BackgroundProcess.Run(() =>
            {
                using (var serviceHolder = ServiceFactory.CreateService<IEnregistrementDomainService>())
                {
                    string TraceFileCategory = "Enregistrement/Suppression/Supprimer";
                    var _Trace = new TraceIt(ConfigurationManager.AppSettings["TraceLog"] ?? "", "SynoVex.Welnolia.Refonte.ViewModels.Enregistrement", MethodBase.GetCurrentMethod().Name, ConfigurationManager.AppSettings["TraceLogPath"] ?? "", TraceFileCategory);
                    _Trace.BeginTrace();
                    string result = serviceHolder.Proxy.DeleteEnregistrement(m_IdEnregistrement, Password, true);
                    _Trace.EndTrace();
                    return result;
                }
            },
            (text) =>
            {
                Text = text;
                // Ending with true makes ShowDialog return true, which triggers the follow-up in
                // m_BackgroundProcess_completed.
                this.EndDialog(true);
            });
        }

        private bool CanDelete()
        {
            // A password of spaces only, for example "   ", keeps the command disabled.
            return !String.IsNullOrWhiteSpace(Password) && !this.BackgroundProcess.IsRunning;
        }

        #region Command
        public ICommand DeleteCommand
        {
            get
            {
                // Created lazily, once, so every binding shares the same command instance.
                if (m_DeleteCommand == null)
                    m_DeleteCommand = new DelegateCommand(Delete, CanDelete);
                return m_DeleteCommand;
            }
        }
        #endregion

        #region Properties
        public BackgroundProcessViewModel BackgroundProcess
        {
            get
            {
                return m_BackgroundProcess;
            }
        }

        /// <summary>
        /// Texte explicatif de ce qui sera fait
        /// </summary>
        public string Text
        {
            get { return m_Text; }
            set
            {
                // Notifies only on a real change, which avoids redundant refreshes of the bound
                // text.
                if (value != m_Text)
                {
                    m_Text = value;
                    OnPropertyChanged("Text");
                }
            }
        }

        /// <summary>
        /// Mot de passe pour confirmer l'action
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
