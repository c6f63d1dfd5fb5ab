/*
 * Builds a checkable tree of themas from the instance-wide indexation data for a hierarchical
 * picker. The constructor links each thema under its parent and registers each label and code with
 * the string finder for searching. It then sorts the roots and applies the initial checks.
 * ThemaItemViewModel orders items by walking both root paths and identifies them by thema Id.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts.Indexation;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public class ThemaPickerViewModel : CommonHierarchicalPickerViewModel<int>
    {
        public class ThemaItemViewModel : ItemViewModel
        {
            public readonly Thema Data;
            
            public ThemaItemViewModel(Thema data, bool isCheckable)
                : base(isCheckable)
            {
                Data = data;
            }
            
            public override string Libelle { get { return Data.Libelle; } }
            public override int Id { get { return Data.Id; } }

            /// <summary>
            /// Returns the chain from the root down to this item, root first.
            /// </summary>
            private List<ThemaItemViewModel> GetPath()
            {
                List<ThemaItemViewModel> l = new List<ThemaItemViewModel>();
                ThemaItemViewModel it = this;
                do
                {
                    l.Insert(0, it);
                    it = (ThemaItemViewModel)it.Parent;
                } while (it != null);
                return l;
            }

            /// <summary>
            /// Compares paths level by level, by label at the root level and by code below it. It
            /// returns at the first difference, or as soon as this side's item at that level has no
            /// children. When one path is a prefix of the other, the shorter one sorts first.
            /// Example: comparing child B to root A, level 0 is equal and A has children, so the
            /// loop ends after one step and 2 - 1 = 1 puts B after A. The other item must also be a
            /// ThemaItemViewModel, or the cast throws.
            /// </summary>
            public override int CompareTo(ItemViewModel other)
            {
                List<ThemaItemViewModel> p1 = GetPath();
                List<ThemaItemViewModel> p2 = ((ThemaItemViewModel)other).GetPath();
                for (int i = 0; i < p1.Count && i < p2.Count; ++i)
                {
                    Thema th1 = p1[i].Data;
                    Thema th2 = p2[i].Data;
                    int c = i == 0 ? th1.Libelle.CompareTo(th2.Libelle) : th1.Code.CompareTo(th2.Code);
                    if (c != 0 || !p1[i].HasChildren)
                    {
                        return c;
                    }
                }
                return p1.Count - p2.Count;
            }

            /// <summary>
            /// Equality and hash use only the thema Id, the same key the constructor's dictionary
            /// uses.
            /// </summary>
            public override bool Equals(object obj)
            {
                ThemaItemViewModel other = obj as ThemaItemViewModel;
                return other != null && Data.Id == other.Data.Id;
            }

            public override int GetHashCode()
            {
                return Data.Id;
            }
        }

        public ThemaPickerViewModel(int? idThema) : this(idThema, false, null, false, true)
        {
        }

        public ThemaPickerViewModel(int? idThema, bool isSingleChecked, ICollection<int> ids, bool allowNoSelection, bool onlyIndexable) : base(isSingleChecked, allowNoSelection)
        {
            Dictionary<int, ItemViewModel> d = new Dictionary<int, ItemViewModel>(InstanceData.Instance.Indexation.ThemaList.Count);
            List<ItemViewModel> rootItems = new List<ItemViewModel>();
            foreach (Thema th in InstanceData.Instance.Indexation.ThemaList)
            {
                ItemViewModel itemViewModel;
                // One item per thema Id. A parent met before its own entry is created from
                // GetThema, and TryGetValue reuses it later instead of creating a duplicate.
                if (!d.TryGetValue(th.Id, out itemViewModel))
                {
                    // With onlyIndexable, only themas flagged Indexable can be checked; otherwise
                    // all can.
                    itemViewModel = new ThemaItemViewModel(th, onlyIndexable ? th.Indexable : true);
                    d.Add(th.Id, itemViewModel);
                }
                if (th.IdParent.HasValue)
                {
                    ItemViewModel itemViewModelParent;
                    if (!d.TryGetValue((int)th.IdParent, out itemViewModelParent))
                    {
                        Thema thema = InstanceData.Instance.Indexation.GetThema((int)th.IdParent);
                        itemViewModelParent = new ThemaItemViewModel(thema, onlyIndexable ? thema.Indexable : true);
                        d.Add((int)th.IdParent, itemViewModelParent);
                    }
                    itemViewModelParent.AddChild(itemViewModel);
                }
            }
            // Roots are the items still without a parent once all links are made.
            // PostInitialization runs only after every label and code has been added.
            foreach (ThemaItemViewModel item in d.Values)
            {
                m_StringFinder.AddLabel(item.Data.Libelle, item);
                m_StringFinder.AddAlternateLabel(item.Data.Code, item);
                if (item.Parent == null)
                {
                    rootItems.Add(item);
                }
            }
            rootItems.Sort();
            m_StringFinder.PostInitialization();
            m_Root = new ObservableCollection<ItemViewModel>(rootItems);
            // The single initial Id is checked first, then the ids collection.
            if (idThema != null)
            {
                SetChecked(d, (int)idThema);
            }
            SetChecked(d, ids);
        }
        
        public int? CheckedItem
        {
            get
            {
                int ci = base.CheckedItem;
                // Id 0 stands for no checked item and is returned as null.
                return ci == 0 ? null : new int?(ci);
            }
        }
    }
}
