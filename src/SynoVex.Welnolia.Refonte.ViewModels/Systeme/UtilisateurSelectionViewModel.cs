/*
 * Builds a checkbox tree of users for picking a set of user ids. Users are grouped by pole, users
 * without a pole are grouped by user type, and EspaceEditeur users get a group of their own. The
 * caller's checked-id collection sets the initial checks. UpdateCheckedIdCollection clears and
 * refills that collection in place by walking the tree with an IdCollector. An optional filter
 * narrows the users once, at construction, and an optional label adds a pseudo-user with id 0.
 * CheckedIdCollectionChanged rebuilds the tree from the collection's current contents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts.Utilisateur;
using SynoVex.Utility.ViewModels.Tree;
using SynoVex.Welnolia.Refonte.Constants.Systeme;

namespace SynoVex.Welnolia.Refonte.ViewModels.Systeme
{
    public class UtilisateurSelectionViewModel : TreeComboBoxViewModel
    {
        /// <summary>
        /// This collection is held by reference and refilled in place, so the caller sees the
        /// selection through its own object.
        /// </summary>
        readonly ICollection<Int32> m_CheckedIdCollection;
        readonly IList<UtilisateurData> m_FilteredUtilisateurDataList;
        readonly string m_NoUserLibelle;

        #region Constructor
        public UtilisateurSelectionViewModel(ICollection<int> checkedIdCollection, ICollection<int> filterIdCollection = null, string noUserLibelle = null)
        {
            m_CheckedIdCollection = checkedIdCollection;
            m_NoUserLibelle = noUserLibelle;
            // Without a filter this is the shared list itself; with a filter it is a new list
            // holding only users whose ids are in the filter.
            m_FilteredUtilisateurDataList = InstanceData.Instance.Systeme.UtilisateurData.List;
            if (filterIdCollection != null)
            {
                // The filter is put in a HashSet so that each user's membership test is a set
                // lookup rather than a scan of the filter collection.
                var idFilterSet = new HashSet<int>(filterIdCollection);
                m_FilteredUtilisateurDataList = m_FilteredUtilisateurDataList.Where(ud => idFilterSet.Contains(ud.Id)).ToList();
            }

            InitTree();
            UpdateContent();
        }

        public UtilisateurSelectionViewModel(ICollection<int> checkedIdCollection, string noUserLibelle)
            : this(checkedIdCollection, null, noUserLibelle)
        {
        }

        protected override void UpdateCheckedIdCollection()
        {
            // Cleared first so the ids of unchecked users do not linger; IdCollector then appends
            // into this same collection.
            m_CheckedIdCollection.Clear();
            var visitor = new IdCollector(m_CheckedIdCollection);
            Root.Accept(visitor);
        }

        public bool AreAnyChecked
        {
            get { return Root.AreAnyChecked; }
        }

        public void CheckedIdCollectionChanged()
        {
            InitTree();
        }

        void InitTree()
        {
            // A null collection simply leaves the set empty, so nothing starts checked.
            HashSet<int> checkedIds = new HashSet<int>();

            if (m_CheckedIdCollection != null)
            {
                checkedIds.UnionWith(m_CheckedIdCollection);
            }

            var rootItem = new CheckBoxTreeViewItemViewModel();

            if (!string.IsNullOrEmpty(m_NoUserLibelle))
            {
                // The pseudo-user has id 0 and is checked when 0 is in the collection. Like any
                // user node, it adds 0 when collected.
                var user = new UtilisateurNodeViewModel(new UtilisateurData(0, "", m_NoUserLibelle, TypeUtilisateur.PersonnePhysique, null));
                if (checkedIds.Contains(0))
                {
                    user.IsChecked = true;
                }
                rootItem.Children.Add(user);
            }

            // Poles are sorted by label. A pole with no users after filtering is left out, and a
            // pole is expanded only when one of its users is checked.
            foreach (var pole in InstanceData.Instance.Systeme.Pole.List.OrderBy(pole => pole.Libelle))
            {
                var poleItem = new CheckBoxTreeViewItemViewModel("Pole " + pole.Libelle);
                poleItem.IsExpanded = AddChildren(poleItem, TypeUtilisateur.PersonnePhysique, pole.Id, checkedIds);
                if (poleItem.Children.Count > 0)
                {
                    rootItem.Children.Add(poleItem);
                }
            }

            var otherPoleItem = new CheckBoxTreeViewItemViewModel("Sans pole");
            // Users without a pole are grouped by type under this node, and the node expands when
            // any of its type groups did.
            otherPoleItem.IsExpanded = AddOtherChildren(otherPoleItem, checkedIds);
            if (otherPoleItem.Children.Count > 0)
            {
                rootItem.Children.Add(otherPoleItem);
            }

            // The query is deferred, so each of the two Count calls enumerates the list again.
            var nonPersonnePhysiqueList = m_FilteredUtilisateurDataList.Where(utilisateurData => utilisateurData.IdTypeUtilisateur == TypeUtilisateur.EspaceEditeur);
            var count = nonPersonnePhysiqueList.Count();
            if (count != 0)
            {
                var nonPersonnePhysiqueItem = new NonPersonnePhysiqueNodeViewModel(TypeUtilisateur.EspaceEditeur, "MAJCOM Espaces éditeurs", m_FilteredUtilisateurDataList);
                var cpt = nonPersonnePhysiqueList.Count(ud => checkedIds.Contains(ud.Id));
                // When all or none are checked, the group gets only a Dummy child, and its own
                // check state stands for every editor user. For example, 0 of 3 gives an unchecked
                // group and 3 of 3 a checked one. A partial count such as 1 of 3 adds the real
                // users so their individual checks show.
                if (cpt == 0 || cpt == count)
                {
                    nonPersonnePhysiqueItem.Children.Add(CheckBoxTreeViewItemViewModel.Dummy);
                    nonPersonnePhysiqueItem.IsChecked = cpt == count;
                }
                else
                {
                    nonPersonnePhysiqueItem.IsExpanded = AddChildren(nonPersonnePhysiqueItem, TypeUtilisateur.EspaceEditeur, null, checkedIds);
                }
                rootItem.Children.Add(nonPersonnePhysiqueItem);
            }

            Root = rootItem;
        }

        /// <summary>
        /// Adds the users matching the type and pole, where a null pole matches users without one,
        /// sorted by Libelle. Users in checkedIds are checked. Returns whether any user was
        /// checked, which callers use as the node's expanded state.
        /// </summary>
        bool AddChildren(TreeViewItemViewModel node, byte idTypeUtilisateur, short? idPole, ISet<int> checkedIds)
        {
            bool isAnyChecked = false;
            foreach (var utilisateurData in m_FilteredUtilisateurDataList.Where(utilisateurData => utilisateurData.IdTypeUtilisateur == idTypeUtilisateur && utilisateurData.IdPole == idPole).OrderBy(utilisateurData => utilisateurData.Libelle))
            {
                var item = new UtilisateurNodeViewModel(utilisateurData);
                if (checkedIds.Contains(utilisateurData.Id))
                {
                    item.IsChecked = true;
                    isAnyChecked = true;
                }
                node.Children.Add(item);
            }
            return isAnyChecked;
        }

        bool AddOtherChildren(TreeViewItemViewModel node, ISet<int> checkedIds)
        {
            AddSpecial(node, checkedIds, "Personnes physiques", TypeUtilisateur.PersonnePhysique);
            AddSpecial(node, checkedIds, "Services import", TypeUtilisateur.ServiceImport);
            AddSpecial(node, checkedIds, "Patch", TypeUtilisateur.Patch);
            AddSpecial(node, checkedIds, "FluxAuto", TypeUtilisateur.FluxAuto);
            // A type group is expanded only when one of its users is checked, so any expanded
            // child means a checked user somewhere under "Sans pole".
            return node.Children.Any(child => child.IsExpanded);
        }

        /// <summary>
        /// A type group with no matching users is not added.
        /// </summary>
        void AddSpecial(TreeViewItemViewModel node, ISet<int> checkedIds, string content, byte idTypeUtilisateur)
        {
            var spcialItem = new CheckBoxTreeViewItemViewModel(content);
            spcialItem.IsExpanded = AddChildren(spcialItem, idTypeUtilisateur, null, checkedIds);
            if (spcialItem.Children.Count > 0)
            {
                node.Children.Add(spcialItem);
            }
        }
        #endregion Constructor
    }

    /// <summary>
    /// Visitor that accumulates ids from checked nodes. Without a collection it creates its own
    /// list, which is exposed as CheckedIdCollection.
    /// </summary>
    public class IdCollector : CheckBoxTreeViewItemVisitor
    {
        #region read/write properties
        public IdCollector(ICollection<int> checkedIdCollection = null)
        {
            CheckedIdCollection = checkedIdCollection ?? new List<int>();
        }

        public override bool VisitChecked(CheckBoxTreeViewItemViewModel checkBoxTreeViewItemViewModel)
        {
            // Nodes that are not BaseViewModel return true. A BaseViewModel node adds its ids
            // through GetIds, and that call's result is returned.
            var baseViewModel = checkBoxTreeViewItemViewModel as BaseViewModel;
            return baseViewModel == null || baseViewModel.GetIds(CheckedIdCollection);
        }

        public ICollection<int> CheckedIdCollection { get; private set; }
        #endregion
    }

    public abstract class BaseViewModel : CheckBoxTreeViewItemViewModel
    {
        #region read/write properties
        public BaseViewModel(object content = null) : base(content)
        {
        }

        public abstract bool GetIds(ICollection<int> checkedIdList);
        #endregion
    }

    public class UtilisateurNodeViewModel : BaseViewModel
    {
        #region Constructor
        public UtilisateurNodeViewModel(UtilisateurData utilisateurData)
            : base(null)
        {
            UtilisateurData = utilisateurData;
            // The text is the label, or "-" when the label is empty, followed by the code in
            // parentheses when the code is not blank. For example, label "Support" and code "S1"
            // gives "Support (S1)", and an empty label with a blank code gives "-".
            string s = string.IsNullOrEmpty(utilisateurData.Libelle) ? "-" : utilisateurData.Libelle;
            if (!string.IsNullOrWhiteSpace(utilisateurData.Code))
            {
                s += " (" + utilisateurData.Code + ")";
            }
            Content = s;
        }
        #endregion Constructor

        #region read/write properties
        public UtilisateurData UtilisateurData { get; private set; }
        #endregion read/write properties

        #region methods
        /// <summary>
        /// Adds this user's id and returns false, where IdCollector returns true for nodes that are
        /// not BaseViewModel.
        /// </summary>
        public override bool GetIds(ICollection<int> checkedIdList)
        {
            checkedIdList.Add(UtilisateurData.Id);
            return false;
        }
        #endregion methods
    }
}
