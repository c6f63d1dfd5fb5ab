/*
 * Tree node holding a typed Content value; Create infers T from its argument and returns the
 * generic node as the non-generic base type.
 */
namespace SynoVex.Utility.ViewModels.Tree
{
    public class ContentTreeViewItemViewModel : TreeViewItemViewModel
    {
        public static ContentTreeViewItemViewModel Create<T>(T content)
        {
            return new ContentTreeViewItemViewModel<T>() { Content = content };
        }
    }

    public class ContentTreeViewItemViewModel<T> : ContentTreeViewItemViewModel
    {
        public T Content { get; set; }
    }
}
