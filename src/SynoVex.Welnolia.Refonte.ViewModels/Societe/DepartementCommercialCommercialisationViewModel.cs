/*
 * Lets the user edit one commercial department's commercialisation links for the legal actor id
 * given to the constructor. ReloadImplementation fetches a C15nDepartementCommercial from the
 * société domain service and wraps each link in a LienWithC14eCollectionViewModel, which holds a
 * LienViewModel and an EntiteListViewModel of its entities. Edits to links and entity lists change
 * the loaded objects themselves. SaveImplementation then sends the whole department, or a single
 * pending heritage change instead. The three shared commands are built once in the constructor and
 * handed down to every link and entity item.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Commercialisation;
using SynoVex.Welnolia.Refonte.ViewModels.Commercialisation;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.WCF;
using LienC15n = SynoVex.Welnolia.Refonte.DataContracts.Domain.Commercialisation.Lien;

#endregion

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
	public class DepartementCommercialCommercialisationViewModel : FichePartEditViewModelBase
	{
		#region LienWithC14eCollectionViewModel

		/// <summary>
		/// Pairs a link's own editor with its entity list and relays the list's "List" change as
		/// "EntiteList". The parent listens to every PropertyChanged raised here, so the relay is
		/// what turns an entity list change into IsChanged on the parent.
		/// </summary>
		public class LienWithC14eCollectionViewModel : ViewModelBase
		{
			/// <summary>
			/// Internal so SaveImplementation can collect the wrapped models; EntiteListViewModel
			/// writes its entity list into this same object.
			/// </summary>
			internal readonly LienWithC14eCollection			m_LienWithC14eCollection;

			public ICommand EditLienCommand
			{
				get;
				private set;
			}

			public LienViewModel LienC15n
			{
				get;
				private set;
			}

			public EntiteListViewModel EntiteList
			{
				get;
				private set;
			}

			public LienWithC14eCollectionViewModel(LienWithC14eCollection lienWithC14eCollection, ICommand editLienCommand, ICommand editLienForOneEntiteCommand, ICommand editHeritageCommand)
			{
                m_LienWithC14eCollection = lienWithC14eCollection;
				EditLienCommand = editLienCommand;

				LienC15n = new LienViewModel(lienWithC14eCollection.Lien);

				EntiteList = new EntiteListViewModel(m_LienWithC14eCollection, editLienForOneEntiteCommand, editHeritageCommand);
				EntiteList.PropertyChanged += EntiteList_PropertyChanged;
			}

			private void EntiteList_PropertyChanged(object sender, PropertyChangedEventArgs e)
			{
				// Only the "List" property is relayed; other property changes of the entity list
				// stay inside this view model.
				if (e.PropertyName == "List")
					OnPropertyChanged("EntiteList");
			}
		}

		#endregion

		#region EntiteListViewModel

		public class EntiteListViewModel : RankedListViewModel<EntiteListViewModel.ItemViewModel>
		{
			public new class ItemViewModel : RankedListItemViewModel<EntiteListViewModel, EntiteReferenceLibelle>
			{
				public ICommand EditHeritageCommand { get; private set; }

				/// <summary>
				/// Read from the parent list's link, so every item in one list has the same value.
				/// It is null when the link has no id, and CanEditHeritageLien then refuses the
				/// item.
				/// </summary>
				internal int? IdLien
				{
					get { return ParentViewModel.m_Lien.Lien.IdLien; }
				}

				public string HeritageExceptions { get; private set; }

				public ItemViewModel(EntiteListViewModel parentViewModel, EntiteReferenceLibelle item, string heritageExceptions)
					: base(parentViewModel, item)
				{
					EditHeritageCommand = parentViewModel.m_EditHeritageCommand;
					// A missing exception entry becomes an empty string, so bound text is never
					// null.
					HeritageExceptions = heritageExceptions ?? "";
				}
			}

			private readonly LienWithC14eCollection				m_Lien;
			private readonly ICommand							m_EditLienForOneEntiteCommand;
			private readonly ICommand							m_EditHeritageCommand;
			private readonly List<EntiteReferenceLibelle>		m_EntiteReferenceLibelleList;

			public EntiteListViewModel(LienWithC14eCollection lien, ICommand editLienForOneEntiteCommand, ICommand editHeritageCommand)
			{
				m_Lien = lien;
				m_EditLienForOneEntiteCommand = editLienForOneEntiteCommand;
				m_EditHeritageCommand = editHeritageCommand;

				// The copy is put back on the link, so ModelAdd and ModelDelete change the very
				// list that SaveImplementation sends. View items are added in the same order,
				// which keeps their indices aligned with this list.
				m_EntiteReferenceLibelleList = m_Lien.C14eCollection.ToList();
				m_Lien.C14eCollection = m_EntiteReferenceLibelleList;

				foreach (EntiteReferenceLibelle item in m_Lien.C14eCollection)
				{
					string heritageExceptions = null;
					// With no exceptions dictionary, or no entry for this entity,
					// heritageExceptions stays null and becomes "" in the item.
					if (m_Lien._HeritageExceptions != null)
						m_Lien._HeritageExceptions.TryGetValue(item.EntiteReference, out heritageExceptions);
					var viewModel = new ItemViewModel(this, item, heritageExceptions);
					AddToListOnly(viewModel);
				}
			}

			public override bool CanAdd
			{
				get { return true; }
			}

			protected override void Add()
			{
				var entityPickerTabVm = new EntityPickerTabbedViewModel(new byte[] { 4, 7, 2, 10 });
					
				// Only an explicit true result adds entities; false or null adds nothing. Each
				// picked entity starts with empty heritage exceptions.
				if (EditDialogViewModel.ExecuteDialog("EntityPickerTabbed", entityPickerTabVm, "Ajouter des entités", null, null, true) == true)
				{
					foreach (var entite in entityPickerTabVm.GetSelected())
						Add(new ItemViewModel(this, entite, ""));
				}
			}

			/// <summary>
			/// Editing an item goes to the outer per-entity command, whose CanEditLienForOneEntite
			/// returns false for every item.
			/// </summary>
			public override ICommand EditCommand
			{
				get { return m_EditLienForOneEntiteCommand; }
			}

			#region Inherited methods

			protected override void ModelAdd(ItemViewModel item)
			{
				m_EntiteReferenceLibelleList.Add(item.Content);
			}

			protected override void ModelSwap(int index1, int index2)
			{
				throw new NotImplementedException();
			}

			/// <summary>
			/// The index is a position in m_EntiteReferenceLibelleList, which matches the view list
			/// because both were filled in the same order.
			/// </summary>
			protected override void ModelDelete(int index)
			{
				m_EntiteReferenceLibelleList.RemoveAt(index);
			}

			#endregion
		}

		#endregion

		#region Constructor

		private readonly int			m_IdActeurJuridique;
		private readonly ICommand		m_EditLienCommand;
		private readonly ICommand		m_EditLienForOneEntiteCommand;
		private readonly ICommand		m_EditHeritageCommand;

		/// <summary>
		/// The commands must exist before Reload runs, because NewLienViewModel passes them into
		/// each link view model it builds.
		/// </summary>
		public DepartementCommercialCommercialisationViewModel(int idActeurJuridique)
		{
			m_IdActeurJuridique = idActeurJuridique;

			LienList = new ObservableCollection<LienWithC14eCollectionViewModel>();
			AddLienCommand = new DelegateCommand(AddLien);
			m_EditLienCommand = new DelegateCommand<LienWithC14eCollectionViewModel>(EditLien);
			m_EditLienForOneEntiteCommand = new DelegateCommand<EntiteListViewModel.ItemViewModel>(EditLienForOneEntite, CanEditLienForOneEntite);
			m_EditHeritageCommand = new DelegateCommand<EntiteListViewModel.ItemViewModel>(EditHeritageLien, CanEditHeritageLien);
			Reload();
		}
		#endregion

		#region Data
		public ObservableCollection<LienWithC14eCollectionViewModel> LienList { get; private set; }

		public ICommand AddLienCommand { get; private set; }

		/// <summary>
		/// Reads and writes the loaded department directly. PropertyChanged is raised only when the
		/// new value differs.
		/// </summary>
		public string CnufDistributeur
		{
			get { return m_CommercialisationDepartementCommercial.CnufDistributeur; }
			set
			{
				if (value != m_CommercialisationDepartementCommercial.CnufDistributeur)
				{
					m_CommercialisationDepartementCommercial.CnufDistributeur = value;
					OnPropertyChanged("CnufDistributeur");
				}
			}
		}

		#endregion

		#region Validation

		public override string Error
		{
			get { return this.ConcatenatedColumnErrors("CnufDistributeur"); }
		}

		public override string this[string columnName]
		{
			get
			{
				switch (columnName)
				{
					case "CnufDistributeur":
						// Null and values up to 13 characters pass, while a 14-character value
						// returns the message. Any other column name throws, so Error queries only
						// this column.
						if (CnufDistributeur == null || CnufDistributeur.Length <= 13)
							return null;
						return "Le Cnuf distributeur est limité à 13 charactères";
					default:
						throw new NotImplementedException();
				}
			}
		}

		#endregion

		/// <summary>
		/// Set only by EditC15nLienHeritage just before it calls Save, and cleared by
		/// SaveImplementation when it takes the heritage path.
		/// </summary>
		C15nLienHeritage m_C15nLienHeritageToSave;

		protected override EventArgs SaveImplementation()
		{
			// A pending heritage change is saved alone and the department save is skipped; the
			// field is cleared before the call so the next save goes back to the department path.
			if (m_C15nLienHeritageToSave != null)
			{
				C15nLienHeritage heritageToSave = m_C15nLienHeritageToSave;
				m_C15nLienHeritageToSave = null;
				using (var societeService = ServiceFactory.CreateService<Refonte.ServiceContracts.ISocieteDomainService>())
				{
					societeService.Proxy.UpdateC15nLienHeritage(heritageToSave);
				}
			}
			else
			{
				using (var societeService = ServiceFactory.CreateService<Refonte.ServiceContracts.ISocieteDomainService>())
				{
					// Rebuilds the department's links from LienList in display order, so links
					// added by AddLien are sent too. Entity edits are already inside each wrapped
					// link.
					m_CommercialisationDepartementCommercial.LienWithC14eCollection = LienList
						.Select(lvm => lvm.m_LienWithC14eCollection)
						.ToList();

					societeService.Proxy.UpdateC15nDepartementCommercial(m_CommercialisationDepartementCommercial);
				}
			}
			// Both paths report the same change type.
			return new FicheChangedExtraInfo { Change = FicheChangedExtraInfo.ChangeType.UpdatedCommercialisation };
		}

		private LienWithC14eCollectionViewModel NewLienViewModel(LienWithC14eCollection lien)
		{
			return new LienWithC14eCollectionViewModel(lien, m_EditLienCommand, m_EditLienForOneEntiteCommand, m_EditHeritageCommand);
		}

		private C15nDepartementCommercial m_CommercialisationDepartementCommercial;

		/// <summary>
		/// Fetches the department by legal actor id, then appends one link view model per link.
		/// LienList is only appended to here; ClearImplementation is what empties it.
		/// </summary>
		protected override bool ReloadImplementation()
		{
			using (ServiceHolder<Refonte.ServiceContracts.ISocieteDomainService> commercialisationService = ServiceFactory.CreateService<Refonte.ServiceContracts.ISocieteDomainService>())
				m_CommercialisationDepartementCommercial = commercialisationService.Proxy.GetC15nDepartementCommercial(m_IdActeurJuridique);

			foreach (LienWithC14eCollection lien in m_CommercialisationDepartementCommercial.LienWithC14eCollection)
			{
				var viewModel = NewLienViewModel(lien);
				LienList.Add(viewModel);
				// Any property change on a loaded link view model marks the whole view model as
				// changed.
				viewModel.PropertyChanged += LienViewModel_PropertyChanged;
			}

			// The department object was replaced, so bindings on CnufDistributeur must re-read it.
			OnPropertyChanged("CnufDistributeur");

			return true;
		}

		private void LienViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			IsChanged = true;
		}

		protected override void ClearImplementation()
		{
			LienList.Clear();
		}

		private void EditLien(LienWithC14eCollectionViewModel lienViewModel)
		{
			// The dialog edits the LienViewModel that wraps the link's own Lien object, so a
			// confirmed edit only needs IsChanged to be set.
			bool? dialogResult = EditDialogViewModel.ExecuteDialog("DepartementCommercialLien", lienViewModel.LienC15n, "Edition d'un lien de commercialisation");
			if (dialogResult == true)
				IsChanged = true;
		}

		#region EditLienForOneEntite

		private bool CanEditLienForOneEntite(EntiteListViewModel.ItemViewModel itemViewModel)
		{
			// Pour l'instant le lien d'entité n'est pas implémenté
			return false;
		}

		private void EditLienForOneEntite(EntiteListViewModel.ItemViewModel itemViewModel)
		{
			if (IsChanged)
				return;
		}

		#endregion

		#region EditC15nLienHeritage

		/// <summary>
		/// Refuses while edits are pending. EditC15nLienHeritage calls Save, and a save with a
		/// pending heritage sends only that heritage, so unsaved department edits would not go with
		/// it. It also requires an item with a link id whose entity type is a legal actor or a
		/// brand.
		/// </summary>
		private bool CanEditHeritageLien(EntiteListViewModel.ItemViewModel itemViewModel)
		{
			if (IsChanged)
				return false;

			if (itemViewModel == null)
				return false;

			if (!itemViewModel.IdLien.HasValue)
				return false;

			if (itemViewModel.Content.EntiteReference.IdTypeEntite == Constants.Global.TypeEntite.IdActeurJuridique || itemViewModel.Content.EntiteReference.IdTypeEntite == Constants.Global.TypeEntite.IdMarque)
				return true;

			return false;
		}

		private void EditHeritageLien(EntiteListViewModel.ItemViewModel itemViewModel)
		{
			// Rechecked because the command can be executed without its CanExecute having been
			// queried.
			if (!CanEditHeritageLien(itemViewModel))
				return;

			EntiteReference commercialisable = itemViewModel.Content.EntiteReference;

			// IdLien.Value is non-null here because the check above rejects items without a link
			// id.
			EditC15nLienHeritage(commercialisable, itemViewModel.IdLien.Value);
		}

		private void EditC15nLienHeritage(EntiteReference commercialisable, int idLien)
		{
			try
			{
				// A null result means the edit produced nothing to save. Errors from the editor or
				// from Save are caught below and shown in a dialog.
				C15nLienHeritage updatedC15nLienHeritage = C15nParViewModel.EditC15nLienHeritageImpl(commercialisable, idLien);

				if (updatedC15nLienHeritage != null)
				{
					m_C15nLienHeritageToSave = updatedC15nLienHeritage;
					Save();
				}
			}
			catch (Exception err)
			{
				ExceptionDialogViewModel.ShowDialog(err);
			}
		}

		#endregion

		/// <summary>
		/// Ajoute un lien à la liste des liens
		/// </summary>
		private void AddLien()
		{
			// A new link starts with empty include and exclude sets and no IngresCible, so the
			// dialog edits a complete object.
			var lien = new LienC15n
			{
				IdType = 3
				, IdReseauDeVenteInclure = new HashSet<short>()
				, IdReseauDeVenteExclure = new HashSet<short>()
				, IdLocaliteInclure = new HashSet<int>()
				, IdLocaliteExclure = new HashSet<int>()
				, IdProduitInclure = new HashSet<short>()
				, IdProduitExclure = new HashSet<short>()
				, IdSpecialiteInclure = new HashSet<short>()
				, IdSpecialiteExclure = new HashSet<short>()
				, IngresCible = null
			};

			var lienViewModel = new LienViewModel(lien);

			bool? dialogResult = EditDialogViewModel.ExecuteDialog("LienC15n", lienViewModel, "Addition d'un lien de commercialisation");

			if (dialogResult == true)
			{
				// The link is wrapped and listed only after the dialog confirms. This view model
				// is not subscribed to PropertyChanged, so IsChanged is set directly below.
				var lwc = new LienWithC14eCollection(lien)
				{
					// Une nouvelle entité ne peut avoir rien autour. On initialise donc à vide.
					C14eCollection = new List<EntiteReferenceLibelle>()
				};

				LienWithC14eCollectionViewModel lienLwcViewModel = NewLienViewModel(lwc);
				LienList.Add(lienLwcViewModel);

				IsChanged = true;
			}
		}
	}
}
