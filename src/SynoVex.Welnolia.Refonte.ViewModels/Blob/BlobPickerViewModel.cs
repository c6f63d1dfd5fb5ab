/*
 * A search-and-pick dialog for one blob. One BlobQuery is shared by the simple-search form, the
 * ventilator view model and the list search. SearchCommand clears the preview, the checked row and
 * the ventilation, then searches with that query. The nested list fetches rows in blocks through
 * IBlobSearchCallbacks, which this class forwards to the abstract Load and LoadAndVentilate of a
 * subclass. The subclass also supplies LoadBlobByIdTable for the preview. Selection changes drive
 * Blob, check changes copy CheckedListData, and IDataErrorInfo reports an error while no row is
 * checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Input;

using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Blob;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Systeme;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Blob;
using SynoVex.Utility.ViewModels.GridColumns;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.DataContracts;

namespace SynoVex.Welnolia.Refonte.ViewModels.Blob
{
	/// <summary>
	/// Search-and-pick screen for a single blob. Subclasses supply the loading, filtered to images
	/// or to other files.
	/// </summary>
	[Obsolete("No longer used")]
	public abstract class BlobPickerViewModel : ViewModelBase, IDataErrorInfo, IBlobSearchCallbacks
	{
		/// <summary>
		/// Called when the selection changes, with the EntiteReference id of the selected row. Its
		/// return value becomes Blob, so returning null clears the preview.
		/// </summary>
		protected abstract object LoadBlobByIdTable(int idTable);
		#region MÉTHODES
		#region CONSTRUCTION
		protected BlobPickerViewModel(bool forImage = false, bool forAutre = false)
		{
			// Both true or both false is rejected, so exactly one kind is searched.
			if (forImage == forAutre)
			{
				throw new ArgumentException("Exactly one of forImage or forAutre must be set");
			}

			// This one instance is handed to the simple search, to the ventilator view model
			// through BlobListWithVentilator, and to Search, so whatever is edited in the form is
			// what the next search sends.
			m_Model = new BlobQuery();
			m_SimpleSearch = new BlobSimpleQueryViewModel(m_Model, forImage, forAutre);
			// Passes true as isSingleSelect, so only one line can be checked.
			m_ListWithVentilateur = new BlobListWithVentilator(true, m_Model, this);
			// The list's selection and check events keep Blob and CheckedListData in sync.
			m_ListWithVentilateur.List.PropertyChanged             += List_PropertyChanged;
			m_ListWithVentilateur.Ventilateur.Ventilated           += Ventilated;
		}

		#endregion

		#region RESULTAT
		#endregion

		#region ACTION
		private void Ventilated(object query)
		{
			// A new ventilation changes the visible rows, so an earlier check no longer applies.
			CheckedListData = null;
		}

		private void List_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only these two property names are handled; every other list notification is ignored.
			if (e.PropertyName == "SelectedIndex")
			{
				// The line can be null in a virtual list that has not loaded yet, so the preview
				// is skipped.
				var selectedLine = m_ListWithVentilateur.List[m_ListWithVentilateur.List.SelectedIndex];
				if (selectedLine != null)
				{
					// Blob is replaced only when a loaded line is selected, so selecting a row
					// that has not loaded yet keeps the previous preview.
					Blob = LoadBlobByIdTable(selectedLine.Content.EntiteReference.Id);
				}
			}
			else if (e.PropertyName == "CheckedListData")
			{
				// The setter raises CheckedListData only when the reference differs, and a null
				// value makes Error non-empty again.
				CheckedListData = m_ListWithVentilateur.List.CheckedListData;
			}
		}

		/// <summary>
		/// Preview and check are cleared and the ventilation is reset before a new query, so
		/// nothing stale survives.
		/// </summary>
		private void Search()
		{
			Blob = null;
			CheckedListData = null;
			m_ListWithVentilateur.Ventilateur.Clear();
			m_ListWithVentilateur.Search(m_Model);
		}

		private void Reinit()
		{
			// Only the search form is reset; the list, preview and checked row stay as they are
			// until the next search.
			SimpleSearch.Reinit();
		}
		#endregion
		#endregion

		#region PROPRIÉTÉS
		#region PUBLIC
		/// <summary>
		/// Wraps one BlobListData row. The label properties below look up ids from Content in the
		/// global and system caches on every read instead of storing them.
		/// </summary>
		public class BlobLineViewModel : CommonLineViewModel<BlobListData>
		{
			public BlobLineViewModel(int index, ICommand openLinkCommand, BlobListData data)
				: base(index, openLinkCommand, data, null)
			{
			}

			public string CategorieBlob
			{
				get
				{
					return InstanceData.Instance.Global.CategorieBlobData.GetLibelle(Content.CategorieBlob);
				}
			}
			public string TypeBlob
			{
				get
				{
					return InstanceData.Instance.Global.TypeBlobData.GetLibelle(Content.TypeBlob);
				}
			}
			public string Marques
			{
				get
				{
					// Joins the Libelle values in Content order, placing the separator only
					// between items. For example, marques A and B give "A, B", and an empty
					// collection gives an empty string.
					var builder = new StringBuilder();
					foreach (var marque in Content.Marques)
					{
						if (builder.Length > 0)
						{
							builder.Append(", ");
						}
						builder.Append(marque.Libelle);
					}
					return builder.ToString();
				}
			}
			public string Fournisseur
			{
				get
				{
					return InstanceData.Instance.Systeme.Fournisseur.GetLibelle(Content.Fournisseur);
				}
			}

			/// <summary>
			/// Matches the row factory that BlobListViewModel passes to its base constructor, so
			/// the list builds its rows through this method.
			/// </summary>
			static public BlobLineViewModel Create(int index, ICommand openLinkCommand, BlobListData data)
			{
				return new BlobLineViewModel(index, openLinkCommand, data);
			}

		}

		/// <summary>
		/// Virtualised list fetched in blocks through the callbacks, sorted by send date ascending
		/// by default.
		/// </summary>
		public class BlobListViewModel : CommonVirtualListViewModel<BlobQuery, BlobLineViewModel, BlobListData, BlobOrderBy>
		{
			/// <summary>
			/// Static, so every list instance starts from this same array as its initial Sort.
			/// </summary>
			static readonly SortParam<BlobOrderBy>[] m_DefaultSort = new[]
                {
                    new SortParam<BlobOrderBy>
                    {
                        Sort = BlobOrderBy.QuandEnvoi,
                        Descending = false
                    }
                };

			/// <summary>
			/// In the picker this is the outer BlobPickerViewModel, passed as this, so block loads
			/// end in the subclass's abstract Load.
			/// </summary>
			private readonly IBlobSearchCallbacks	m_BlobSearchCallbacks;

			public BlobListViewModel(bool? isSingleSelect, int itemsPerCacheBlock, IBlobSearchCallbacks blobSearchCallbacks)
				: base(BlobLineViewModel.Create, isSingleSelect, itemsPerCacheBlock)
			{
				Sort = m_DefaultSort;
				m_BlobSearchCallbacks = blobSearchCallbacks;

				AddDetailsColumn();
				AddCheckColumn();

				DetailsVisible = true;
				// The EAN column cannot be hidden, so every row stays identifiable.
				m_ColumnDefinitions.AddRange(
					new[]
						{
							new ColumnDefinition { ResourceKey = "BlobColumn.Ean", Name = "EAN", IsVisible = true, CanBeInvisible = false },
							new ColumnDefinition { ResourceKey = "BlobColumn.Marques", Name = "Marques", IsVisible = true, CanBeInvisible = true },
							new ColumnDefinition { ResourceKey = "BlobColumn.Categorie", Name = "Catégorie", IsVisible = true, CanBeInvisible = true },
							new ColumnDefinition { ResourceKey = "BlobColumn.Filename", Name = "Fichier", IsVisible = true, CanBeInvisible = true },
							new ColumnDefinition { ResourceKey = "BlobColumn.ValiseFilename", Name = "Valise", IsVisible = true, CanBeInvisible = true },
							new ColumnDefinition { ResourceKey = "BlobColumn.DateEnvoi", Name = "Date", IsVisible = true, CanBeInvisible = true },
							new ColumnDefinition { ResourceKey = "BlobColumn.Isu", Name = "ISU", IsVisible = true, CanBeInvisible = true },
							new ColumnDefinition { ResourceKey = "BlobColumn.Lot", Name = "Lot", IsVisible = true, CanBeInvisible = true },
							new ColumnDefinition { ResourceKey = "BlobColumn.Fournisseur", Name = "Fournisseur", IsVisible = true, CanBeInvisible = true },
						});
				// Freezes the details column, plus the check column whenever a check mode exists.
				m_ColumnDefinitions.FrozenColumnCount = 1 + (IsSingleChecked.HasValue ? 1 : 0);
			}

			/// <summary>
			/// Uses 100 items per cache block.
			/// </summary>
			public BlobListViewModel(bool? isSingleSelect, IBlobSearchCallbacks blobSearchCallbacks)
				: this(isSingleSelect, 100, blobSearchCallbacks)
			{
			}

			/// <summary>
			/// Passes the list's current Sort with the block range, so every fetched block follows
			/// the ordering the grid shows.
			/// </summary>
			protected override ResultList<BlobListData> Load(BlobQuery query, int startIndex, int count)
			{
				return m_BlobSearchCallbacks.Load(query, Sort, startIndex, count);
			}
		}

		/// <summary>
		/// Pairs a BlobListViewModel with a BlobVentilateurViewModel built on the shared query
		/// model; both receive the same callbacks object.
		/// </summary>
		public class BlobListWithVentilator : ListWithVentilateurViewModel<BlobQuery, BlobListViewModel, BlobLineViewModel, BlobListData, BlobOrderBy, BlobVentilator, BlobVentilateurViewModel>
		{
			private readonly IBlobSearchCallbacks	m_BlobSearchCallbacks;

			public BlobListWithVentilator(bool? isSingleSelect, BlobQuery queryModel, IBlobSearchCallbacks blobSearchCallbacks)
				: base(new BlobListViewModel(isSingleSelect, blobSearchCallbacks), new BlobVentilateurViewModel(queryModel))
			{
				// Kept separately from the inner list's copy because LoadAndVentilate is served
				// here rather than by the list.
				m_BlobSearchCallbacks = blobSearchCallbacks;
			}

			protected override VentilatedResultList<BlobListData, BlobVentilator> LoadAndVentilate(BlobQuery query, int startIndex)
			{
                // Fetches one cache block's worth so ventilation and paging stay aligned.
                return m_BlobSearchCallbacks.LoadAndVentilate(query, List.Sort, startIndex, List.List.NumItemsPerCacheBlock);
			}
		}

		/// <summary>
		/// Holds whatever LoadBlobByIdTable returned. Because the type is object, the setter
		/// compares by reference, so assigning the same instance raises no notification.
		/// </summary>
		public object Blob
		{
			get { return m_Blob; }
			set
			{
				if (value != m_Blob)
				{
					m_Blob = value;
					OnPropertyChanged("Blob");
				}
			}
		}
		public BlobListData CheckedListData
		{
			get { return m_CheckedListData; }
			set
			{
				if (value != m_CheckedListData)
				{
					m_CheckedListData = value;
					OnPropertyChanged("CheckedListData");
				}
			}
		}
		/// <summary>
		/// Created lazily on first read and reused afterwards, so bindings keep the same command
		/// instance.
		/// </summary>
		public ICommand SearchCommand
		{
			get
			{
				if (m_SearchCommand == null)
				{
					m_SearchCommand = new DelegateCommand(Search);
				}
				return m_SearchCommand;
			}
		}
		/// <summary>
		/// Same lazy pattern as SearchCommand; it runs Reinit, which touches only the search form.
		/// </summary>
		public ICommand ReinitCommand
		{
			get
			{
				if (m_ReinitCommand == null)
				{
					m_ReinitCommand = new DelegateCommand(Reinit);
				}
				return m_ReinitCommand;
			}
		}

		public BlobSimpleQueryViewModel			SimpleSearch { get { return m_SimpleSearch; } }
		public BlobListWithVentilator			Result { get { return m_ListWithVentilateur; } }
		#endregion

		#region Validation
		/// <summary>
		/// The dialog is valid only once a line is checked.
		/// </summary>
		public string Error
		{
			// Delegates to the indexer for CheckedListData, so Error carries the message while
			// nothing is checked and is empty once a row is checked.
			get { return this["CheckedListData"]; }
		}

		public string this[string columnName]
		{
			get
			{
				// Only CheckedListData is validated; any other column name yields an empty string,
				// which means no error.
				if (columnName == "CheckedListData" && CheckedListData == null)
				{
					return "Veuillez sélectionner un élément";
				}
				else
				{
					return string.Empty;
				}
			}
		}
		#endregion
		#endregion

		#region VARIABLES
		private readonly BlobListWithVentilator			m_ListWithVentilateur;
		private ICommand								m_SearchCommand;
		private ICommand								m_ReinitCommand;

		private readonly BlobQuery						m_Model;
		private readonly BlobSimpleQueryViewModel		m_SimpleSearch;
		private BlobListData							m_CheckedListData;
		private object									m_Blob;
		#endregion

		#region IBlobSearchCallbacks Members
		/// <summary>
		/// Both are reached through the nested list types with the list's current sort: Load from
		/// BlobListViewModel.Load, and LoadAndVentilate from BlobListWithVentilator using one cache
		/// block as count.
		/// </summary>
		public abstract ResultList<BlobListData> Load(BlobQuery query, SortParam<BlobOrderBy>[] sort, int startIndex, int count);
		public abstract VentilatedResultList<BlobListData, BlobVentilator> LoadAndVentilate(BlobQuery query, SortParam<BlobOrderBy>[] sort, int startIndex, int count);
		#endregion
	}
}
