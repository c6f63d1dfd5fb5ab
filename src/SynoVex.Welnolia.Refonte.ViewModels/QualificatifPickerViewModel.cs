/*
 * Builds a checkable tree of qualificatifs from the shared indexation list. The constructor links
 * each entry to its parent through an Id dictionary, registers every item's Libelle and Code with
 * the inherited string finder, sorts the root items and then checks the requested ids. Items rank
 * by their path from the root, while equality and hashing use the Id alone.
 */
using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataContracts.Indexation;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.ClientLayer;

using System.Collections.ObjectModel;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
	public class QualificatifPickerViewModel: CommonHierarchicalPickerViewModel<int>
	{
		public QualificatifPickerViewModel(int? idQualificatif)
			: this(idQualificatif, false, null, false, true)
		{
		}

		public QualificatifPickerViewModel(int? idQualificatif, bool isSingleChecked, ICollection<int> ids, bool allowNoSelection, bool onlyIndexable)
			: base(isSingleChecked, allowNoSelection)
		{
			var	dictionary = new Dictionary<int, ItemViewModel>(InstanceData.Instance.Indexation.QualificatifList.Count);
			var	rootItems = new List<ItemViewModel>();

			foreach (var qualificatif in InstanceData.Instance.Indexation.QualificatifList)
			{
					ItemViewModel item;

					// An entry may already exist here because an earlier child created it as its
					// parent.
					if (!dictionary.TryGetValue(qualificatif.Id, out item))
					{
							// With onlyIndexable, only indexable entries are made checkable;
							// otherwise every entry is.
							item = new QualificatifItemViewModel(qualificatif, onlyIndexable ? qualificatif.Indexable : true);

						dictionary.Add(qualificatif.Id, item);
					}

					if (qualificatif.IdParent.HasValue)
					{
						ItemViewModel parent;
						
						if (!dictionary.TryGetValue(qualificatif.IdParent.Value, out parent))
						{
							// A parent not yet met in the list is fetched and added now, so the
							// child can be linked at once.
							var viewModel = InstanceData.Instance.Indexation.GetQualificatif(qualificatif.IdParent.Value);
							
								parent = new QualificatifItemViewModel(viewModel, onlyIndexable ? viewModel.Indexable : true);

							dictionary.Add(qualificatif.IdParent.Value, parent);
						}

						parent.AddChild(item);
					}
			}

			foreach (QualificatifItemViewModel item in dictionary.Values)
			{
				m_StringFinder.AddLabel(item.Data.Libelle, item);
				m_StringFinder.AddAlternateLabel(item.Data.Code, item);

				if (item.Parent == null)
				{
					rootItems.Add(item);
				}
			}

			// Sorting uses CompareTo below; only roots are sorted here.
			rootItems.Sort();

			m_StringFinder.PostInitialization();
			m_Root = new ObservableCollection<ItemViewModel>(rootItems);

			if (idQualificatif != null)
			{
				SetChecked(dictionary, idQualificatif.Value);
			}

			SetChecked(dictionary, ids);
		}

		public int? CheckedItem
		{
			get
			{
				// A base value of 0 is read as no selection and returned as null.
				int	qualificatif = base.CheckedItem;
				return qualificatif == 0 ? null : (int?)qualificatif;
			}
		}

		public class QualificatifItemViewModel: ItemViewModel
		{
			public QualificatifItemViewModel(Qualificatif data, bool isCheckable) : base(isCheckable)
			{
				Data = data;
			}

			public readonly Qualificatif	Data;

			public override string	Libelle { get { return Data.Libelle; } }
			public override int		Id { get { return Data.Id; } }

			private List<QualificatifItemViewModel> GetPath()
			{
				var		items = new List<QualificatifItemViewModel>();
				var		item = this;

				// Walks up Parent links inserting at the front, so C under B under A gives [A, B,
				// C].
				do
				{
					items.Insert(0, item);
					item = (QualificatifItemViewModel)item.Parent;
				} while (item != null);

				return items;
			}

			public override int CompareTo(ItemViewModel other)
			{
				var	x = GetPath();
				var	y = ((QualificatifItemViewModel)other).GetPath();

				for (var i = 0; (i < x.Count) && (i < y.Count); i++)
				{
					var xData = x[i].Data;
					var yData = y[i].Data;
					// The root level compares by Libelle, deeper levels by Code; a difference or a
					// childless node ends the comparison.
					var	result = i == 0 ? xData.Libelle.CompareTo(yData.Libelle) : xData.Code.CompareTo(yData.Code);

					if ((result != 0) || !x[i].HasChildren)
					{
						return result;
					}
				}

				// With an equal shared prefix the shorter path, the ancestor, sorts first: [A, B]
				// against [A, B, C] gives 2 - 3 = -1.
				return x.Count - y.Count;
			}

			public override bool Equals(object obj)
			{
				var other = obj as QualificatifItemViewModel;
				return (other != null) && (Data.Id == other.Data.Id);
			}

			public override int GetHashCode()
			{
				return Data.Id;
			}

		}
	}
}
