/*
 * Shows the dossiers compiled for each LH issue as a yearly planning grid by filling in the hooks
 * of PlanningViewModel. Create wraps each LineDossier with the CriteresViewModel given to the
 * constructor, and AddDossier uses the same instance when it builds a new line. GetPlanning,
 * UpdatePlanning and GetEnregistrementCount each open a short-lived ILivresHebdoService proxy for
 * a single call. The add and delete commands change the server through a dialog or a confirmation,
 * then call the base GetPlanning() to reload the grid.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.Windows.Input;

    using SynoVex.Welnolia.Refonte.ClientLayer;
    using SynoVex.Welnolia.Refonte.ClientLayer.Services;
    using SynoVex.Welnolia.Refonte.DataContracts.Combined.LivresHebdo;
    using SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo;
    using static SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo.Planning;
    using SynoVex.Welnolia.Refonte.ServiceContracts;
    using SynoVex.Utility.ViewModels;
    using SynoVex.Utility.ViewModels.Commands;
    using SynoVex.Utility.ViewModels.ServiceInterfaces;
    using SynoVex.Utility.WCF;

    /// <summary>
    /// Tab of dossiers compiled per issue; lines are built with access to the criteria tab so they
    /// can resolve their rubrique.
    /// </summary>
    public class DossiersConstituesViewModel : PlanningViewModel<DossierConstitueLineViewModel, LineDossier>
    {
        private readonly CriteresViewModel m_Criteres;
        private ICommand m_AddDossierCommand;
        private ICommand m_DeleteDossierCommand;

        #region Constructeurs

        public DossiersConstituesViewModel(CriteresViewModel criteres)
        {
            m_Criteres = criteres;
            Title = "Dossiers constitués";
        }

        #endregion

        #region Méthodes protégées

        protected override DossierConstitueLineViewModel Create(LineDossier line)
        {
            return new DossierConstitueLineViewModel(m_Criteres, line);
        }

        /// <summary>
        /// Sends one request for the window list[startIndex, startIndex + count); for example,
        /// startIndex 10 and count 3 send the Ids of items 10, 11 and 12.
        /// </summary>
        protected override Tuple<int, bool>[] GetEnregistrementCount(IList<DossierConstitueLineViewModel> list, int startIndex, int count)
        {
            var dossierIds = new int[count];
            for (var index = 0; index < count; index++)
            {
                // Every line needs a saved dossier Id; a line with no Id throws here.
                dossierIds[index] = list[startIndex + index].Line.Id.Value;
            }
            // The using block disposes the proxy when the call returns and also when it throws.
            using (ServiceHolder<ILivresHebdoService> serviceHolder = ServiceFactory.CreateService<ILivresHebdoService>())
            {
                return serviceHolder.Proxy.GetEnregistrementDossiersCount(dossierIds);
            }
        }

        protected override void ViewEnregistrements(DossierConstitueLineViewModel line)
        {
            // Title and ToolTip are read inside the lambda, so they take the line's NumeroLH and
            // Rubrique.Sujet when the lambda runs, not when the command is issued.
            GlobalCommands.CreateAccessPanelIfCommand.Execute(new GlobalCommands.AccessPanelCreation(line, () =>
                {
                    DossierConstitueLineViewModel currentItem = line;
                    return new EnregistrementListDossierViewModel(currentItem)
                        {
                            Title = string.Format("Dossier LH {0}", line.NumeroLH),
                            ToolTip = string.Format("Enregistrements du dossier {0} pour LH #{1}", currentItem.Rubrique.Sujet, line.NumeroLH),
                        };
                }));
        }

        protected override Tuple<int, bool> UpdatePlanning(DossierConstitueLineViewModel line)
        {
            using (ServiceHolder<ILivresHebdoService> serviceHolder = ServiceFactory.CreateService<ILivresHebdoService>())
            {
                // The service's tuple is returned to the caller unchanged; AddDossier ignores it.
                return serviceHolder.Proxy.UpdatePlanningDossier(line.Line);
            }
        }

        protected override Tuple<int, Planning> GetPlanning(int year)
        {
            using (ServiceHolder<ILivresHebdoService> serviceHolder = ServiceFactory.CreateService<ILivresHebdoService>())
            {
                // The requested year is paired with the planning so both go back to the caller
                // together.
                return Tuple.Create(year, serviceHolder.Proxy.GetPlanningDossier(year));
            }
        }

        #endregion

        #region Méthodes privées

        /// <summary>
        /// Création d'un nouveau dossier à constituer
        /// </summary>
        private void AddDossier()
        {
            // The new dossier starts on 1 January of the year on the picker; the user sets the
            // real issue in the dialog.
            var line = new DossierConstitueLineViewModel(m_Criteres, new LineDossier() { Issue = new Issue() { Sortie = new DateTime(YearPicker.Year, 1, 1) }, DateCreation = DateTime.Now });
            if (EditDialogViewModel.ExecuteDialog("DossierConstitueLine", line, "Nouveau dossier").GetValueOrDefault())
            {
                try
                {
                    // If this save throws, the next line is skipped and the picker keeps its year.
                    UpdatePlanning(line);
                    // Set YearPicker, then force year
                    YearPicker.Year = line.Sortie.Year;
                }
                catch (Exception exception)
                {
                    ExceptionDialogViewModel.ShowDialog(exception);
                }
                // Reloads even after a failure, like Add in the planning tab.
                GetPlanning();
            }
        }

        /// <summary>
        /// Supprimer un dossier
        /// </summary>
        private void DeleteDossier(DossierConstitueLineViewModel item)
        {
            // No try/catch here, so a service error while deleting is not shown as a dialog and
            // passes to the caller.
            if (UIVisualizerService.Show(MessageBoxKind.Question, MessageBoxReply.Yes | MessageBoxReply.No, string.Format("Etes-vous sur de vouloir supprimer le dossier \"{0}\" du numéro LH {1}?", item.Rubrique.Sujet, item.Issue.NumeroLH), "Suppression d'un dossier en cours") == MessageBoxReply.Yes)
            {
                using (ServiceHolder<ILivresHebdoService> serviceHolder = ServiceFactory.CreateService<ILivresHebdoService>())
                {
                    // The whole line is sent to the service, not only its Id.
                    serviceHolder.Proxy.DeletePlanningDossier(item.Line);
                }
                // This reload runs only after the delete call returns; if that call throws, the
                // grid is not refreshed.
                GetPlanning();
            }
        }

        #endregion

        #region Commandes

        public ICommand AddDossierCommand
        {
            get
            {
                // Each command is created on first read and cached, so every binding gets the same
                // instance.
                if (m_AddDossierCommand == null)
                {
                    m_AddDossierCommand = new DelegateCommand(AddDossier);
                }
                return m_AddDossierCommand;
            }
        }

        /// <summary>
        /// Définissez un dossier à supprimer
        /// </summary>
        public ICommand DeleteDossierCommand
        {
            get
            {
                if (m_DeleteDossierCommand == null)
                {
                    // No CanExecute test is given, so the command is enabled for every line, and
                    // the Yes/No question is the only check before deleting.
                    m_DeleteDossierCommand = new DelegateCommand<DossierConstitueLineViewModel>(DeleteDossier);
                }
                return m_DeleteDossierCommand;
            }
        }
        #endregion

    }
}
