/*
 * Acts on the control actions listed in a search result. The reassign and delete commands are both
 * enabled only while the list has checked items. Each command sends the reference ids of the lines
 * it enumerates to the control action service, and after a confirmed change the ContentChanged
 * event fires so listeners can refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.ViewModels.Systeme;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using ReferenceData = SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction;

namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction
{
	public class CAResultListViewModel : TitledViewModel
	{
		#region Properties

		public ControleActionAccessViewModel.ControleActionListWithVentilator List
		{
			get { return this.m_List; }
		}
		#endregion

		#region Event

		/// <summary>
		/// Starts with an empty handler, so raising the event with no subscribers does not throw.
		/// </summary>
		public event Action ContentChanged = () => { };
		#endregion

		#region Constructors

		public CAResultListViewModel( ControleActionAccessViewModel.ControleActionListWithVentilator list )
		{
			this.Title = "C/A";
			this.m_List = list;
		}
		#endregion

		#region Commands

		/// <summary>
		/// Created once on first read and then reused; HasCheckedItems decides whether it can run.
		/// </summary>
		public ICommand ReaffecterCommand
		{
			get
			{
				if( this.m_ReaffectedCommand == null )
				{
					this.m_ReaffectedCommand = new DelegateCommand( this.Reaffecter, this.HasCheckedItems );
				}
				return this.m_ReaffectedCommand;
			}
		}

		public ICommand SupprimerCommand
		{
			get
			{
				if( this.m_SupprimerCommand == null )
				{
					this.m_SupprimerCommand = new DelegateCommand( this.Supprimer, this.HasCheckedItems );
				}
				return this.m_SupprimerCommand;
			}
		}
		#endregion

		#region Methods

		private bool HasCheckedItems()
		{
			return this.m_List.List.HasChecked;
		}

		/// <summary>
		/// Collects the reference id of each line yielded by the list enumerator and asks the
		/// service which users may take over those items. The candidates are offered sorted, with
		/// an extra first choice of id 0 labelled to remove every reassignment. Nothing changes if
		/// the dialog is not confirmed; otherwise the chosen id, which may be null, is sent for all
		/// collected ids.
		/// </summary>
		private void Reaffecter()
		{
            var enumerable = new CommonVirtualListViewModel<ControleActionAccessViewModel.CALineViewModel, ReferenceData.ControleActionListData>.Enumerable(List.List);
            var caEntiteRefIdList = new List<int>();
            foreach (var ca in enumerable)
            {
                caEntiteRefIdList.Add(ca.Content.EntiteReference.Id);                
            }

            ICollection<int> possibleIdUtilisateurResponsables;
            using (var service = ServiceFactory.CreateService<IControleActionService>())
            {
                possibleIdUtilisateurResponsables = service.Proxy.GetPossibleIdUtilisateurResponsables(caEntiteRefIdList);
            }
			IList<IdCodeLibelle<int>> idUtilisateurPotentiels = InstanceData.Instance.Systeme.ComposeSortedUserList(possibleIdUtilisateurResponsables);
            idUtilisateurPotentiels.Insert(0, new IdCodeLibelle<int>(0, null, "Supprimer toutes les réaffectations" ) );
            
			UtilisateurPickerViewModel viewModel = new UtilisateurPickerViewModel( idUtilisateurPotentiels );
			if( EditDialogViewModel.ExecuteDialog( "UtilisateurPicker", viewModel, "Réaffectation" ) == true )
			{
				int? idUtilisateurResponsable = viewModel.IdUtilisateur;
                using (var service = ServiceFactory.CreateService<IControleActionService>())
				{
					service.Proxy.SetUtilisateurResponsable( caEntiteRefIdList, idUtilisateurResponsable );
				}
				this.ContentChanged();
			}
		}

		/// <summary>
		/// Asks a yes or no question first, and only Yes deletes. After the deletion every line is
		/// unchecked before ContentChanged is raised.
		/// </summary>
		private void Supprimer()
		{
			MessageBoxReply reply = UIVisualizerService.Show( MessageBoxKind.Question, MessageBoxReply.No | MessageBoxReply.Yes, "Êtes-vous sûr?", "Suppression C/A" );

			if( reply == MessageBoxReply.Yes )
			{
				var enumerable = new CommonVirtualListViewModel<ControleActionAccessViewModel.CALineViewModel, ReferenceData.ControleActionListData>.Enumerable(List.List);
				var caEntiteRefIdList = new List<int>();
				foreach (var ca in enumerable)
				{
					caEntiteRefIdList.Add(ca.Content.EntiteReference.Id);
				}

				using (var service = ServiceFactory.CreateService<IControleActionService>())
				{
					service.Proxy.DeleteIds(caEntiteRefIdList);
				}
				this.List.List.SetIsChecked( false );
				this.ContentChanged();
			}
		}
		#endregion

		#region Variables

		private readonly ControleActionAccessViewModel.ControleActionListWithVentilator m_List;
		private ICommand m_ReaffectedCommand;
		private ICommand m_SupprimerCommand;

		#endregion
	}
}
