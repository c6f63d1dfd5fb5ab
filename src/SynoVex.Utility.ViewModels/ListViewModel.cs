/*
 * Single-type list view model: NewContentViewModel returns the given content unchanged, so each
 * TContent item serves as its own view model.
 */
using System.Collections.ObjectModel;

namespace SynoVex.Utility.ViewModels
{
    public class ListViewModel<TContent> : ListViewModel<TContent, TContent>
    {
        public ListViewModel(ObservableCollection<TContent> contentList)
            : base(contentList)
        {
        }

        public override TContent NewContentViewModel(TContent content)
        {
            return content;
        }
    }
}
