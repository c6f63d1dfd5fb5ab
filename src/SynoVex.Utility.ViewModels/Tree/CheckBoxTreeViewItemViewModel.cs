/*
 * Models a tree node with a three-state check box whose shown state is derived from four flags:
 * its own check, a check inherited from a checked ancestor, and whether any or all children are
 * checked. Setting IsChecked pushes the inherited flag down through ParentChecked and
 * ParentUnchecked, then walks upward through ChildWasUnchecked and UpdateAreChildrenChecked so
 * ancestors recompute their full or partial state. Unloaded nodes, whose first child is Dummy, are
 * skipped when pushing down and get the inherited check on first expansion.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace SynoVex.Utility.ViewModels.Tree
{
    [DebuggerDisplay("{Content}: {IsCheckedDescription,nq}")]
    public class CheckBoxTreeViewItemViewModel : TreeViewItemViewModel
    {
        private object m_Content;

        private bool m_IsChecked;
        private bool m_AreAnyChildChecked;
        private bool m_AreAllChildrenChecked;
        private bool m_IsParentChecked;

        /// <summary>
        /// Precedence: an inherited check, all children checked, or an own check give true;
        /// otherwise any checked child gives null (partial); otherwise false.
        /// </summary>
        public bool? IsChecked
        {
            get
            {
                if (m_IsParentChecked)
                    return true;
                if (m_AreAllChildrenChecked)
                    return true;
                if (m_IsChecked)
                    return true;
                if (m_AreAnyChildChecked)
                    return null;
                return false;
            }
            set
            {
                // Equal requests return here, which is why value cannot be null in the partial
                // branch below, whose current state is already null.
                if (value == IsChecked)
                    return;

                // The node shows checked because an ancestor is checked; that flag is cleared
                // first so the parent's ChildWasUnchecked below does not treat this node as a
                // sibling.
                if (m_IsParentChecked)
                {
                    m_IsParentChecked = false;
                    if (m_AreAllChildrenChecked)
                    {
                        m_AreAnyChildChecked = false;
                        m_AreAllChildrenChecked = false;

                        m_IsChecked = false;
                        OnPropertyChanged();
                        // Unchecking a node whose children were all checked clears every flag in
                        // its whole subtree.
                        foreach (var child in Children)
                            ((CheckBoxTreeViewItemViewModel)child).ParentUnchecked(uncheckChildren: true);
                    }
                    else if (m_IsChecked)
                    {
                        m_IsChecked = false;
                       OnPropertyChanged();
                        // Only the inherited flag is removed from the children, so their own
                        // checks survive; unloaded children are left alone.
                        if (Children.Count > 0 && Children[0] != Dummy)
                            foreach (var child in Children)
                                ((CheckBoxTreeViewItemViewModel)child).ParentUnchecked();
                    }
                    else if (m_AreAnyChildChecked)
                       OnPropertyChanged();
                    else
                       OnPropertyChanged();

                    // Example: root checked with children A and B; unchecking A makes B keep the
                    // check as its own, clears root's check, and UpdateAreChildrenChecked then
                    // turns root partial (null).
                    var parent = Parent as CheckBoxTreeViewItemViewModel;
                    if (parent != null)
                        parent.ChildWasUnchecked();
                }
                else if (m_AreAllChildrenChecked)
                {
                    m_AreAnyChildChecked = false;
                    m_AreAllChildrenChecked = false;
                    m_IsChecked = false;
                    OnPropertyChanged();
                    foreach (var child in Children)
                        ((CheckBoxTreeViewItemViewModel)child).ParentUnchecked(uncheckChildren: true);
                }
                else if (m_IsChecked)
                {
                    m_IsChecked = false;
                    OnPropertyChanged();
                    if (Children.Count > 0 && Children[0] != Dummy)
                        foreach (var child in Children)
                            ((CheckBoxTreeViewItemViewModel)child).ParentUnchecked();
                }
                else if (m_AreAnyChildChecked)
                {
                    // From partial, true checks the node and lends the check to all descendants;
                    // false clears the whole subtree.
                    if (value.Value)
                    {
                        m_IsChecked = true;
                        OnPropertyChanged();
                        foreach (var child in Children)
                            ((CheckBoxTreeViewItemViewModel)child).ParentChecked();
                    }
                    else
                    {
                        m_AreAnyChildChecked = false;
                        m_AreAllChildrenChecked = false;
                        m_IsChecked = false;
                        OnPropertyChanged();
                        foreach (var child in Children)
                            ((CheckBoxTreeViewItemViewModel)child).ParentUnchecked(uncheckChildren: true);
                    }
                }
                else
                {
                    // From unchecked, any other request, true or null, checks the node.
                    m_IsChecked = true;
                    OnPropertyChanged();
                    if (Children.Count > 0 && Children[0] != Dummy)
                        foreach (var child in Children)
                            ((CheckBoxTreeViewItemViewModel)child).ParentChecked();
                }

                // Runs after every branch that made a change, so the parent's aggregate flags see
                // this node's final state.
                var pnt = Parent as CheckBoxTreeViewItemViewModel;
                if (pnt != null)
                    pnt.UpdateAreChildrenChecked();
            }
        }
        /// <summary>
        /// Debugger text listing the set flags, such as "IsChecked,ParentChecked", with the
        /// trailing comma trimmed.
        /// </summary>
        private string IsCheckedDescription
        {
            get
            {
                var strBuilder = new StringBuilder();
                if (m_IsChecked)
                    strBuilder.Append("IsChecked,");
                if (m_AreAnyChildChecked)
                    strBuilder.Append("AnyChildChecked,");
                if (m_AreAllChildrenChecked)
                    strBuilder.Append("AllChildrenChecked,");
                if (m_IsParentChecked)
                    strBuilder.Append("ParentChecked,");
                if (strBuilder.Length > 0)
                    strBuilder.Length--;
                return strBuilder.ToString();
            }
        }

        public object Content
        {
            get
            {
                return m_Content;
            }
            set
            {
                if (value != m_Content)
                {
                    m_Content = value;
                    OnPropertyChanged("Content");
                    OnPropertyChanged("ContentAsString");
                }
            }
        }
        /// <summary>
        /// Reads Content.ToString(), so Content must be non-null when this is used.
        /// </summary>
        public virtual string ContentAsString { get { return Content.ToString(); } }

        /// <summary>
        /// True for checked and partial states; false only when unchecked.
        /// </summary>
        public bool AreAnyChecked { get { return IsChecked.GetValueOrDefault(true); } }


        public CheckBoxTreeViewItemViewModel()
        {
            m_IsChecked = false;
            m_AreAnyChildChecked = false;
            m_AreAllChildrenChecked = false;
            m_IsParentChecked = false;
        }
        public CheckBoxTreeViewItemViewModel(object content = null)
        {
            Content = content;
        }
        /// <summary>
        /// Children passed here are added by the base constructor, so OnChildrenChanged runs before
        /// Content is assigned.
        /// </summary>
        public CheckBoxTreeViewItemViewModel(object content, object descendants)
            : base(descendants)
        {
            Content = content;
        }
        public CheckBoxTreeViewItemViewModel(object content, params object[] descendants)
            : base(descendants)
        {
            Content = content;
        }

        /// <summary>
        /// A checked node is yielded and, unless all is true, its descendants are not; a partial
        /// node is not yielded but its children are searched; an unchecked node ends the branch.
        /// Example: partial root with checked A (children A1, A2) and unchecked B gives A, or A,
        /// A1, A2 with all.
        /// </summary>
        public IEnumerable<CheckBoxTreeViewItemViewModel> EnumerateChecked(bool all = false)
        {
            var isChecked = IsChecked;
            if (isChecked.HasValue)
            {
                if (!isChecked.Value)
                    yield break;
                yield return this;
                if (!all)
                    yield break;
            }

            if (Children.Count == 0)
                yield break;

            // A Dummy first child means the children are not loaded; all cannot be honoured then,
            // so it throws, otherwise the branch just ends.
            if (Children[0] == Dummy)
            {
                if (all)
                    throw new NotSupportedException();
                yield break;
            }

            foreach (CheckBoxTreeViewItemViewModel child in Children)
                foreach (CheckBoxTreeViewItemViewModel item in child.EnumerateChecked(all))
                    yield return item;
        }

        /// <summary>
        /// Pre-order walk of every node whatever its state; each child must be a
        /// CheckBoxTreeViewItemViewModel or the foreach cast throws.
        /// </summary>
        public IEnumerable<CheckBoxTreeViewItemViewModel> Enumerate()
        {
            yield return this;
            if (Children.Count == 0)
                yield break;

            foreach (CheckBoxTreeViewItemViewModel child in Children)
                foreach (CheckBoxTreeViewItemViewModel item in child.Enumerate())
                    yield return item;
        }

        /// <summary>
        /// Calls func on each checked node; false stops the descent below that node only, since the
        /// recursive call's result is not used. Partial nodes are searched without calling func,
        /// and an unloaded subtree reached this way throws.
        /// </summary>
        public void ForEachChecked(Func<CheckBoxTreeViewItemViewModel, bool> func)
        {
            var isChecked = IsChecked;
            if (isChecked.HasValue)
            {
                if (isChecked.Value)
                {
                    if (!func(this))
                        return;
                }
                else
                    return;
            }
            if (Children.Count == 0)
                return;

            if (Children[0] == Dummy)
                throw new NotSupportedException();

            foreach (CheckBoxTreeViewItemViewModel child in Children)
                child.ForEachChecked(func);
        }

        protected override void OnFirstExpansion()
        {
            if (IsChecked.GetValueOrDefault())
            {
                // children of checked items were checked as well when expanded for the first time
                // (checking items that were not lazily loaded didn't take this into account)
                foreach (CheckBoxTreeViewItemViewModel child in Children)
                    child.ParentChecked();
            }
        }

        protected override void OnChildrenChanged()
        {
            // A Dummy-only list is the unloaded placeholder and needs no recomputation.
            if ((Children.Count == 1) && (Children[0] == Dummy))
                return;

            // Changing the children of a node checked on its own or by inheritance, or with a
            // child holding an inherited check, is not supported and throws.
            if (m_IsParentChecked | m_IsChecked)
                throw new NotImplementedException();

            if (Children.Select(child => new { cbtvivm = child as CheckBoxTreeViewItemViewModel })
                .Where(d => (d.cbtvivm != null) && (d.cbtvivm.m_IsParentChecked))
                .Select(d => d.cbtvivm)
                .Any())
                throw new NotImplementedException();

            UpdateAreChildrenChecked();
        }

        /// <summary>
        /// Removes the inherited check from this node and all descendants; with uncheckChildren the
        /// own and aggregate flags are cleared too, emptying the subtree.
        /// </summary>
        private void ParentUnchecked(bool uncheckChildren = false)
        {
            m_IsParentChecked = false;
            if (uncheckChildren)
            {
                m_AreAllChildrenChecked = false;
                m_AreAnyChildChecked = false;
                m_IsChecked = false;
            }
           OnPropertyChanged();
            foreach (var child in Children)
                ((CheckBoxTreeViewItemViewModel)child).ParentUnchecked(uncheckChildren);
        }
        /// <summary>
        /// Lends the check to all descendants without touching their own flags, so an own check
        /// shows again once the inherited one is removed.
        /// </summary>
        private void ParentChecked()
        {
            m_IsParentChecked = true;
            OnPropertyChanged();
            foreach (var child in Children)
                ((CheckBoxTreeViewItemViewModel)child).ParentChecked();
        }

        /// <summary>
        /// Example: children true and false give any = true and all = false, so this node shows
        /// null unless checked itself. A partial child settles both flags and ends the scan. The
        /// parent is re-evaluated only when a flag changed, which ends the upward walk early; with
        /// no children both flags are reset silently.
        /// </summary>
        private void UpdateAreChildrenChecked()
        {
            if (Children.Count == 0)
            {
                m_AreAnyChildChecked = false;
                m_AreAllChildrenChecked = false;
            }
            else
            {
                bool anyChildChecked = false;
                bool allChildrenChecked = true;
                foreach (CheckBoxTreeViewItemViewModel child in Children)
                {
                    if (!child.IsChecked.HasValue)
                    {
                        anyChildChecked = true;
                        allChildrenChecked = false;
                        break;
                    }
                    if (child.IsChecked.Value)
                        anyChildChecked = true;
                    else
                        allChildrenChecked = false;
                }
                if (anyChildChecked != m_AreAnyChildChecked || allChildrenChecked != m_AreAllChildrenChecked)
                {
                    m_AreAnyChildChecked = anyChildChecked;
                    m_AreAllChildrenChecked = allChildrenChecked;
                    OnPropertyChanged();
                   var pnt = Parent as CheckBoxTreeViewItemViewModel;
                    if (pnt != null)
                        pnt.UpdateAreChildrenChecked();
                }
            }
        }

        /// <summary>
        /// IsChecked and AreAnyChecked both derive from the flags, so each flag change announces
        /// both.
        /// </summary>
        private void OnPropertyChanged()
        {
           OnPropertyChanged("IsChecked");
           OnPropertyChanged("AreAnyChecked");
        }

        /// <summary>
        /// Runs on the parent of a node that just lost its inherited check: siblings still
        /// inheriting keep the check as their own, this node's own check is dropped, and if this
        /// node inherited its check too, that is cleared and the repair moves one level up.
        /// </summary>
        private void ChildWasUnchecked()
        {
            foreach (CheckBoxTreeViewItemViewModel child in Children)
                if (child.m_IsParentChecked)
                    child.SiblingUncheckedWhileParentIsChecked();

            if (m_IsChecked)
            {
                m_IsChecked = false;
               OnPropertyChanged();
            }
            if (m_IsParentChecked)
            {
                m_IsParentChecked = false;
               OnPropertyChanged();

                var parent = Parent as CheckBoxTreeViewItemViewModel;
                if (parent != null)
                    parent.ChildWasUnchecked();
            }
        }

        /// <summary>
        /// Clears the inherited flag; if the node still shows checked through its own check or all
        /// checked children it only notifies, otherwise the check becomes its own.
        /// </summary>
        private void SiblingUncheckedWhileParentIsChecked()
        {
            m_IsParentChecked = false;
            if (m_AreAllChildrenChecked || m_IsChecked)
            {
               OnPropertyChanged();
                return;
            }
            m_IsChecked = true;
           OnPropertyChanged();
        }

    }
}
