/*
 * Loads a year's planning on a fresh background worker and owns the shared worker that computes
 * record counts. GetPlanning reads the year picker and calls LoadPlanning. LoadPlanning clears the
 * selection and list, records the year and runs the derived GetPlanning(year) off the UI thread,
 * and the derived completion handler then fills the list. Closing the panel requests cancellation
 * of the count worker.
 */
using System;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo;
using static SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo.Planning;
using SynoVex.Welnolia.Refonte.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.Models;

using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Utility.WCF;


using SynoVex.Utility.ViewModels.ServiceInterfaces;

using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
	public abstract class PlanningViewModelBase : AccessPanelViewModel
	{
		#region Members

		private readonly LHYearPickerViewModel m_YearPicker;
		/// <summary>
		/// Shared with derived classes, which start it after a search and read CancellationPending
		/// in their DoWork.
		/// </summary>
		protected readonly BackgroundWorker m_EnregistrementCountsBackgroundWorker;
		private bool m_IsSearching;
		private int m_SelectedIndex;
		private ICommand m_GetPlanningCommand;
		private int m_CurrentYear;

		#endregion

		#region Constructor

		protected PlanningViewModelBase()
		{
			m_YearPicker = new LHYearPickerViewModel();
			// Cancellation support lets OnClose request a stop, which takes effect between count
			// batches.
			m_EnregistrementCountsBackgroundWorker = new BackgroundWorker() { WorkerSupportsCancellation = true };
			m_EnregistrementCountsBackgroundWorker.DoWork += EnregistrementCounts_DoWork;
			m_EnregistrementCountsBackgroundWorker.RunWorkerCompleted += EnregistrementCounts_RunWorkerCompleted;
		}

		#endregion

		#region AccessPanelViewModel implementation

		protected override bool OnClose()
		{
			CancelBackgroundProcesses();
			return base.OnClose();
		}

		public override bool IsMatch(object argument)
		{
			Type accessType = argument as Type;
			if (accessType == null)
			{
				return false;
			}

			// Matches only the exact runtime type, so a Type of a base or derived class returns
			// false.
			return accessType == GetType();
		}

		#endregion

		#region Events

		private void EnregistrementCounts_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Re-evaluates command CanExecute once counts are set; e.g. ViewEnregistrementsCommand
			// depends on HasEnregistrements.
			CommandManager.InvalidateRequerySuggested();
		}

		#endregion

		#region Methods

		protected abstract void EnregistrementCounts_DoWork(object sender, DoWorkEventArgs e);

		protected void CancelBackgroundProcesses()
		{
			if (m_EnregistrementCountsBackgroundWorker.IsBusy)
			{
				// CancelAsync only sets CancellationPending; the running DoWork still has to
				// notice it and exit.
				m_EnregistrementCountsBackgroundWorker.CancelAsync();
			}
		}

		protected abstract void ClearList();

		protected void LoadPlanning(int year)
		{
			// A request made while a search or count run is active is dropped, not queued.
			if (IsSearching || m_EnregistrementCountsBackgroundWorker.IsBusy)
			{
				return;
			}

			CancelBackgroundProcesses();
			SelectedIndex = -1;
			ClearList();
			// Set before the worker starts so that a second LoadPlanning meanwhile returns early;
			// the completion handler resets it.
			IsSearching = true;

			BackgroundWorker searchBackgroundWorker = new BackgroundWorker();
			searchBackgroundWorker.DoWork += SearchBackgroundWorker_DoWork;
			searchBackgroundWorker.RunWorkerCompleted += SearchBackgroundWorker_RunWorkerCompleted;
			// A new worker is created per search, and CurrentYear takes the requested year even if
			// the search later fails.
			searchBackgroundWorker.RunWorkerAsync(m_CurrentYear = year);
		}

		public void GetPlanning()
		{
			LoadPlanning(YearPicker.Year);
		}

		protected abstract void SearchBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e);

		private void SearchBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			Int32 year = (Int32)e.Argument;
			// Whatever GetPlanning returns or throws reaches the completion handler through Result
			// or Error.
			e.Result = GetPlanning(year);
		}

		protected abstract Tuple<int, Planning> GetPlanning(int year);

		#endregion

		#region Properties

		/// <summary>
		/// Zero until the first LoadPlanning; the add and delete commands use it as their enable
		/// condition.
		/// </summary>
		protected int CurrentYear
		{
			get { return m_CurrentYear; }
		}

		public LHYearPickerViewModel YearPicker
		{
			get { return m_YearPicker; }
		}

		public bool IsSearching
		{
			get { return m_IsSearching; }
			set
			{
				if (value != m_IsSearching)
				{
					m_IsSearching = value;
					OnPropertyChanged("IsSearching");
				}
			}
		}

		public int SelectedIndex
		{
			get { return m_SelectedIndex; }
			set
			{
				if (value != m_SelectedIndex)
				{
					m_SelectedIndex = value;
					OnPropertyChanged("SelectedIndex");
				}
			}
		}
		#endregion

		#region Commands

		public ICommand GetPlanningCommand
		{
			get
			{
				if (m_GetPlanningCommand == null)
				{
					m_GetPlanningCommand = new DelegateCommand(GetPlanning);
				}
				return m_GetPlanningCommand;
			}
		}

		#endregion
	}
}
