/*
 * Shows a confirmation dialog for deleting a legal actor (acteur juridique). On opening, it asks
 * the domain service in the background for the deletion impact text and displays it. The delete
 * command is enabled only once that text comes back empty and a password has been typed. Delete
 * sends the id and password to the service and closes the dialog with true whether or not the
 * service accepted them, recording the outcome in m_DeleteError. Execute opens a fresh dialog
 * after each rejected attempt, until the user cancels or the deletion succeeds.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.WCF;
using WelnoliaUtility;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using System.Configuration;


namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
   public class ActeurJuridiqueSuppressionViewModel : ViewModelBase, IHavePassword
   {
      #region Private fields

      private readonly int m_IdActeurJuridique;
      private readonly BackgroundProcessViewModel m_BackgroundProcess;
      private string m_Text;
      /// <summary>
      /// Set from the service result once Delete completes. Execute reads it because the dialog
      /// result is true for both accepted and rejected attempts.
      /// </summary>
      private bool m_DeleteError;
      private string m_Password;

      #endregion Private fields

      #region Properties

      public ICommand DeleteCommand { get; set; }

      public BackgroundProcessViewModel BackgroundProcess
      {
         get { return m_BackgroundProcess; }
      }

      public string Text
      {
         get
         {
            if (!string.IsNullOrEmpty(m_Text))
            {
               return m_Text;
            }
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

      #endregion Properties

      #region Constructor

      private ActeurJuridiqueSuppressionViewModel(int idActeurJuridique)
      {
         // Starting with a non-empty text keeps CanDelete false until the impact query has
         // returned and replaced it.
         Text = "Recherche...";
         m_DeleteError = false;
         DeleteCommand = new DelegateCommand(Delete, CanDelete);

         m_IdActeurJuridique = idActeurJuridique;
         m_BackgroundProcess = new BackgroundProcessViewModel();
         m_BackgroundProcess.Run(
             () =>
             {
                using (var proxy = ServiceFactory.CreateService<IActeurJuridiqueDomainService>())
                {
                   return proxy.Proxy.GetActeurJuridiqueDeletionImpact(m_IdActeurJuridique);
                }
             },
             text => Text = text);
      }

      #endregion Constructor

      #region Overrides of ViewModelBase
      public static bool Execute(int idActeurJuridique)
      {
         while (true)
         {
            var vm = new ActeurJuridiqueSuppressionViewModel(idActeurJuridique);
            // A fresh view model for each attempt resets the password and m_DeleteError and reruns
            // the impact query. A false or null dialog result means the user closed the dialog
            // without deleting.
            bool wasDeleted = vm.ExecuteDialog("ActeurJuridiqueSuppression", "PlainDialogWindow", "Suppression d'un acteur juridique").GetValueOrDefault();
            if (!wasDeleted)
            {
               return false;
            }
            if (wasDeleted && !vm.m_DeleteError)
            {
               SocieteViewModel.DeleteActeurJuridique(idActeurJuridique);
               return true;
            }
            // Reached when the service returned false; the loop then opens the dialog again.
            UIVisualizerService.Show(MessageBoxKind.Error, MessageBoxReply.OK, "Mot de passe incorrect", "Acteur juridique non supprimé");
         }
      }

      private void Delete()
      {
         m_BackgroundProcess.Run(
             () =>
             {
                using (var proxy = ServiceFactory.CreateService<IActeurJuridiqueDomainService>())
                {
                   // Missing TraceLog or TraceLogPath settings fall back to empty strings, so the
                   // trace object is built either way.
                   String traceLogAuth = ConfigurationManager.AppSettings["TraceLog"] ?? "";
                   String traceLogPathAuth = ConfigurationManager.AppSettings["TraceLogPath"] ?? "";
                   String logFileNameAuth = "Societe/AJ/Suppression/Supprimer";
                   TraceIt traceException = new TraceIt(traceLogAuth, "SynoVex.Welnolia.Refonte.ViewModels.Enregistrement", MethodBase.GetCurrentMethod().Name, traceLogPathAuth, logFileNameAuth);
                   traceException.BeginTrace();
                   var result = proxy.Proxy.DeleteActeurJuridique(m_IdActeurJuridique, Password);
                   traceException.EndTrace();
                   return result;
                }
             },
             ok =>
             {
                // Passing true to EndDialog even on failure lets Execute tell a cancelled dialog
                // from a finished attempt.
                m_DeleteError = (!ok);
                this.EndDialog(true);
             });
      }

      private bool CanDelete()
      {
         // The raw field is tested, not the "(néant)" placeholder. Example: with password "x", no
         // process running and the impact query having returned null or an empty string, the
         // command is enabled; while "Recherche..." or any impact text is held, it stays disabled.
         return !string.IsNullOrWhiteSpace(Password) && !BackgroundProcess.IsRunning && string.IsNullOrEmpty(m_Text);
      }
      #endregion Overrides

      #region IHavePassword Members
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
