/*
 * Drives the year planning of the Livre du mois rubric on top of PlanningViewModelBase. Its
 * overrides supply the year's LineLDM lines, the line wrappers, the per-line recording counts and
 * the recording panel. Add and delete fetch the allowed lines from the service, let the user pick
 * one in a dialog, send it and reload the year. Edit saves a single line in place. Each service
 * call opens its own ILivresHebdoService holder and disposes it at the end, and failures from add,
 * delete and edit are shown in an exception dialog.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.Windows.Input;

    using SynoVex.Welnolia.Refonte.ClientLayer;
    using SynoVex.Welnolia.Refonte.ClientLayer.Services;
    using SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo;
    using static SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo.Planning;
    using SynoVex.Welnolia.Refonte.ServiceContracts;
    using SynoVex.Welnolia.Refonte.Shared;
    using SynoVex.Utility.ViewModels.Commands;
    using SynoVex.Utility.ViewModels.ServiceInterfaces;
    using SynoVex.Utility.WCF;

    public class PlanningLDMViewModel : PlanningViewModelBase<PlanningLDMLineViewModel, LineLDM>
    {
        public PlanningLDMViewModel()
        {
            Title = "Rubrique «LDM LH»";
            ToolTip = "Le planning de la rubrique Livre du mois";

            // Add and delete stay disabled until a year is loaded (CurrentYear above zero). Edit
            // needs a selected line that is not fixed and is disabled while the recording-count
            // worker is busy.
            AddCommand = new DelegateCommand(Add, () => CurrentYear > 0);
            DeleteCommand = new DelegateCommand(Delete, () => CurrentYear > 0);
            EditCommand = new DelegateCommand<PlanningLDMLineViewModel>(Edit, line => !m_EnregistrementCountsBackgroundWorker.IsBusy && line != null && !line.IsFixed);
        }

        protected override Tuple<int, Planning> GetPlanning(int year)
        {
            using (ServiceHolder<ILivresHebdoService> serviceHolder = ServiceFactory.CreateService<ILivresHebdoService>())
            {
                // The requested year travels with the result, so the receiver can tell which year
                // a planning belongs to.
                return Tuple.Create(year, serviceHolder.Proxy.GetPlanningLDM(year));
            }
        }

        public ICommand AddCommand { get; private set; }
        public ICommand DeleteCommand { get; private set; }
        public ICommand EditCommand { get; private set; }

        /// <summary>
        /// Builds one (issue ID, month) pair for each line in the slice from startIndex to
        /// startIndex + count - 1; e.g. startIndex 4 and count 3 read items 4, 5 and 6. It then
        /// asks the service for all their counts in one call, for the year shown in YearPicker.
        /// </summary>
        protected override Tuple<int, bool>[] GetEnregistrementCount(IList<PlanningLDMLineViewModel> list, int startIndex, int count)
        {
            var ids = new Tuple<int, short>[count];
            for (var i = 0; i < count; i++)
            {
                var item = list[startIndex + i];
                ids[i] = Tuple.Create(item.Issue.Id, item.Line.Mois);
            }

            using (ServiceHolder<ILivresHebdoService> serviceHolder = ServiceFactory.CreateService<ILivresHebdoService>())
            {
                return serviceHolder.Proxy.GetEnregistrementLDMCount(YearPicker.Year, ids);
            }
        }

        protected override PlanningLDMLineViewModel Create(LineLDM line)
        {
            return new PlanningLDMLineViewModel(line);
        }

        protected override void ViewEnregistrements(PlanningLDMLineViewModel line)
        {
            // The year is read once here, so the panel opens on the year shown when the command
            // ran, even if the picker changes later.
            var year = YearPicker.Year;
            GlobalCommands.CreateAccessPanelIfCommand.Execute(new GlobalCommands.AccessPanelCreation(line, () =>
                {
                    return new EnregistrementListLDMViewModel(year, line);
                }));
        }

        /// <summary>
        /// Only for the current year, selects the first line whose Mois equals today's month; in
        /// March, for example, that is the first line with Mois 3. For other years, or when no line
        /// matches, SelectedIndex keeps its value.
        /// </summary>
        protected override void TrySetSelectedIndex(int year)
        {
            var now = DateTime.Now;
            if (year == now.Year)
            {
                var current = now.Month;
                for (var i = 0; i < List.Count; i++)
                {
                    if (List[i].Line.Mois == current)
                    {
                        SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        private void Add()
        {
            // Repeats the CanExecute guard, so a call without a loaded year does nothing.
            if (CurrentYear == 0)
            {
                return;
            }

            IList<LineLDM> addables;
            try
            {
                using (ServiceHolder<ILivresHebdoService> serviceHolder = ServiceFactory.CreateService<ILivresHebdoService>())
                {
                    addables = serviceHolder.Proxy.GetAddablePlanningLDM(CurrentYear);
                }
            }
            catch (Exception exception)
            {
                ExceptionDialogViewModel.ShowDialog(exception);
                // A failed fetch shows the error and stops before any dialog opens.
                return;
            }

            if (addables.Count == 0)
            {
                UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, "Aucune publication ne peut être ajoutée", "Ajout d'une publication");
                return;
            }

            var viewModel = new AddPublicationLDMViewModel(addables);
            if (EditDialogViewModel.ExecuteDialog("AddPublicationLDM", viewModel, "Ajout d'une publication").GetValueOrDefault())
            {
                try
                {
                    using (ServiceHolder<ILivresHebdoService> serviceHolder = ServiceFactory.CreateService<ILivresHebdoService>())
                    {
                        // The dialog's SelectedIndex indexes into addables, the same list the
                        // dialog was built from.
                        serviceHolder.Proxy.AddPlanningLDM(addables[viewModel.SelectedIndex]);
                    }
                }
                catch (Exception exception)
                {
                    ExceptionDialogViewModel.ShowDialog(exception);
                }
                // This call is outside the try, so the year is reloaded even when the add failed.
                LoadPlanning(CurrentYear);
            }
        }

        private void Delete()
        {
            if (CurrentYear == 0)
            {
                return;
            }

            IList<LineLDM> deletables;
            try
            {
                using (ServiceHolder<ILivresHebdoService> serviceHolder = ServiceFactory.CreateService<ILivresHebdoService>())
                {
                    deletables = serviceHolder.Proxy.GetDeletablePlanningLDM(CurrentYear);
                }
            }
            catch (Exception exception)
            {
                ExceptionDialogViewModel.ShowDialog(exception);
                return;
            }

            if (deletables.Count == 0)
            {
                UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, "Aucune publication est supprimable", "Suppression d'une publication");
                return;
            }

            var viewModel = new DeletePublicationLDMViewModel(deletables);
            if (EditDialogViewModel.ExecuteDialog("DeletePublicationLDM", viewModel, "Suppression d'une publication").GetValueOrDefault())
            {
                try
                {
                    using (ServiceHolder<ILivresHebdoService> serviceHolder = ServiceFactory.CreateService<ILivresHebdoService>())
                    {
                        // The chosen line is identified to the service by its issue's NumeroLH.
                        serviceHolder.Proxy.DeletePlanningLDM(deletables[viewModel.SelectedIndex].Issue.NumeroLH);
                    }
                    // This call is inside the try, so the planning is reloaded only after a
                    // successful delete.
                    LoadPlanning(CurrentYear);
                }
                catch (Exception exception)
                {
                    ExceptionDialogViewModel.ShowDialog(exception);
                }
            }
        }

        private void Edit(PlanningLDMLineViewModel line)
        {
            // The title shows the issue's Sortie date in the short date format "d".
            var createDialogViewModel = EditDialogViewModel.ExecuteDialog("PlanningLDMLine", line, string.Format("Planning LDM {0:d}", line.Issue.Sortie));
            if (createDialogViewModel.GetValueOrDefault())
            {
                try
                {
                    using (ServiceHolder<ILivresHebdoService> serviceHolder = ServiceFactory.CreateService<ILivresHebdoService>())
                    {
                        // The dialog edited the line view model in place, so its Line is sent as
                        // is and the planning is not reloaded.
                        serviceHolder.Proxy.UpdatePlanningLDM(line.Line);
                    }
                }
                catch (Exception exception)
                {
                    ExceptionDialogViewModel.ShowDialog(exception);
                }
            }
        }

        public Tuple<int, int>[] idIssueMonths { get; set; }
    }
}
