namespace SynoVex.Utility.ViewModels.Tree
{
    /// <summary>
    /// Visit decides pruning per node, so one visitor can skip whole subtrees selectively.
    /// </summary>
    public interface ITreeViewItemVisitor
    {
        /// <summary>
        /// Called by <see cref="TreeViewItemViewModel.Accept"/>
        /// </summary>
        /// <param name="treeViewItemViewModel">The current VM</param>
        /// <returns><b>true</b> - continue in the tree (to the children of this node); <b>false</b> - cut off (at this node, on this branch)</returns>
        bool Visit(TreeViewItemViewModel treeViewItemViewModel);
    }
}
