using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
	/// <summary>
	/// Drop-down of labelled ids where the ticked ids live in m_CheckedIds and are copied into
	/// IdCollection in list order; the source list is never modified here.
	/// </summary>
	public class CheckedIdCollectionViewModel<T> : CheckedIdCollectionViewModel, IEditableObject
	{
		// Entrées du constructeur, dans le modèle fictif.
		readonly IList<IdLibelle<T>> m_IdLibelleList;

		readonly bool m_GroupCheckedItems;

		/// <summary>
		/// Set only by CheckedIdListViewModel: then the order of IdCollection is kept and user
		/// reordering is written back to it.
		/// </summary>
		protected bool m_IsList;

		// Set des identifiants checked.
		// Sert à la synchronisation avec le modèle de données, et au re-classement de la liste
		// (les éléments checked doivent apparaître en premier).
		readonly HashSet<T> m_CheckedIds;

		// Liste où sauvegarder la sélection d'identifiants. Évite de changer le type de IdCollection.
		readonly List<T> m_Backup;

		// Le contenu collapsé de la ComboBox.
		object m_Content;
		public object Content
		{
			get
			{
				if (m_Content == null && m_UseDefaultContent)
				{
					SetDefaultContent();
				}
				return m_Content;
			}
			set
			{
				m_Content = value;
				// Assigning null restores the computed summary; any other value stays fixed until
				// reset or CancelEdit.
				m_UseDefaultContent = (value == null);
				OnPropertyChanged("Content");
			}
		}

		bool m_PopupIsOpen;

		/// <summary>
		/// Ouvre ou ferme la liste déroulante.
		/// </summary>
		public bool PopupIsOpen
		{
			get { return m_PopupIsOpen; }
			set
			{
				if (value != m_PopupIsOpen)
				{
					m_PopupIsOpen = value;
					// The list is rebuilt on each opening so that ticked items are regrouped
					// first.
					if (value)
						InitList();
					OnPropertyChanged("PopupIsOpen");
				}
			}
		}

		bool m_UseDefaultContent;

		// Le viewmodel de la liste des éléments du popup.
		public ListViewModel List
		{
			get;
			private set;
		}

		// Collection des identifiants continus dans la source (généralement, ligne de requête).
		public ICollection<T> IdCollection { get; private set; }

		// Dit si la collection contient au moins un élément.
		public bool HasValue
		{
			get { return IdCollection.Count > 0; }
		}
	
		/// <summary>
		/// NB 200609. Ne devrait plus être utilisé, il y a ListByte, ListShort et List&lt;int>.
		/// </summary>
		/// <param name="idCollection"></param>
		/// <param name="idLibelleList"></param>
		/// <param name="groupCheckedItems"></param>
		public CheckedIdCollectionViewModel(ICollection<T> idCollection,
			IList<IdCodeLibelle<T>> idLibelleList, 
			bool groupCheckedItems = false) : this(idCollection, idLibelleList.Cast<IdLibelle<T>>().ToList(), groupCheckedItems)
		{
		}

		/// <summary>
		/// Procedure d'initialisation ?
		/// - Assignation des entrees du constructeur.
		/// - Initialisation de M_CheckedIds.
		/// - Creation de this.List.
		/// - Assignation de UseDefaultContent.
		/// - NB 200619. Appeler si necessaire InitList (bien faire les choses en meme temps).
		/// </summary>
		/// <param name="idCollection"></param>
		/// <param name="idLibelleList"></param>
		/// <param name="groupCheckedItems"></param>
		public CheckedIdCollectionViewModel(ICollection<T> idCollection,
			IList<IdLibelle<T>> idLibelleList,
			bool groupCheckedItems = false)
		{
			this.IdCollection = idCollection;
			this.m_IdLibelleList = idLibelleList;
			this.m_GroupCheckedItems = groupCheckedItems;

			// Ces initialisations ne doivent être exécutées qu'une fois (ne pas déplacer dans Init).
			m_CheckedIds = new HashSet<T>(IdCollection);
			m_Backup = new List<T>();
			this.List = new ListViewModel(this);
			this.List.List.CollectionChanged += List_CollectionChanged;

			// Called before the CollectionChanged handler can act, since m_LoadingList suppresses
			// write-back during the rebuild.
			InitList();
			m_UseDefaultContent = true;
		}

		void List_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Items added while the list is being rebuilt must not clear and rewrite IdCollection.
			if (m_LoadingList)
				return;
			// Only the ordered-list variant reacts to moves; otherwise IdCollection changes only
			// through ticking.
			if (!m_IsList)
				return;
			UpdateIdCollection();
		}

		private bool m_LoadingList;

		public void BeginEdit()
		{
			IdCollection.AssignTo(m_Backup); // Sauvegarder.
		}

		public void CancelEdit()
		{
			m_Backup.AssignTo(IdCollection); // Remettre en place.
			// m_CheckedIds must match the restored ids, or IsChecked and the summary would show
			// the abandoned selection.
			IdCollection.AssignTo(m_CheckedIds); // Actualiser la liste des items vus.
			InitList();
			SetDefaultContent(); // Ecrase Content en cas de cassage sur Content (popup).
		}

		public void EndEdit()
		{
		}	

		Dictionary<T,string> m_IdLibelleDictionary;
		private void SetDefaultContent()
		{
			if (m_IdLibelleDictionary == null)
				m_IdLibelleDictionary = m_IdLibelleList.ToDictionary(idLibelle => idLibelle.Id, idLibelle => idLibelle.Libelle);
			if (IdCollection.Count == 0)
			{
				m_Content = EmptyContent;
				return;
			}
			// Shows at most MaxContentLibelles labels, followed by ", ..." when more are ticked.
			m_Content = IdCollection.IdsToString(m_IdLibelleDictionary, MaxContentLibelles, ", ...");
		}

		void UpdateIdCollection()
		{
			// Rebuilt from scratch so IdCollection follows the current visual order of ticked
			// items.
			IdCollection.Clear();

			var ivms = List.List.Where(ivm => ivm.IsChecked);
			int n = m_CheckedIds.Count;
			int i = 0;
			foreach (var ivm in ivms)
			{
				IdCollection.Add(ivm.IdLibelle.Id);
				// Flags the last ticked item when exactly m_CheckedIds.Count items are ticked;
				// with 3 ticked, only the third gets true.
				ivm.IsLastChecked = (++i == n);
			}

			OnPropertyChanged("IdCollection");

			if (m_UseDefaultContent)
			{
				SetDefaultContent();
				OnPropertyChanged("Content");
			}
		}
		
		/// <summary>
		/// Décoche tous les éléments.
		/// </summary>
		public void Clear()
		{
			if (m_CheckedIds.Count > 0)
			{
				m_CheckedIds.Clear();
				UpdateIdCollection();
			}
		}

		bool SetChecked(T id, bool value)
		{
			// True only when the set really changed, so duplicate ticks or unticks raise no
			// update.
			var changed = value ? m_CheckedIds.Add(id) : m_CheckedIds.Remove(id);
			if (changed)
				UpdateIdCollection();
			return changed;
		}
	
		/// <summary>
		/// Peuple m_CheckedIds puis appelle UpdateIdCollection, qui remplira à son tour la collection
		/// IdCollection avec les identifiants checked.
		/// </summary>
		/// <param name="ids">Les identifiants pour lesquels mettre les elements de la liste en checked.</param>
		public void SetCheckedIds(IEnumerable<T> ids)
		{
			m_CheckedIds.Clear();
			// Ids missing from the label list are kept in the set but never reach IdCollection,
			// since no item shows them.
			m_CheckedIds.UnionWith(ids);
			UpdateIdCollection();
		}
	
		void InitList()
		{
			// Initialisation de l'IHM avec l'ensemble des id + libelle,
			// en partant de la liste des libellés (m_IdLibelleList).

			m_LoadingList = true;

			List.List.Clear();
			if (m_GroupCheckedItems)
			{
				if (m_IsList)
				{
					// dictionary idLibelle		
					var dico = m_IdLibelleList.ToDictionary(x => x.Id);

					// ordered list of IdCollections, with last element flagged
					int n = IdCollection.Count;
					int i = 0;
					foreach (var id in IdCollection)
					{
						// Ids with no label are skipped, so n may count more than are shown and no
						// item is then flagged last.
						var idLibelle = dico.ItemOrDefault(id);
						if (idLibelle != null)
						{
							var ivm = new ListViewModel.ItemViewModel(List, idLibelle);
							ivm.IsLastChecked = (++i == n);
							List.List.Add(ivm);
						}
					}
				}
				else
				{
					// Automatic
					foreach (var idLibelle in m_IdLibelleList.Where(x => m_CheckedIds.Contains(x.Id)))
					{
						List.List.Add(new ListViewModel.ItemViewModel(List, idLibelle));
					}
				}
				// Unticked items always follow the ticked ones, in label-list order.
				foreach (var idLibelle in m_IdLibelleList.Where(x => !m_CheckedIds.Contains(x.Id)))
				{
					List.List.Add(new ListViewModel.ItemViewModel(List, idLibelle));
				}
			}
			else
			{
				foreach (var idLibelle in m_IdLibelleList)
				{
					List.List.Add(new ListViewModel.ItemViewModel(List, idLibelle));
				}
			}

			m_LoadingList = false;
		}

		#region Nested types

		public class ListViewModel : RankedListViewModel<ListViewModel.ItemViewModel>
		{
			/// <summary>
			/// Gives items access to the shared checked-id set.
			/// </summary>
			CheckedIdCollectionViewModel<T> m_ParentViewModel;

			protected override bool CanDelete(ItemViewModel item)
			{
				// Items are fixed by the label list; only ticking and order change.
				return false;
			}

			public override bool CanMoveUp(ItemViewModel item)
			{
				if (item == null)
					return false;
				// Unticked items cannot move, so they stay below the ticked block.
				if (!item.IsChecked)
					return false;
				return base.CanMoveUp(item);
			}

			public override bool CanMoveDown(ItemViewModel item)
			{
				if (item == null)
					return false;
				if (!item.IsChecked)
					return false;
				// Stops the last ticked item from moving down into the unticked block.
				if (item.IsLastChecked)
					return false;	// <-- dernier element checked
				return base.CanMoveDown(item);
			}

			public ListViewModel(CheckedIdCollectionViewModel<T> parentViewModel)
			{
				m_ParentViewModel = parentViewModel;
			}
			
			#region Nested types

			public class ItemViewModel : RankedListItemViewModel<ListViewModel>
			{
				#region Proprietes

				public bool IsChecked
				{
					// Read from the shared set, so each item reflects changes made by Clear or
					// SetCheckedIds.
					get { return ParentViewModel.m_ParentViewModel.m_CheckedIds.Contains(IdLibelle.Id); }
					set
					{
						var id = IdLibelle.Id;
						if (ParentViewModel.m_ParentViewModel.SetChecked(id, value))
						{
							OnPropertyChanged("IsChecked");

							// Pas nécessaire pour un automatique.
							if (ParentViewModel.m_ParentViewModel.m_IsList)
								OnMoveabilityChanged();
						}
					}
				}

				public IdLibelle<T> IdLibelle { get; private set; }

				bool m_IsLastChecked;
				public bool IsLastChecked // <-- dernier elément checked
				{
					get { return m_IsLastChecked; }
					set
					{
						if (value != m_IsLastChecked)
						{
							m_IsLastChecked = value;
							OnPropertyChanged("IsLastChecked");
							// CanMoveDown depends on this flag, so the binding must refresh.
							OnPropertyChanged("CanMoveDown");
						}
					}
				}

				#endregion

				public ItemViewModel(ListViewModel listViewModel, IdLibelle<T> idLibelle) : base(listViewModel)
				{
					IdLibelle = idLibelle;
				}
			}
			#endregion
		}
		#endregion
	}
}
