/*
 * Visitor base that passes only checked nodes to VisitChecked: other node types and partial nodes
 * return true so Accept descends, unchecked nodes return false so their subtree is skipped.
 */
namespace SynoVex.Utility.ViewModels.Tree
{
    public abstract class CheckBoxTreeViewItemVisitor : ITreeViewItemVisitor
    {
         public abstract bool VisitChecked(CheckBoxTreeViewItemViewModel checkBoxTreeViewItemViewModel);
        public bool Visit(TreeViewItemViewModel treeViewItemViewModel)
        {
            var checkBoxItem = treeViewItemViewModel as CheckBoxTreeViewItemViewModel;
            if (checkBoxItem == null)
                return true;
            var isChecked = checkBoxItem.IsChecked;
            if (!isChecked.HasValue)
                return true;
            return isChecked.Value && VisitChecked(checkBoxItem);
        }
    }
}
