/*
 * Edits a heading made of an ordered list of matière entries and lets the user append entries from
 * one of three tabs: existing matières loaded on a BackgroundWorker, a pre-categorised simple
 * search, or a new proposal typed into MatiereExNihiloVM. Every add, modify or delete changes
 * m_Model.Matieres and the ranked item list together so their indexes stay aligned. Each change
 * then calls RefreshTabs, which derives the allowed categories and emploi types from the current
 * entries, rebuilds the search tab, reruns the existing search and decides whether the sujet flag
 * may be set. BeginEdit snapshots the entries into m_BackupModel and CancelEdit restores them from
 * it.
 */
using System;
using SynoVex.Welnolia.Refonte.ClientLayer.Matiere;
using SynoVex.Welnolia.Refonte.Constants.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.Search.Matiere;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.ViewModels.Matiere;
using System.Collections.Generic;
using System.Windows.Input;
using System.Linq;
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.Models;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Indexation
{
	/// <summary>
	/// IDataErrorInfo is used only through Error; the column indexer reports nothing.
	/// </summary>
	public class VedetteEditViewModel : RankedListViewModel<VedetteEditViewModel.ItemViewModel>, IEditableObject, IDataErrorInfo
	{
		#region constructor

		private readonly VedetteData m_Model;
		/// <summary>
		/// Holds the entity ids of entries added through the proposition tab, so items rebuilt in
		/// BeginEdit or re-added from a list keep IsCreation, which CanEdit requires.
		/// </summary>
		private HashSet<int> m_IdsProposition;
		public VedetteEditViewModel(VedetteData model, AutoWidthViewModel autoWidthViewModel)
		{
			m_IdsProposition = new HashSet<int>();
			m_Model = model;
			// A null model is replaced by an empty one with an empty list, so later code can
			// enumerate and index Matieres without null checks.
			if (m_Model == null)
			{
				m_Model = new VedetteData();
				m_Model.Matieres = new List<MatiereListData>();
			}

			AddMatiereCommand = new SynoVex.Utility.ViewModels.Commands.DelegateCommand(AddMatiere, CanAddMatiere);
			ModifyMatiereCommand = new SynoVex.Utility.ViewModels.Commands.DelegateCommand(ModifyMatiere);
			ModifySujetCommand = new SynoVex.Utility.ViewModels.Commands.DelegateCommand(ModifySujet);
			ExistingMatiereListVM = new MatiereListViewModel(true);
			ExistingMatiereListVM.ModificationGroupéeAble = false;
			ExistingMatiereListVM.Exportable = false;
			ExistingMatiereListVM.OpenLink += OpenLinkCommand.PopupSynthese;
			MatiereExNihiloVM = new MatiereExNihiloViewModel();
			// The Proposition flag is set here and in CancelEditProposition, but not on the
			// instance that Edit creates.
			MatiereExNihiloVM.Proposition = true;
			AutoWidthViewModel = autoWidthViewModel;

			// The worker runs ExistingMatiereListVM.Load off the calling thread, and its result
			// reaches Refresh through the completion handler.
			m_SearchExistingBackgroundWorker = new BackgroundWorker();
			m_SearchExistingBackgroundWorker.DoWork += SearchExistingBackgroundWorker_DoWork;
			m_SearchExistingBackgroundWorker.RunWorkerCompleted += SearchExistingBackgroundWorker_RunWorkerCompleted;
		}

		/// <summary>
		/// Replacing m_QueryExisting drops any category and emploi filters until RefreshTabs fills
		/// them again. Example: entries whose reference ids are 5, 5 and 7 give the query ids {5,
		/// 7}. An empty sequence hides the existing tab and selects the search tab.
		/// </summary>
		public void SetExistingMatiereList(IEnumerable<MatiereListData> existingMatiereList)
		{
			IsExistingVisible = existingMatiereList.Count() > 0;
			if (IsExistingVisible)
			{
				SelectedTabTag = ExistingTabTag;
			}
			else
			{
				SelectedTabTag = SearchTabTag;
			}
			m_QueryExisting = new MatiereQuery();
			foreach (int idMatiere in existingMatiereList.Select((MatiereListData m) => { return m.EntiteReference.Id; }).Distinct())
			{
				m_QueryExisting.IdsMatiere.Add(idMatiere);
			}
		}

		/// <summary>
		/// Collects the subdivision categories of all entries but keeps the geographic type of the
		/// last entry only, or null when there are none. Example: entries with categories {1} and
		/// {2,3} give [1,2,3].
		/// </summary>
		private void RefreshTabs()
		{
			List<byte> idCategorieSubDivList = new List<byte>();
			byte? idTypeSubGeo = null;
			foreach (MatiereListData matiere in m_Model.Matieres)
			{
				idCategorieSubDivList.AddRange(matiere.IdCategorieSubDiv);
				idTypeSubGeo = matiere.IdTypeSubGeo;
			}
			MatiereTableData matiereTableData = ClientLayer.InstanceData.Instance.Matiere;

			m_IdAllowedCategorie = matiereTableData.GetAllowedCategorieList(idCategorieSubDivList, idTypeSubGeo);
			m_IdAllowedTypeEmploi = matiereTableData.GetAllowedTypeEmploiList(idCategorieSubDivList);
			// A new search view model is built on every refresh, so checks and results from the
			// earlier search tab are discarded.
			SimpleSearchWithPreCategorieVM = new SimpleSearchWithPreCategorieViewModel(null, idCategorieSubDivList, idTypeSubGeo);
			// Clearing first keeps the query filters equal to the allowed lists instead of growing
			// them on every refresh.
			m_QueryExisting.IdCategorie.Clear();
			foreach (byte idCategorie in m_IdAllowedCategorie)
			{
				m_QueryExisting.IdCategorie.Add(idCategorie);
			}
			m_QueryExisting.IdTypeEmploi.Clear();
			foreach (byte idTypeEmploi in m_IdAllowedTypeEmploi)
			{
				m_QueryExisting.IdTypeEmploi.Add(idTypeEmploi);
			}

			if (IsExistingVisible)
			{
				SearchExisting();
			}

			ChangeSujetVedetteEnabled();
		}

		private void SearchExisting()
		{
			// A BackgroundWorker rejects RunWorkerAsync while busy, so a call made during a
			// search is deferred and rerun when the previous search completes.
			IsSearchingExisting = true;
			if (m_SearchExistingBackgroundWorker.IsBusy)
			{
				// This is only a flag, so several calls made during one search collapse into a
				// single rerun, which reads m_QueryExisting as it stands then.
				m_SearchExistingPending = true;
				return;
			}
			m_SearchExistingBackgroundWorker.RunWorkerAsync();
		}

		private void SearchExistingBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// Runs on the worker thread, and the returned list is passed to the completion handler
			// through e.Result.
			e.Result = ExistingMatiereListVM.Load(m_QueryExisting);
		}

		private void SearchExistingBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// When a rerun is pending, this result is dropped and IsSearchingExisting stays true
			// until the rerun completes.
			if (m_SearchExistingPending)
			{
				m_SearchExistingPending = false;
				m_SearchExistingBackgroundWorker.RunWorkerAsync();
				return;
			}
			IsSearchingExisting = false;
			// Forces commands to requery so CanAddMatiere sees the new checked state of the
			// existing list.
			CommandManager.InvalidateRequerySuggested();
			if (e.Error != null || e.Cancelled)
			{
				// After an error or a cancellation, the list is refreshed with a null query and a
				// null result.
				ExistingMatiereListVM.Refresh(null, null);
				return;
			}
			ExistingMatiereListVM.Refresh(m_QueryExisting, (Refonte.DataContracts.ResultList<MatiereListData>)e.Result);
		}

		#endregion

		#region tabs and vedette

		public bool IsSearchingExisting
		{
			get
			{
				return m_IsSearchingExisting;
			}
			set
			{
				if (value != IsSearchingExisting)
				{
					m_IsSearchingExisting = value;
					OnPropertyChanged("IsSearchingExisting");
				}
			}
		}

		public string SelectedTabTag
		{
			get
			{
				return m_SelectedTabTag;
			}
			set
			{
				// Switching tabs while a proposal is being edited discards that proposal before
				// the change is announced.
				if (value != m_SelectedTabTag)
				{
					m_SelectedTabTag = value;
					if (EditPropositionOn) { CancelEditProposition(); }
					OnPropertyChanged("SelectedTabTag");
				}
			}
		}
		
        public bool EditPropositionOn
		{
			get { return m_EditPropositionOn; }
			set
			{
				if (value != m_EditPropositionOn)
				{
					m_EditPropositionOn = value;
					OnPropertyChanged("EditPropositionOn");
				}
			}
		}

		public bool IsExistingVisible
		{
			get
			{
				return m_IsExistingVisible;
			}
			set
			{
				if (value != m_IsExistingVisible)
				{
					m_IsExistingVisible = value;
					OnPropertyChanged("IsExistingVisible");
				}
			}
		}

		public string LibelleVedette
		{
			get
			{
				// Example: entries "A" and "B" give "A -- B". No entries give an empty string.
				return string.Join(" -- ", m_Model.Matieres.Select((MatiereListData m) => { return m.Libelle; }));
			}
		}

		public string CategorieVedette
		{
			get
			{
				MatiereTableData matiereTableData = ClientLayer.InstanceData.Instance.Matiere;

				// The category comes from the first entry only. With no entries, FirstOrDefault
				// passes 0 to GetCategorie.
				byte IdCategorie = m_Model.Matieres.Select((MatiereListData m) => { return m.IdCategorie; }).FirstOrDefault();
				return matiereTableData.GetCategorie(IdCategorie);
			}
		}

		public string GenreFormeVedette
		{
			get
			{
				MatiereTableData matiereTableData = ClientLayer.InstanceData.Instance.Matiere;

				// Uses the first entry only, and passes null when there are none.
				byte? genreForme = m_Model.Matieres.Select((MatiereListData m) => { return m.HasGenreForme; }).FirstOrDefault();
				return matiereTableData.GetGenreForme(genreForme);
			}
		}

		public string SujetVedette
		{
			get
			{
				MatiereTableData matiereTableData = ClientLayer.InstanceData.Instance.Matiere;
				return matiereTableData.GetSujet(m_Model.Sujet);
			}
		}

		#endregion

		#region simple search

		public VedetteData Model
		{
			get { return m_Model; }
		}

		public MatiereListViewModel ExistingMatiereListVM
		{
			get
			{
				return m_ExistingMatiereListVM;
			}
			private set
			{
				if (value != m_ExistingMatiereListVM)
				{
					m_ExistingMatiereListVM = value;
					OnPropertyChanged("ExistingMatiereListVM");
				}
			}
		}

		public SimpleSearchWithPreCategorieViewModel SimpleSearchWithPreCategorieVM
		{
			get
			{
				return m_SimpleSearchWithPreCategorieVM;
			}
			private set
			{
				if (value != m_SimpleSearchWithPreCategorieVM)
				{
					m_SimpleSearchWithPreCategorieVM = value;
					OnPropertyChanged("SimpleSearchWithPreCategorieVM");
				}
			}
		}

		#endregion

		#region propose matiere

		public MatiereExNihiloViewModel MatiereExNihiloVM
		{
			get
			{
				return m_MatiereExNihiloVM;
			}
			private set
			{
				if (value != m_MatiereExNihiloVM)
				{
					m_MatiereExNihiloVM = value;
					OnPropertyChanged("MatiereExNihiloVM");
				}
			}
		}

		#endregion

		#region add matiere or proposition

		public ICommand AddMatiereCommand
		{
			get;
			private set;
		}

		/// <summary>
		/// What enables the add command depends on the tab: a checked row on the two list tabs, or
		/// a proposal with no validation error. Any other tag disables it.
		/// </summary>
		private bool CanAddMatiere()
		{
			if (SelectedTabTag == ExistingTabTag)
			{
				return ExistingMatiereListVM.HasChecked;
			}
			else if (SelectedTabTag == SearchTabTag)
			{
				return SimpleSearchWithPreCategorieVM.List.HasChecked;
			}
			else if (SelectedTabTag == PropositionTabTag)
			{
				return string.IsNullOrEmpty(MatiereExNihiloVM.Error);
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Each branch appends to m_Model.Matieres and to the item list in the same order. The
		/// proposition branch commits the form with EndEdit, records its id, and reopens the form
		/// with BeginEdit. It then sets EditPropositionOn, so the next tab switch resets the form.
		/// </summary>
		private void AddMatiere()
		{
			if (SelectedTabTag == ExistingTabTag)
			{
				foreach (MatiereListData matiereList in ExistingMatiereListVM.EnumerateChecked())
				{
					m_Model.Matieres.Add(matiereList);
					ItemViewModel itemViewModel = new ItemViewModel(this, matiereList, m_IdsProposition.Contains(matiereList.EntiteReference.Id));
					Add(itemViewModel);
					itemViewModel.PropertyChangedLibelle();
				}
			}
			else if (SelectedTabTag == SearchTabTag)
			{
				foreach (MatiereListData matiereList in SimpleSearchWithPreCategorieVM.List.EnumerateChecked())
				{
					m_Model.Matieres.Add(matiereList);
					ItemViewModel itemViewModel = new ItemViewModel(this, matiereList, m_IdsProposition.Contains(matiereList.EntiteReference.Id));
					Add(itemViewModel);
					itemViewModel.PropertyChangedLibelle();
				}
			}
			else if (SelectedTabTag == PropositionTabTag)
			{
				MatiereExNihiloVM.EndEdit();
				MatiereListData matiereList = MatiereExNihiloVM.MatiereData;
				m_Model.Matieres.Add(matiereList);
				m_IdsProposition.Add(matiereList.EntiteReference.Id);
				ItemViewModel itemViewModel = new ItemViewModel(this, matiereList, true);
				Add(itemViewModel);
				MatiereExNihiloVM.BeginEdit();
				EditPropositionOn = true;
			}
			OnPropertyChanged("LibelleVedette");
			OnPropertyChanged("CategorieVedette");
			OnPropertyChanged("GenreFormeVedette");
			RefreshTabs();
		}

		/// <summary>
		/// Only the last item, and only one created as a proposal, can be edited. Example: with
		/// three items, the third is editable if IsCreation is true, and the second never is.
		/// </summary>
		protected override bool CanEdit(ItemViewModel item)
		{
			if (item == null)
			{
				return false;
			}
			if (List.IndexOf(item) == List.Count - 1 && item.IsCreation)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// The form is rebuilt from the chosen entry's id and opened on the proposition tab.
		/// </summary>
		protected override void Edit(ItemViewModel item)
		{
			MatiereExNihiloVM.CancelEdit();
			MatiereExNihiloVM = new MatiereExNihiloViewModel(item.Model.EntiteReference.Id);
			MatiereExNihiloVM.BeginEdit();
			SelectedTabTag = PropositionTabTag;
			EditPropositionOn = true;
		}

		#endregion



		/// <summary>
		/// Replaces the last entry in both the model and the list. This expects at least one entry,
		/// the last being the one under edit, as CanEdit enforces.
		/// </summary>
		private void ModifyMatiere()
		{
            MatiereExNihiloVM.EndEdit();
			MatiereListData matiereList = MatiereExNihiloVM.MatiereData;
			m_Model.Matieres[m_Model.Matieres.Count - 1] = matiereList;
			ItemViewModel itemViewModel = new ItemViewModel(this, matiereList, true);
			base.List[base.List.Count - 1] = itemViewModel;
			OnPropertyChanged("LibelleVedette");
			OnPropertyChanged("CategorieVedette");
			OnPropertyChanged("GenreFormeVedette");
			ExistingMatiereListVM.RefreshList();
			RefreshTabs();
			MatiereExNihiloVM.BeginEdit();
		}

		/// <summary>
		/// The sujet flag is allowed only when the first entry's HasGenreForme is above 0. Example:
		/// 2 enables it. Null or 0 disables it and also clears m_Model.Sujet, so a stale true is
		/// not kept.
		/// </summary>
		private void ChangeSujetVedetteEnabled()
		{
			if (m_Model.Matieres.Count < 1)
			{
				ModifySujetEnabled = false;
				m_Model.Sujet = false;
			}
			else
			{
				int? genreFormeIndex = m_Model.Matieres[0].HasGenreForme;
				if (genreFormeIndex > 0)
				{
					ModifySujetEnabled = true;
				}
				else
				{
					ModifySujetEnabled = false;
					m_Model.Sujet = false;
				}
			}
			OnPropertyChanged("ModifySujetEnabled");
		}

		public bool ModifySujetEnabled
		{
			get;
			private set;
		}

		public ICommand ModifyMatiereCommand
		{
			get;
			private set;
		}

		public ICommand ModifySujetCommand
		{
			get;
			private set;
		}

		public AutoWidthViewModel AutoWidthViewModel
		{
			get;
			private set;
		}

		/// <summary>
		/// Only raises the change, so SujetVedette is reread from m_Model.Sujet.
		/// </summary>
		private void ModifySujet()
		{
			OnPropertyChanged("SujetVedette");
		}

		/// <summary>
		/// Discards the form and starts a fresh proposal edit on a new instance.
		/// </summary>
		private void CancelEditProposition()
		{
			MatiereExNihiloVM.CancelEdit();
			MatiereExNihiloVM = new MatiereExNihiloViewModel();
			MatiereExNihiloVM.Proposition = true;
			MatiereExNihiloVM.BeginEdit();
			EditPropositionOn = false;
		}

		protected override bool CanDelete(ItemViewModel item)
		{
			// Only the last entry can be deleted, which keeps the model list and the item list
			// aligned by index.
			if (List.IndexOf(item) == List.Count - 1)
			{
				return true;
			}
			return false;
		}

		protected override void Delete(ItemViewModel item)
		{
			base.Delete(item);
			// The model entry is removed by reference, using the same object the item wraps.
			m_Model.Matieres.Remove(item.Model);
			OnPropertyChanged("LibelleVedette");
			OnPropertyChanged("CategorieVedette");
			OnPropertyChanged("GenreFormeVedette");
			RefreshTabs();
		}

		#region IEditableObject

		public void BeginEdit()
		{
			// RefreshTabs runs before the items are rebuilt, and the list is cleared first so
			// repeated BeginEdit calls do not duplicate items.
			RefreshTabs();
			List.Clear();
			foreach (MatiereListData matiereList in m_Model.Matieres)
			{
				AddToListOnly(new ItemViewModel(this, matiereList, m_IdsProposition.Contains(matiereList.EntiteReference.Id)));
			}
			m_BackupModel.Id = m_Model.Id;
			// The backup gets its own list, so adding or removing entries in m_Model during the
			// edit does not change it.
			m_BackupModel.Matieres = new List<MatiereListData>();
			foreach (MatiereListData matiereList in m_Model.Matieres)
			{
				m_BackupModel.Matieres.Add(new MatiereListData(matiereList));
			}
			MatiereExNihiloVM.BeginEdit();
		}

		public void CancelEdit()
		{
			m_Model.Id = m_BackupModel.Id;
			// A fresh list is built from the backup, so the backup stays intact for another
			// cancel. The item list and tabs are not rebuilt here.
			m_Model.Matieres = new List<MatiereListData>();
			foreach (MatiereListData matiereList in m_BackupModel.Matieres)
			{
				m_Model.Matieres.Add(new MatiereListData(matiereList));
			}
			MatiereExNihiloVM.CancelEdit();
			OnPropertyChanged("LibelleVedette");
			OnPropertyChanged("CategorieVedette");
			OnPropertyChanged("GenreFormeVedette");
		}

		public void EndEdit()
		{
			// With no entries yet, the current tab's checked rows or proposal are added, so a
			// selection made without pressing add is still kept.
			if (m_Model.Matieres.Count == 0)
			{
				AddMatiere();
			}
			MatiereExNihiloVM.CancelEdit();
		}

		#endregion

		#region IDataErrorInfo

		public string Error
		{
			get
			{
				// An error is reported only when nothing has been added and nothing could be added
				// from the current tab.
				if (CanAddMatiere() == false && m_Model.Matieres.Count == 0)
				{
                    return "Choisissez une autorité matière";
				}
				return null;
			}
		}

		public string this[string columnName]
		{
			get
			{
				return null;
			}
		}

		#endregion

		/// <summary>
		/// Wraps one entry for the ranked list. IsCreation marks entries that came from the
		/// proposition tab.
		/// </summary>
		public class ItemViewModel : RankedListItemViewModel<VedetteEditViewModel>
		{
			#region constructor

			private readonly MatiereListData m_Model;
			public ItemViewModel(VedetteEditViewModel parentViewModel, MatiereListData model, bool isCreation) :
				base(parentViewModel)
			{
				m_Model = model;
				IsCreation = isCreation;
				OpenLinkCommand = new SynoVex.Utility.ViewModels.Commands.DelegateCommand<EntiteReferenceLibelle>(Refonte.ViewModels.OpenLinkCommand.PopupSynthese);
			}

			public MatiereListData Model
			{
				get { return m_Model; }
			}

			#endregion

			#region binders

			public string Libelle
			{
				get
				{
					return m_Model.Libelle;
				}
			}

			public bool IsCreation
			{
				get;
				private set;
			}

			public ICommand OpenLinkCommand
			{
				get;
				private set;
			}

			public void PropertyChangedLibelle()
			{
				OnPropertyChanged("Libelle");
			}

			#endregion

			public AutoWidthViewModel AutoWidthViewModel
			{
				get
				{
					return ParentViewModel.AutoWidthViewModel;
				}
			}
		}

		/// <summary>
		/// Initialised here so RefreshTabs can reset its filters even if SetExistingMatiereList was
		/// never called.
		/// </summary>
		MatiereQuery m_QueryExisting = new MatiereQuery();
		private IList<byte> m_IdAllowedCategorie;
		private IList<byte> m_IdAllowedTypeEmploi;
		public MatiereListViewModel m_ExistingMatiereListVM;
		public SimpleSearchWithPreCategorieViewModel m_SimpleSearchWithPreCategorieVM;
		private MatiereExNihiloViewModel m_MatiereExNihiloVM;
		private bool m_IsSearchingExisting;
		private bool m_SearchExistingPending;
		private readonly BackgroundWorker m_SearchExistingBackgroundWorker;
		/// <summary>
		/// These values are compared against SelectedTabTag in CanAddMatiere and AddMatiere.
		/// </summary>
		private const string ExistingTabTag = "Existing";
		private const string SearchTabTag = "Search";
		private const string PropositionTabTag = "Proposition";
		private string m_SelectedTabTag;
		private bool m_EditPropositionOn;
		private bool m_IsExistingVisible;
		private readonly VedetteData m_BackupModel = new VedetteData();
	}
}
