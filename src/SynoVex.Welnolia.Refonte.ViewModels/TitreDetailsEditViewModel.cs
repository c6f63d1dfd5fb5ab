/*
 * Edits a title set as a ranked list whose first row is the main title and whose later rows are
 * the parallel titles, in model order. Each change to the list first goes through the optional
 * preview callback and is dropped when that returns false. Row 0 maps to TitreModel and row n to
 * TitreParalleleModelList[n - 1], which ModelDelete relies on. BeginEdit snapshots the model, and
 * CancelEdit restores the snapshot and rebuilds the rows.
 */
using System;
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.TitreDetails;
using SynoVex.Welnolia.Refonte.Models;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public class TitreDetailsEditViewModel : RankedListViewModel<TitreDetailsEditViewModel.ItemViewModel>, IEditableObject, IDataErrorInfo
    {
        private readonly TitreDetailsModel m_TitreDetailsModel;
        private readonly Func<bool> m_PreviewUpdate;

        /// <summary>
        /// Initializes a new instance of the <see cref="TitreDetailsEditViewModel"/> class.
        /// </summary>
        public TitreDetailsEditViewModel(TitreDetailsModel titreDetailsModel, Func<bool> previewUpdate = null)
        {
            m_TitreDetailsModel = titreDetailsModel;
            // Without a callback, every change is allowed.
            m_PreviewUpdate = previewUpdate ?? (() => { return true; });
            AutoWidthViewModel = new AutoWidthViewModel();
            // Any property change of this view model triggers the auto-width helper.
            PropertyChanged += TitreDetailsEditViewModel_PropertyChanged;
            InitList();
        }

        void TitreDetailsEditViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            AutoWidthViewModel.TriggerAutoWidth();
        }

        public override bool CanAdd
        {
            get { return true; }
        }

        protected override void Add()
        {
            // A new title is edited in a dialog and added as a parallel row only when the dialog
            // is confirmed; cancelling leaves both the list and the model unchanged.
            if (!m_PreviewUpdate()) return;
            SingleTitreModel stm = new SingleTitreModel(new SingleTitre(), false);
            var viewModel = new SingleTitreEditViewModel(stm);
            if (EditDialogViewModel.ExecuteDialog("SingleTitreEdit", viewModel, "Ajouter un titre parallèle", null, null, true) == true)
            {
                Add(new ItemViewModel(this, stm));
            }
        }

        public override void MoveUp(ItemViewModel item)
        {
            if (m_PreviewUpdate())
            {
                base.MoveUp(item);
            }
        }

        public override void MoveDown(ItemViewModel item)
        {
            if (m_PreviewUpdate())
            {
                base.MoveDown(item);
            }
        }

        protected override bool CanEdit(ItemViewModel item)
        {
            return true;
        }

        protected override void Edit(ItemViewModel item)
        {
            if (!m_PreviewUpdate()) return;
            // The dialog caption depends on position: row 0 is the main title and any other row is
            // a parallel one. Edits go straight into the item's model, and the dialog result is
            // not checked.
            string suffix = List.IndexOf(item) == 0 ? "" : " parallèle";
            var viewModel = new SingleTitreEditViewModel(item.Content);
            EditDialogViewModel.ExecuteDialog("SingleTitreEdit", viewModel, "Edition d'un titre" + suffix, null, null, true);
        }

        protected override bool CanDelete(ItemViewModel item)
        {
            // The main title in row 0 can never be deleted, and ModelDelete also throws for index
            // 0.
            return List.IndexOf(item) > 0;
        }

        protected override void Delete(ItemViewModel item)
        {
            if (m_PreviewUpdate())
            {
                base.Delete(item);
            }
        }

        protected override void ModelAdd(ItemViewModel item)
        {
            base.ModelAdd(item);
            // New rows become parallel titles appended to the model's list.
            m_TitreDetailsModel.TitreParalleleModelList.Add(item.Content);
        }

        protected override void ModelDelete(int index)
        {
            if (index == 0) throw new InvalidOperationException();
            // The index is shifted by one because row 0 is the main title; for example, row 2
            // removes parallel entry 1.
            m_TitreDetailsModel.TitreParalleleModelList.RemoveAt(index - 1);
        }

        /// <summary>
        /// Gets AutoWidthViewModel.
        /// </summary>
        public AutoWidthViewModel AutoWidthViewModel { get; private set; }
        
        /// <summary>
        /// Rebuilds the rows from the model, main title first, then the parallel titles.
        /// </summary>
        private void InitList()
        {
            List.Clear();
            AddToListOnly(new ItemViewModel(this, m_TitreDetailsModel.TitreModel));
            foreach (SingleTitreModel strm in m_TitreDetailsModel.TitreParalleleModelList)
            {
                AddToListOnly(new ItemViewModel(this, strm));
            }
        }

        public class ItemViewModel : ObservingRankedListItemViewModel<TitreDetailsEditViewModel, SingleTitreModel>
        {
            /// <summary>
            /// The label is computed from the row's current position, so OnMoveabilityChanged
            /// raises it again.
            /// </summary>
            public string TypeTitre { get { return ParentViewModel.List.IndexOf(this) == 0 ? "Titre" : "Titre parallèle"; } }

            public override void OnMoveabilityChanged()
            {
                base.OnMoveabilityChanged();
                OnPropertyChanged("TypeTitre");
            }
            
            /// <summary>
            /// Initializes a new instance of the <see cref="ItemViewModel"/> class.
            /// </summary>
            public ItemViewModel(TitreDetailsEditViewModel parentViewModel, SingleTitreModel singleTitreModel) : base(parentViewModel, singleTitreModel) { }
        }
        
        private object m_Backup;
        public void BeginEdit()
        {
            m_Backup = m_TitreDetailsModel.Backup();
        }

        public void CancelEdit()
        {
            // Restoring replaces the model's content, so the rows are rebuilt from the restored
            // model.
            m_TitreDetailsModel.Restore(m_Backup);
            InitList();
        }

        /// <summary>
        /// Nothing to commit, because edits already went into the model.
        /// </summary>
        public void EndEdit()
        {
        }

        #region IDataErrorInfo

        /// <summary>
        /// Error is the first non-null item error in row order, so the main title's error wins;
        /// other column names have no error.
        /// </summary>
        public string Error { get { return this["List"]; } }

        public string this[string columnName]
        {
            get
            {
                if (columnName == "List")
                {
                    foreach (ItemViewModel item in this.List)
                    {
                        string e = item.Content.Error;
                        if (e != null)
                        {
                            return e;
                        }
                    }
                }
                return null;
            }
        }
        #endregion
    }
}
