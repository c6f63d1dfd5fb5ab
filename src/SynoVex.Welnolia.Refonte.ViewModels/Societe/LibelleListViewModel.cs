/*
 * Keeps an editable, ranked list of labels in step with the caller's Libelle list. Each row wraps
 * a LibelleViewModel, and the Model* overrides mirror every add, swap, delete and clear on the
 * underlying list by index. Validation through IDataErrorInfo requires exactly one label of the
 * reference type and otherwise reports the first row error. OnItemChanged turns a change in any
 * row into a list change signal.
 */
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Societe;
using SynoVex.Utility;

using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
	public class LibelleListViewModel : InlineEditableRankedListViewModel<LibelleListViewModel, LibelleListViewModel.ItemViewModel, LibelleViewModel>, IDataErrorInfo
	{
		#region Fields

		private readonly IList<Libelle> m_LibelleList;
		private readonly IList<IdLibelle<byte>> m_TypeLibelleList;
		private readonly IList<IdLibelle<int>> m_LocalitePaysList;

		#endregion

		#region Properties

		public bool ForMarque
		{
			get;
			private set;
		}

		#endregion

		#region Methods

		private void OnItemChanged(LibelleViewModel libelleViewModel, string propertyName)
		{
			SignalChanged();
		}

		#endregion

		#region IDataErrorInfo members

		public string Error
		{
			get
			{
				// The whole-object error is the same as the List column error.
				return this["List"];
			}
		}

		public string this[string columnName] 
		{
			get
			{
				if (columnName == "List")
				{
					// Counts the rows whose type is the reference type. For example, three rows
					// with one reference give 1, so the rows are then checked in order and the
					// first non-null row error is returned.
					int referenceCount = List.Count(ivm => ivm.Content.IdTypeLibelle == Constants.Societe.TypeLibelle.IdReference);

					switch (referenceCount) 
					{
						case 0: return "Un libellé de référence est obligatoire";
						case 1:
							foreach (ItemViewModel itemViewModel in List)
							{
								var itemError = itemViewModel.Content.Error;
								if (itemError != null)
									return itemError;
							}
							return null;
						default: return "Seulement ne libellé de référence est acceptable";
					}
				}
				else
					throw new System.NotImplementedException();
			}
		}

		#endregion

		#region Constructors

		public LibelleListViewModel(IList<Libelle> libelleList, IList<IdLibelle<byte>> typeLibelleList, IList<IdLibelle<int>> localitePaysList, bool forMarque)
		{
			m_LibelleList = libelleList;
			ForMarque = forMarque;
			m_TypeLibelleList = typeLibelleList;
			m_LocalitePaysList = localitePaysList;

			// The local copy is sorted by type and then by long form for display.
			// m_LibelleList is refilled in that order so that it matches the item indices.
			libelleList = libelleList.OrderBy(libelle => libelle.IdTypeLibelle).ThenBy(libelle => libelle.FormeLongue).ToList();
			libelleList.AssignTo(m_LibelleList);
			// Each row wraps one label together with the shared type and locality lookup lists and
			// the ForMarque flag.
			foreach (var libelle in libelleList)
			{
				var libelleViewModel = new LibelleViewModel(libelle, m_TypeLibelleList, m_LocalitePaysList, forMarque);
				var itemViewModel = new ItemViewModel(this, libelleViewModel);
				AddToListOnly(itemViewModel);
			}
		}

		#endregion

		#region Commands

		public override bool CanAdd
		{
			get
			{
				return true; 
			}
		}

		protected override void Add()
		{
			// A new row starts with an empty long form, and with an empty rather than null
			// normalised form when ForMarque is set, so the required-field checks report it until
			// it is filled in.
			var libelleViewModel = new LibelleViewModel(new Libelle { IdTypeLibelle = 2, FormeLongue = "", FormeNormee = ForMarque ? "" : null, IdLocalitePays = 0 }, m_TypeLibelleList, m_LocalitePaysList, ForMarque);
			var itemViewModel = new ItemViewModel(this, libelleViewModel);
			Add(itemViewModel);
		}

		#endregion

		#region Model methods

		protected override void ModelAdd(ItemViewModel item)
		{
			m_LibelleList.Add(item.Content.LibelleModel);
		}

		/// <summary>
		/// The swap keeps the model order equal to the row order, so indices keep matching.
		/// </summary>
		protected override void ModelSwap(int index1, int index2)
		{
			Libelle temp = m_LibelleList[index1];
			m_LibelleList[index1] = m_LibelleList[index2];
			m_LibelleList[index2] = temp;
		}

		protected override void ModelDelete(int index)
		{
			m_LibelleList.RemoveAt(index);
		}

		protected override void ModelClear()
		{
			m_LibelleList.Clear();
		}

		#endregion

		#region Item class

		public class ItemViewModel : ObservingRankedListItemViewModel<LibelleListViewModel, LibelleViewModel>
		{
			#region Constructors

			public ItemViewModel(LibelleListViewModel parentViewModel, LibelleViewModel libelleViewModel)
				: base(parentViewModel, libelleViewModel)
			{
			}

			#endregion
		}

		#endregion
	}
}
