/*
 * Builds the tree of Public entries for a hierarchical picker. The constructor turns the
 * indexation's Public list into one PublicItemViewModel per id and links each node to its parent.
 * It then registers labels with m_StringFinder, resolves linked publics, sorts the parentless
 * roots and applies the initial checks. Nodes order themselves by their root-to-node path.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts.Indexation;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
	public class PublicPickerViewModel : CommonHierarchicalPickerViewModel<int>
	{
		public PublicPickerViewModel(int? idPublic)
			: this(null, null, idPublic, false, true, null, false)
		{
		}

		public PublicPickerViewModel(int? idTheme, ICollection<int> idGenres, int? idPublic)
			: this(idTheme, idGenres, idPublic, true, true, null, false)
		{
		}

		public PublicPickerViewModel(int? idTheme, ICollection<int> idGenres, int? idPublic, bool restricted, bool isSingleChecked, ICollection<int> ids, bool allowNoSelection)
			: base(isSingleChecked, allowNoSelection)
		{
			Dictionary<int, ItemViewModel> itemsById = new Dictionary<int, ItemViewModel>(InstanceData.Instance.Indexation.PublicList.Count);
			List<ItemViewModel> unlinkedRootItems = new List<ItemViewModel>();

			foreach (Public data in InstanceData.Instance.Indexation.PublicList)
			{
				// With restricted set, only entries valid for the given theme and genres get their
				// own pass. Their missing parents are still added as nodes below, so the hierarchy
				// above a valid entry stays visible.
				if (restricted && !InstanceData.Instance.Indexation.IsValidPublic(data.Id, idTheme, idGenres))
					continue;

				ItemViewModel item;
				// An entry may already exist because a child listed earlier added it as a parent.
				// The existing node, and the checkability chosen at that time, is kept.
				if (!itemsById.TryGetValue(data.Id, out item))
				{
					PublicItemViewModel publicItem;
					item = publicItem = new PublicItemViewModel(data, data.Indexable);
					itemsById.Add(data.Id, item);
				}

				if (!data.IdParent.HasValue)
					continue;

				ItemViewModel parentItem;
				// A parent not yet seen is created even if the filter would skip its own entry. If
				// that happens, its own parent is never linked and it becomes a root.
				if (!itemsById.TryGetValue(data.IdParent.Value, out parentItem))
				{
					Public parentData = InstanceData.Instance.Indexation.GetPublic(data.IdParent.Value);
					bool parentIsCheckable = restricted
						? InstanceData.Instance.Indexation.IsValidPublic(data.IdParent.Value, idTheme, idGenres)
						: InstanceData.Instance.Indexation.Public[data.IdParent.Value].Indexable;
					PublicItemViewModel publicItem;
					parentItem = publicItem = new PublicItemViewModel(parentData, parentIsCheckable);
					itemsById.Add(data.IdParent.Value, parentItem);
				}
				parentItem.AddChild(item);
			}

			// Every node, placeholder parents included, becomes searchable by Libelle and by Code.
			foreach(PublicItemViewModel item in itemsById.Values)
			{
				m_StringFinder.AddLabel(item.Data.Libelle, item);
				m_StringFinder.AddAlternateLabel(item.Data.Code, item);

				if (item.Parent == null)
					unlinkedRootItems.Add(item);
			}

			// Linked ids may point anywhere in the finished dictionary, so they are resolved only
			// now. The call recurses through children, so starting from the roots covers the whole
			// tree.
			foreach (PublicItemViewModel item in unlinkedRootItems)
			{
				item.ConstructLinkedPublics(itemsById);
				item.IsExpanded = true;
			}

			// Roots have one-element paths, so only their Libelle decides their order.
			unlinkedRootItems.Sort();
			m_StringFinder.PostInitialization();

			m_Root = new ObservableCollection<ItemViewModel>(unlinkedRootItems);

			if (idPublic.HasValue)
				SetChecked(itemsById, idPublic.Value);
			SetChecked(itemsById, ids);
		}

		public int? CheckedItem
		{
			get
			{
				// A checked value of 0 is returned as null, so an Id of 0 cannot be told apart
				// from no selection.
				int checkedItem = base.CheckedItem;
				if (checkedItem != 0)
					return checkedItem;
				return null;
			}
		}

		public class PublicItemViewModel : ItemViewModel
		{
			public readonly Public Data;
			private IList<ItemViewModel> m_LinkedPublics;

			public PublicItemViewModel(Public data, bool isCheckable)
				: base(isCheckable)
			{
				Data = data;
			}

			public override string Libelle
			{
				get { return Data.Libelle; }
			}

			public override int Id
			{
				get { return Data.Id; }
			}

			public ICollection<ItemViewModel> LinkedPublics
			{
				get { return m_LinkedPublics ?? m_EmptyList; }
			}

			public void ConstructLinkedPublics(IDictionary<int, ItemViewModel> publicItems)
			{
				if (Data.PublicLie.Count > 0)
				{
					m_LinkedPublics = new ObservableCollection<ItemViewModel>();
					foreach (int idPublic in Data.PublicLie)
					{
						ItemViewModel publicItem;
						// Linked ids without a node, such as entries dropped by the restricted
						// filter, are skipped.
						if (publicItems.TryGetValue(idPublic, out publicItem))
							m_LinkedPublics.Add(publicItem);
					}
				}

				if (HasChildren)
				{
					foreach (ItemViewModel publicItem in Children)
						((PublicItemViewModel)publicItem).ConstructLinkedPublics(publicItems);
				}
			}

			/// <summary>
			/// Walks the Parent links upward and inserts each node at the front, so the list runs
			/// from the root down. For C under B under A, it returns [A, B, C].
			/// </summary>
			private List<PublicItemViewModel> GetPath()
			{
				var path = new List<PublicItemViewModel>();

				PublicItemViewModel currentItem = this;
				do
				{
					path.Insert(0, currentItem);
					currentItem = (PublicItemViewModel) currentItem.Parent;
				}
				while (currentItem != null);

				return path;
			}

			/// <summary>
			/// Compares two paths level by level: the root level by Libelle and deeper levels by
			/// Code. It stops at the first difference or at a node with no children. If one path
			/// runs out first, the shorter one sorts first. For example, A against A &gt; B ties at
			/// level 0, and A has children, so the result is 1 − 2 = −1.
			/// </summary>
			public override int CompareTo(ItemViewModel other)
			{
				var itemPath = GetPath();
				var otherPath = ((PublicItemViewModel) other).GetPath();

				for (int itemIndex = 0; itemIndex < itemPath.Count && itemIndex < otherPath.Count; itemIndex++)
				{
					Public item = itemPath[itemIndex].Data;
					Public otherItem = otherPath[itemIndex].Data;

					// Root compared by libelle
					int result = (itemIndex == 0
							? item.Libelle.CompareTo(otherItem.Libelle)
							: item.Code.CompareTo(otherItem.Code));
					if (result != 0 || !itemPath[itemIndex].HasChildren)
						return result;
				}

				return itemPath.Count - otherPath.Count;
			}

			public override bool Equals(object obj)
			{
				var otherItem = obj as PublicItemViewModel;
				return otherItem != null
					&& Data.Id == otherItem.Data.Id;
			}

			public override int GetHashCode()
			{
				return Data.Id;
			}
		}
	}
}
