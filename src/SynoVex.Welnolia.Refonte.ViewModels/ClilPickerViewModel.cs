/*
 * Builds a checkable tree of CLIL entries from the global indexation list for a hierarchical
 * picker. The constructor links each entry under its parent, registers every node's label and code
 * for text search, and keeps parentless nodes as sorted roots. It then applies any initial checks.
 * Tree nodes sort by their full path from the root: root nodes compare by label, deeper nodes by
 * code.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts.Indexation;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.DataContracts;


namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public class ClilPickerViewModel : CommonHierarchicalPickerViewModel<int>
    {
        #region ctor

        /// <summary>
        /// Defaults: multi-check, no extra ids, a selection required, and only indexable entries
        /// checkable.
        /// </summary>
        public ClilPickerViewModel(int? idClil)
            : this(idClil, false, null, false, true)
        { }

        public ClilPickerViewModel(int? idClil, bool isSingleChecked, ICollection<int> ids, bool allowNoSelection, bool onlyIndexable)
            : base(isSingleChecked, allowNoSelection, null)
        {
            // Keyed by CLIL id so that a parent created early, before its own list entry is
            // reached, is reused rather than duplicated when that entry comes up.
            Dictionary<int, ItemViewModel> hashById = new Dictionary<int, ItemViewModel>(InstanceData.Instance.Indexation.CLILList.Count);

            List<ItemViewModel> root = new List<ItemViewModel>();
            foreach (CLIL clil in InstanceData.Instance.Indexation.CLILList)
            {
                ItemViewModel item;
                if (!hashById.TryGetValue(clil.Id, out item))
                {
                    // With onlyIndexable false every node is checkable; otherwise the entry's
                    // Indexable flag decides.
                    item = new ClilItemViewModel(clil, onlyIndexable ? clil.Indexable : true);
                    hashById.Add(clil.Id, item);
                }

                if (clil.IdParent != null)
                {
                    ItemViewModel parent;
                    if (!hashById.TryGetValue((int)clil.IdParent, out parent))
                    {
                        // The parent is not in the map yet, so it is fetched by id and created
                        // here; its own list entry later finds it and attaches its own parent.
                        CLIL parentClil = InstanceData.Instance.Indexation.GetCLIL((int)clil.IdParent);
                        parent = new ClilItemViewModel(parentClil, onlyIndexable ? parentClil.Indexable : true);
                        hashById.Add((int)clil.IdParent, parent);
                    }
                    parent.AddChild(item);
                }
            }

            // Runs only after the loop, once every Parent link is set, so the null-Parent test
            // picks out exactly the top-level nodes.
            foreach (ClilItemViewModel item in hashById.Values)
            {
                m_StringFinder.AddLabel(item.Data.Libelle, item);
                m_StringFinder.AddAlternateLabel(item.Data.Code, item);

                if (item.Parent == null)
                    root.Add(item);
            }
            // Sorting uses ClilItemViewModel.CompareTo, which orders root nodes by label.
            root.Sort();
            // Called once, after all labels and codes are registered.
            m_StringFinder.PostInitialization();
			
            m_Root = new ObservableCollection<ItemViewModel>(root);

            // The single id is checked first, then the ids collection.
            if (idClil != null)
                SetChecked(hashById, (int)idClil);

            SetChecked(hashById, ids);
        }

        #endregion

        #region public properties

        public int? CheckedItem
        {
            get
            {
                int idClil = base.CheckedItem;
                // The base reports 0 when nothing is checked, and this maps it to null.
                return idClil == 0 ? (int?)null : idClil;
            }
        }

        #endregion

        #region inner class

        public class ClilItemViewModel : ItemViewModel
        {
            #region fields

            public readonly CLIL Data;

            #endregion

            #region ctor

            public ClilItemViewModel(CLIL data, bool isCheckable)
                : base(isCheckable)
            {
                Data = data;
            }

            #endregion

            #region public properties

            public override string Libelle
            {
                get { return Data.Libelle; }
            }

            public override int Id
            {
                get { return Data.Id; }
            }

            #endregion

            #region private methods

            /// <summary>
            /// Walks the Parent links upward, inserting at the front, so the list runs from the
            /// root down to this node.
            /// </summary>
            private List<ClilItemViewModel> GetPath()
            {
                List<ClilItemViewModel> path = new List<ClilItemViewModel>();
                ClilItemViewModel item = this;

                do
                {
                    path.Insert(0, item);
                    item = (ClilItemViewModel)item.Parent;
                } while (item != null);

                return path;
            }

            #endregion

            #region object implementation

            /// <summary>
            /// Compares paths level by level. For example, with equal root labels the next level is
            /// compared by code. If a shared node is a leaf, the result is returned at once. If one
            /// path is a prefix of the other, the length difference puts the ancestor first:
            /// lengths 2 and 3 give -1.
            /// </summary>
            public override int CompareTo(ItemViewModel other)
            {
                List<ClilItemViewModel> path1 = this.GetPath();
                List<ClilItemViewModel> path2 = ((ClilItemViewModel)other).GetPath();

                for (int i = 0; i < path1.Count && i < path2.Count; i++)
                {
                    CLIL clil1 = path1[i].Data;
                    CLIL clil2 = path2[i].Data;

                    int comp = i == 0 ? clil1.Libelle.CompareTo(clil2.Libelle) : clil1.Code.CompareTo(clil2.Code);

                    if (comp != 0 || !path1[i].HasChildren)
                        return comp;
                }

                return path1.Count - path2.Count;
            }

            /// <summary>
            /// Equality and the hash both use only the CLIL id, so they stay consistent with the
            /// id-keyed map.
            /// </summary>
            public override bool Equals(object obj)
            {
                ClilItemViewModel other = obj as ClilItemViewModel;
                return other != null && Data.Id == other.Data.Id;
            }

            public override int GetHashCode()
            {
                return Data.Id;
            }

            #endregion
        }
        #endregion
    }
}
