/*
 * Exposes a record list whose search-delta, add, delete and permanent-delete commands hand their
 * work to the owner. Each command raises its matching event when executed, and asks the owner-set
 * flags whether it may run; the two delete commands also need at least one checked row in List.
 * The commands are built on first read and cached, so every binding shares one instance. Refresh
 * builds a fresh query from the caller's and hands it to the inherited Search.
 */
using System;
using System.Windows.Input;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Welnolia.Refonte.UIControls;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Welnolia.Refonte.ViewModels;
using SynoVex.Welnolia.Refonte.Models;
using SynoVex.Welnolia.Refonte.Shared;


using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Utility.WCF;

using SynoVex.Welnolia.Refonte.Search.Enregistrement;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
	/// <summary>
	/// Search-delta, add and delete are raised as events; the owner does the work and sets the Can*
	/// flags that enable each command.
	/// </summary>
	public class EditableEnregistrementListWithVentilatorViewModel : EnregistrementListWithVentilator
	{
		#region Members

		/// <summary>
		/// CanModifyList gates both AddCommand and DeleteCommand, while CanDeletePermanently gates
		/// only DeletePermanentlyCommand.
		/// </summary>
		private bool m_CanSearchDelta;
		private bool m_CanModifyList;
		private bool m_CanDeletePermanently;
		
		private ICommand m_SearchDeltaCommand;
		private ICommand m_AddCommand;
		private ICommand m_DeleteCommand;
		private ICommand m_DeletePermanentlyCommand;

		#endregion

		#region Constructors

		/// <summary>
		/// The false passed to the base is kept as is for every instance of this class.
		/// </summary>
		public EditableEnregistrementListWithVentilatorViewModel(EnregistrementQuery queryModel)
			: base(false, queryModel)
		{
		}
		#endregion
		
		#region Events

		/// <summary>
		/// These events carry no data, and only the execute actions below raise them, so a handler
		/// gets the checked rows or the query from this view model.
		/// </summary>
		public event Action OnSearchDeltaCommand;
		public event Action OnAddCommand;
		public event Action OnDeleteCommand;
		public event Action OnDeletePermanentlyCommand;
		#endregion

		#region Methods
		/// <summary>
		/// Builds a copy of the query so the caller's object is left untouched, then carries over
		/// the last ventilation so a refresh keeps it.
		/// </summary>
		public void Refresh(EnregistrementQuery query)
		{
			EnregistrementQuery newQuery = new EnregistrementQuery(query);
			// The ventilation comes from LastVentilatedQuery, the last ventilated search, not from
			// the query passed in, so a refresh keeps the current ventilation whatever the caller
			// supplied.
			newQuery.CopyVentilation(LastVentilatedQuery);
			this.Search(newQuery);
		}

		#endregion

		#region Properties

		public bool CanSearchDelta
		{
			get { return m_CanSearchDelta; }
			set
			{
				if (value != m_CanSearchDelta)
				{
					m_CanSearchDelta = value;
					OnPropertyChanged("CanSearchDelta");
				}
			}
		}

		public bool CanModifyList
		{
			get { return m_CanModifyList; }
			set
			{
				if (value != m_CanModifyList)
				{
					m_CanModifyList = value;
					OnPropertyChanged("CanModifyList");
				}
			}
		}

		public bool CanDeletePermanently
		{
			get { return m_CanDeletePermanently; }
			set
			{
				if (value != m_CanDeletePermanently)
				{
					m_CanDeletePermanently = value;
					OnPropertyChanged("CanDeletePermanently");
				}
			}
		}
		#endregion

		#region Commands

		public ICommand SearchDeltaCommand
		{
			get
			{
				if (m_SearchDeltaCommand == null)
				{
					// Built once; every later read of the property returns this same cached
					// command, so its CanExecute lambda always reads the current flag value.
					m_SearchDeltaCommand = new DelegateCommand(
						new Action(() =>
							{
								// With no handler attached the command does nothing even when
								// enabled.
								if (OnSearchDeltaCommand != null)
								{
									OnSearchDeltaCommand();
								}
							}),
						new Func<bool>(() => CanSearchDelta)
					);
				}
				return m_SearchDeltaCommand;
			}
		}

		public ICommand AddCommand
		{
			get
			{
				if (m_AddCommand == null)
				{
					m_AddCommand = new DelegateCommand(
						new Action(() =>
							{
								// Same guard as the search-delta action: with no subscriber,
								// executing is a no-op.
								if (OnAddCommand != null)
								{
									OnAddCommand();
								}
							}),
						new Func<bool>(() => CanModifyList)
					);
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
					// Enabled only when CanModifyList is true and List.HasChecked; with
					// CanModifyList true but no row checked, it stays disabled.
					m_DeleteCommand = new DelegateCommand(
						new Action(() =>
							{
								if (OnDeleteCommand != null)
								{
									OnDeleteCommand();
								}
							}),
						new Func<bool>(() => CanModifyList && List.HasChecked)
					);
				}
				return m_DeleteCommand;
			}
		}

		public ICommand DeletePermanentlyCommand
		{
			get
			{
				if (m_DeletePermanentlyCommand == null)
				{
					// CanModifyList plays no part here, so permanent delete can be enabled while
					// plain delete is not, as long as a row is checked.
					m_DeletePermanentlyCommand = new DelegateCommand(
						new Action(() =>
							{
							    if (OnDeletePermanentlyCommand != null)
							    {
							        OnDeletePermanentlyCommand();
							    }
							}),
						new Func<bool>(() => CanDeletePermanently && List.HasChecked)
					);
				}
				return m_DeletePermanentlyCommand;
			}
		}

		#endregion
	}
}
