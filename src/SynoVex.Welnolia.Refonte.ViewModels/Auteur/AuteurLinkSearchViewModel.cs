/*
 * Drives an author search screen that lets the user pick one author. Three parts share one
 * `AuteurQuery` model: the management sub-query, the quick-search view model and the result list.
 * `SearchCommand` runs the list's `Load` on a `BackgroundWorker`. The completion handler then
 * refreshes the list with the result, or resets it after showing an error or cancellation message.
 * Changes to the list's checked row are copied into `AuteurListData`, and opening a row's link
 * shows a synthesis dialog. `IsSearching` disables both commands while a search runs.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
using SynoVex.Welnolia.Refonte.Search.Auteur;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
	public class AuteurLinkSearchViewModel : TitledViewModel
	{
		public AuteurLinkSearchViewModel()
		{
			Title = "Recherche Auteur";

			// `m_Model` is the single query object. `GestionQuery` gets its `Gestion` part and
			// `SimpleSearch` later gets the whole model, so edits made in either end up in the
			// query that `Search` sends.
			m_Model = new AuteurQuery();
			m_GestionQuery = new GestionQueryViewModel(m_Model.Gestion, false);
		    // The list is built as single-select (`isSingleSelect` true) and without the edit
		    // button in the form column.
		    m_AuteurList = new AuteurListViewModel(true, false);
		    m_AuteurList.PropertyChanged += AuteurList_PropertyChanged;
            m_AuteurList.OpenLink += AuteurList_OpenLink;
		}

		private void AuteurList_OpenLink(EntiteReferenceLibelle erl)
		{
            // Looks up or creates the author view model for the clicked reference and opens its
            // synthesis in a dialog.
            new AuteurSyntheseViewModel(AuteurViewModel.FindOrCreate(erl.EntiteReference)).ExecuteDialog("AuteurSynthese", "SyntheseDialogWindow", "Synthèse", 800);
		}

		private void AuteurList_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only changes to `CheckedListData` are copied; the list's other property
			// notifications are ignored.
			if (e.PropertyName == "CheckedListData")
			{
				AuteurListData = m_AuteurList.CheckedListData;
			}
		}

		#region Properties

		public AuteurListData AuteurListData
		{
			get { return m_AuteurListData; }
			set { if (value != m_AuteurListData) { m_AuteurListData = value; OnPropertyChanged("AuteurListData"); } }
		}

		public GestionQueryViewModel GestionQuery
		{
			get { return m_GestionQuery; }
		}

		public RapideAvecCategorieQueryViewModel SimpleSearch
		{
			get
			{
				// The search view model is created on first access through the overridable factory
				// and reinitialised once at that point.
				if (m_SimpleSearch == null)
				{
					m_SimpleSearch = CreateSearchViewModel(m_Model);
				    m_SimpleSearch.Reinit();
				}

				return m_SimpleSearch;
			}
		}

		/// <summary>
		/// Subclasses can override this to supply a different quick-search view model for the same
		/// query model.
		/// </summary>
		protected virtual RapideAvecCategorieQueryViewModel CreateSearchViewModel(AuteurQuery model)
		{
			return new RapideAvecCategorieQueryViewModel(model);
		}

        #endregion

		#region Action

        private bool CanSearch
        {
            get { return !IsSearching; }
        }

        public bool IsSearching
        {
            get { return m_IsSearching; }
            set
            {
                if (value != IsSearching)
                {
                    m_IsSearching = value;
                    OnPropertyChanged("IsSearching");
                }
            }
        }

		private void Search()
		{
		    // Set before the worker starts, so `CanSearch` turns false at once and a second click
		    // cannot start a parallel search.
		    IsSearching = true;

			BackgroundWorker worker = new BackgroundWorker();
			worker.DoWork += SearchBackgroundWorker_DoWork;
			worker.RunWorkerCompleted += SearchBackgroundWorker_RunWorkerCompleted;

			worker.RunWorkerAsync();
		}

        private void Reinit()
        {
            SimpleSearch.Reinit();
        }

		private void SearchBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
		    IsSearching = false;
            // `IsSearching` changed outside any user input, so WPF is asked to re-evaluate
            // `CanExecute`. Without this call the search and reinit buttons could stay disabled
            // until the next input event.
            CommandManager.InvalidateRequerySuggested();

			// An error takes precedence over cancellation. In either case the list is refreshed
			// with a null query and null result, so no stale rows remain from the previous search.
			if (e.Error != null || e.Cancelled)
			{
			    if (e.Error != null)
			    {
                    UIVisualizerService.Show(MessageBoxKind.Error, MessageBoxReply.OK, e.Error.Message, "Erreur de recherche");
			    }
			    else
			    {
                    UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, "Recherche annulée", null);
			    }

                m_AuteurList.Refresh(null, null);
				return;
			}

            // `e.Result` holds the `ResultList` returned by `Load` in `DoWork`; it is cast back
            // here together with the query used.
            m_AuteurList.Refresh(m_Model, (ResultList<AuteurListData>)e.Result);
		}

		private void SearchBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
            // Runs on the worker thread and reads the shared `m_Model` while the UI is gated by
            // `IsSearching`.
            e.Result = m_AuteurList.Load(m_Model);
		}

        #endregion

		#region Commands

		public AuteurListViewModel List { get { return m_AuteurList; } }

		public ICommand SearchCommand
		{
			get
			{
				if (m_SearchCommand == null)
				{
					// Search and reinit share the same condition, so neither can run during a
					// search.
					m_SearchCommand = new DelegateCommand(Search, () => CanSearch);
				}

				return m_SearchCommand;
			}
		}

        public ICommand ReinitCommand
        {
            get
            {
                if (m_ReinitCommand == null)
                {
                    m_ReinitCommand = new DelegateCommand(Reinit, () => CanSearch);
                }

                return m_ReinitCommand;
            }
        }

		#endregion

		#region Members

		private GestionQueryViewModel m_GestionQuery;

		private RapideAvecCategorieQueryViewModel m_SimpleSearch;

		private ICommand m_SearchCommand;
		private ICommand m_ReinitCommand;

		private readonly AuteurQuery m_Model;
		public readonly AuteurListViewModel m_AuteurList;
		private bool m_IsSearching;
		private AuteurListData m_AuteurListData;

		#endregion
	}
}
