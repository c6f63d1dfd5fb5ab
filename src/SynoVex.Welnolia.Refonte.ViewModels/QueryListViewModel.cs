/*
 * Lists the saved queries of one type so that one can be chosen in a dialog. At construction the
 * items are loaded from the parent's filtered view for that type and wrapped as ranked list items.
 * Edit and delete requests are passed back to the parent, and the close command ends the dialog
 * with a true result once a query is selected.
 */
using System.Windows.Input;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public class QueryListViewModel : RankedListViewModel<RankedListItemViewModel<QueryListViewModel, SavedQueryViewModel>>
    {
        #region Construction et Init

        public QueryListViewModel(SavedQueriesViewModel parentViewModel, byte idType)
        {
            m_ParentViewModel = parentViewModel;
            m_IdType = idType;
            Load();
        }

        private void Load()
        {
            List.Clear();

            foreach (var queryViewModel in m_ParentViewModel.GetFilteredView(m_IdType))
            {
                Add(new RankedListItemViewModel<QueryListViewModel, SavedQueryViewModel>(this, queryViewModel));
            }

            // -1 means nothing is selected; a non-empty list starts on its first item.
            if (List.Count == 0)
                SelectedIndex = -1;
            else
                SelectedIndex = 0;
        }

        #endregion

        #region Propriétés

        public int SelectedIndex
        {
            get { return m_SelectedIndex; }
            set
            {
                if (value != m_SelectedIndex)
                {
                    m_SelectedIndex = value;
                    OnPropertyChanged("SelectedIndex");
                }
            }
        }

        #endregion

        #region SelectedValue

        internal SavedQueryViewModel SelectedValue
        {
            get
            {
                // Relies on SelectedIndex being either -1 or a valid index into List.
                return SelectedIndex == -1 ? null : List[SelectedIndex].Content;
            }
        }

        protected override void Delete(RankedListItemViewModel<QueryListViewModel, SavedQueryViewModel> item)
        {
            // The parent deletes the query first; the base then removes the item from this list.
            m_ParentViewModel.DeleteQuery(item.Content);
            base.Delete(item);
        }

        protected override bool CanEdit(RankedListItemViewModel<QueryListViewModel, SavedQueryViewModel> item)
        {
            return true;
        }

        protected override void Edit(RankedListItemViewModel<QueryListViewModel, SavedQueryViewModel> item)
        {
            m_ParentViewModel.EditQuery(item.Content);
        }

        #endregion

        #region Commands

        public ICommand CloseDialogCommand
        {
            get
            {
                // Closing with a result is enabled only while a query is selected.
                return m_CloseDialogCommand ?? (m_CloseDialogCommand = new DelegateCommand(CloseDialog, () => SelectedIndex != -1));
            }
        }

        private void CloseDialog()
        {
            Resolve<IUIVisualizerService>().EndDialog(this, true);
        }

        #endregion

        #region Variables

        private readonly SavedQueriesViewModel m_ParentViewModel;
        private readonly byte m_IdType;
        private ICommand m_CloseDialogCommand;
        /// <summary>
        /// Starts at 0, so the first assignment of 0 in Load raises no change notification.
        /// </summary>
        private int m_SelectedIndex = 0;

        #endregion
    }
}
