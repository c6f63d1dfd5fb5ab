/*
 * Base node of a view-model tree: expansion, selection and enabled state plus a parent link kept
 * in step with the parent's Children list. Every change to Children runs
 * Children_CollectionChanged, which rewrites each affected child's parent and then calls the
 * OnChildrenChanged hook; the Parent setter moves a node by editing both lists. The shared Dummy
 * node as first child marks children not loaded yet, and Accept and ForEach refuse to traverse
 * into it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace SynoVex.Utility.ViewModels.Tree
{
    public class TreeViewItemViewModel : ViewModelBase
    {
        private bool m_IsExpanded;
        private bool m_IsExpandedBefore;
        private bool m_IsSelected;
        private bool m_IsEnabled;
        private TreeViewItemViewModel m_Parent;

        public bool IsExpanded
        {
            get { return m_IsExpanded; }
            set
            {
                if (value != m_IsExpanded)
                {
                    m_IsExpanded = value;
                    // OnFirstExpansion runs once per node, before the IsExpanded notification;
                    // collapsing and expanding again does not repeat it.
                    if (m_IsExpanded && !m_IsExpandedBefore)
                    {
                        m_IsExpandedBefore = true;
                        OnFirstExpansion();
                    }
                    OnPropertyChanged("IsExpanded");
                }
            }
        }

        public bool IsSelected
        {
            get
            {
                return m_IsSelected;
            }
            set
            {
                if (value != m_IsSelected)
                {
                    m_IsSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }
        public bool IsEnabled
        {
            get
            {
                return m_IsEnabled;
            }
            set
            {
                if (value != m_IsEnabled)
                {
                    m_IsEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }

        public TreeViewItemViewModel Parent
        {
            get
            {
                return m_Parent;
            }
            set
            {
                // Removing from the old list and adding to the new one each fire
                // Children_CollectionChanged, which sets m_Parent through SetParent, so a move
                // raises Parent more than once. Adding a node straight to another Children list
                // does not take it out of its previous parent's list; only this setter does both.
                var parentBackUp = m_Parent;
                if (value != parentBackUp)
                {
                    m_Parent = null;
                    if (parentBackUp != null)
                        parentBackUp.Children.Remove(this);
                    m_Parent = value;
                    if (value != null)
                        value.Children.Add(this);

                    OnPropertyChanged("Parent");
                }
            }
        }
        public ObservableCollection<TreeViewItemViewModel> Children { get; private set; }
        public TreeViewItemViewModel Root
        {
            get
            {
                TreeViewItemViewModel root = this;
                while (root.m_Parent != null)
                    root = root.m_Parent;
                return root;
            }
        }
        /// <summary>
        /// Each first-time expansion along the way runs that node's OnFirstExpansion.
        /// </summary>
        public void ExpandUptoRoot()
        {
            IsExpanded = true;
            if (m_Parent != null)
                m_Parent.ExpandUptoRoot();
        }

        /// <summary>
        /// A false answer from the visitor skips this node's subtree only; siblings are still
        /// visited.
        /// </summary>
        public void Accept(ITreeViewItemVisitor treeViewItemVisitor)
        {
            if (!treeViewItemVisitor.Visit(this))
                return;

            if (Children.Count == 0)
                return;

            // A Dummy first child means the children are not loaded and cannot be traversed.
            if (Children[0] == Dummy)
                throw new NotSupportedException();

            foreach (TreeViewItemViewModel child in Children)
                child.Accept(treeViewItemVisitor);
        }
        public void ForEach(Func<TreeViewItemViewModel, bool> func)
        {
            if (!func(this))
                return;
            if (Children.Count == 0)
                return;

            if (Children[0] == Dummy)
                throw new NotSupportedException();

            foreach (TreeViewItemViewModel child in Children)
                child.ForEach(func);
        }

        /// <summary>
        /// One shared placeholder, so adding it to a node's Children also sets its Parent to
        /// whichever node received it last.
        /// </summary>
        public static readonly TreeViewItemViewModel Dummy = new TreeViewItemViewModel();

        protected TreeViewItemViewModel()
        {
            Children = new ChildCollection();
            Children.CollectionChanged += Children_CollectionChanged;

            m_IsEnabled = true;
        }
        protected TreeViewItemViewModel(object descendants)
            : this()
        {
            AddDescendants(descendants);
        }
        protected TreeViewItemViewModel(params object[] descendantsArray)
            : this()
        {
            foreach (object descendants in descendantsArray)
                AddDescendants(descendants);
        }

        /// <summary>
        /// Flattens its argument recursively: null is skipped, a node is added, arrays and other
        /// enumerables are walked item by item, and anything else is ignored. Example: (A, new
        /// object[] { B, null }, list) adds A, B, then list's nodes in order.
        /// </summary>
        protected void AddDescendants(object descendants)
        {
            if (descendants == null)
                return;
            var child = descendants as TreeViewItemViewModel;
            if (child != null)
            {
                Children.Add(child);
                return;
            }
            var arrDesc = descendants as object[];
            if (arrDesc != null)
            {
                foreach (object desc in arrDesc)
                    AddDescendants(desc);
                return;
            }
            var enmDesc = descendants as IEnumerable;
            if (enmDesc != null)
            {
                foreach (object desc in enmDesc)
                    AddDescendants(desc);
            }
        }

        void Children_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Old items are detached before new ones are attached, so a Move, which lists the same
            // item in both, ends with the item still parented here.
            if (e.OldItems != null)
            {
                foreach (object oldItem in e.OldItems)
                    ((TreeViewItemViewModel)oldItem).SetParent(null);
            }
            if (e.NewItems != null)
            {
                foreach (object newItem in e.NewItems)
                    ((TreeViewItemViewModel)newItem).SetParent(this);
            }
            OnChildrenChanged();
        }

        /// <summary>
        /// The children list. The Reset that Clear raises names no removed item, so Clear itself
        /// sets each child's Parent back to null.
        /// </summary>
        private sealed class ChildCollection : ObservableCollection<TreeViewItemViewModel>
        {
            protected override void ClearItems()
            {
                // Parents are reset while the children can still be enumerated; the Reset that
                // follows carries no item lists, so only OnChildrenChanged runs.
                foreach (TreeViewItemViewModel child in this)
                    child.SetParent(null);
                base.ClearItems();
            }
        }
        /// <summary>
        /// Sets the field without touching any Children list, which keeps the CollectionChanged
        /// handler from recursing into another list edit.
        /// </summary>
        private void SetParent(TreeViewItemViewModel newParent)
        {
            m_Parent = newParent;
            OnPropertyChanged("Parent");
        }

        protected virtual void OnFirstExpansion() { }
        protected virtual void OnChildrenChanged() { }
    }
}
