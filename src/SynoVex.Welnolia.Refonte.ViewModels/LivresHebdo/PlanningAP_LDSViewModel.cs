/*
 * Adds commands that insert or remove a publication in the loaded year's planning, and batches
 * record-count lookups by issue number. An add or delete first asks the LivresHebdo service for
 * the candidate issues of CurrentYear. It shows an information box if there are none, and
 * otherwise opens a selection dialog. On confirmation the chosen issue goes back to the service
 * and the planning is reloaded through LoadPlanning. Service errors go to an exception dialog.
 */
using System;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo;
using static SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo.Planning;
using SynoVex.Welnolia.Refonte.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Utility.ViewModels;
using System.Collections;
using SynoVex.Welnolia.Refonte.Models;

using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Utility.WCF;


using SynoVex.Utility.ViewModels.ServiceInterfaces;

using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
	public abstract class PlanningAP_LDSViewModel<TLineViewModel, TModel> : PlanningViewModel<TLineViewModel, TModel>
		where TLineViewModel : PlanningAP_LDSLineViewModel<TModel>
		where TModel : LineAP_LDS
	{
		private ICommand m_AddCommand;
		
		private ICommand m_DeleteCommand;

		/// <summary>
		/// Must return one (count, flag) pair per issue number, in the order of numeroLH, because
		/// the base batch loop pairs result j with line j.
		/// </summary>
		protected abstract Tuple<int, bool>[] GetEnregistrementCount(int[] numeroLH);

		protected override Tuple<int, bool>[] GetEnregistrementCount(IList<TLineViewModel> list, int startIndex, int count)
		{
			int[] numeroLH = new int[count];

			for (int i = 0; i < count; i++)
			{
				numeroLH[i] = list[startIndex + i].NumeroLH;
			}
			return GetEnregistrementCount(numeroLH);
		}

		private void DeletePublication()
		{
			// Zero means no planning has been loaded yet, so there is no year to query.
			if (CurrentYear == 0)
			{
				return;
			}

			IList<Issue> deletablelist;

			DeletePublicationViewModel vm;

			try
			{
				using (ServiceHolder<ILivresHebdoService> serviceHolder = ServiceFactory.CreateService<ILivresHebdoService>(null))
				{
					deletablelist = serviceHolder.Proxy.GetDeletablePlanning(CurrentYear);
				}
			}
			catch (Exception ex)
			{
				ExceptionDialogViewModel.ShowDialog(ex);
				return;
			}

			// An empty candidate list ends with an information box instead of an empty dialog.
			if (deletablelist.Count == 0)
			{
				UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, "Aucune publication est supprimable", "Suppression d'une publication");
				return;
			}

			vm = new DeletePublicationViewModel(deletablelist);
			bool? result = EditDialogViewModel.ExecuteDialog("DeletePublication", vm, "Suppression d'une publication");
			if (result.HasValue && result.Value)
			{
				try
				{
					using (ServiceHolder<ILivresHebdoService> serviceHolder = ServiceFactory.CreateService<ILivresHebdoService>(null))
					{
						// vm.SelectedIndex indexes the same list given to the dialog, so the
						// selected issue's NumeroLH is sent.
						serviceHolder.Proxy.DeletePlanning(deletablelist[vm.SelectedIndex].NumeroLH);
					}
					// The reload runs only after a successful delete; LoadPlanning also does
					// nothing while a search or count run is still active.
					LoadPlanning(CurrentYear);
				}
				catch (Exception ex)
				{
					ExceptionDialogViewModel.ShowDialog(ex);
				}
			}
		}

		private void AddPublication()
		{
			if (CurrentYear == 0)
			{
				return;
			}

			IList<Issue> addablelist;

			AddPublicationViewModel vm;

			try
			{
				using (ServiceHolder<ILivresHebdoService> serviceHolder = ServiceFactory.CreateService<ILivresHebdoService>(null))
				{
					addablelist = serviceHolder.Proxy.GetAddablePlanning(CurrentYear);
				}
			}
			catch (Exception ex)
			{
				ExceptionDialogViewModel.ShowDialog(ex);
				return;
			}

			if (addablelist.Count == 0)
			{
				UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, "Aucune publication ne peut être ajoutée", "Ajout d'une publication");
				return;
			}

			vm = new AddPublicationViewModel(addablelist);
			bool? result = EditDialogViewModel.ExecuteDialog("AddPublication", vm, "Ajout d'une publication");
			if (result.HasValue && result.Value)
			{
				try
				{
					using (ServiceHolder<ILivresHebdoService> serviceHolder = ServiceFactory.CreateService<ILivresHebdoService>(null))
					{
						// The whole selected Issue is sent, not just its number as for deletion.
						serviceHolder.Proxy.AddPlanning(addablelist[vm.SelectedIndex]);
					}
				}
				catch (Exception ex)
				{
					ExceptionDialogViewModel.ShowDialog(ex);
				}

				// Unlike deletion, the planning is reloaded even when the add call failed.
				LoadPlanning(CurrentYear);
			}
		}

		public ICommand AddCommand
		{
			get
			{
				if (m_AddCommand == null)
				{
					// CanExecute depends on CurrentYear, which LoadPlanning sets, so both commands
					// stay disabled until a planning year has been requested.
					m_AddCommand = new DelegateCommand(AddPublication, () => CurrentYear > 0);
				}
				return m_AddCommand;
			}
		}

		public ICommand DeleteCommand
		{
			get
			{
				if (m_DeleteCommand == null)
				{
					m_DeleteCommand = new DelegateCommand(DeletePublication, () => CurrentYear > 0);
				}
				return m_DeleteCommand;
			}
		}
	}
}
