/*
 * Edits the ordered list of qualifier models of a form through an observable collection of
 * QualificatifViewModel items. Items can be added, deleted and moved up or down. Any change to the
 * collection, or to a property of any subscribed item, is raised as a change of QualificatifsList,
 * so bindings refresh as a whole. After a move, add or delete, the items whose first-or-last
 * position changed are told through OnMoveabilityChanged. BeginEdit snapshots the item list,
 * CancelEdit restores it, and EndEdit rewrites the model list in place from each item's Model in
 * display order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Input;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using System.Collections.ObjectModel;
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using System.Linq;
using System.Collections.Specialized;
namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
    [ViewModelClass(RefViewName = "Qualificatifs")]
    public class QualificatifsViewModel : ViewModelBase, IDataErrorInfo, IEditableObject
    {
        #region Consructeurs

        /// <summary>
        /// The model list is kept by reference and rewritten in place by EndEdit; the category is
        /// passed to every item created here and by Add and AddQualificatif.
        /// </summary>
        public QualificatifsViewModel(byte idCategorie, IList<FormeCommunQualificatif> model)
        {
            //wished
            this.m_Model = model;
            this.m_IdCategorie = idCategorie;
            //created
            m_QualificatifsList = new ObservableCollection<QualificatifViewModel>();
            // The handler is attached before filling, so each initial Add already raises a
            // QualificatifsList change.
            m_QualificatifsList.CollectionChanged += Qualificatifs_CollectionChanged;

            //filling it with qualificatifs from model
            foreach (FormeCommunQualificatif item in m_Model)
            {
                var vm = new QualificatifViewModel(idCategorie, this, item);
                vm.PropertyChanged += this.QualificatifViewModel_PropertyChanged;
                m_QualificatifsList.Add(vm);
            }
        }

        /// <summary>
        /// A change to any property of a subscribed item is reported as a change of the whole list,
        /// so list-level bindings re-evaluate.
        /// </summary>
        void QualificatifViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.OnPropertyChanged(ExtractPropertyName<QualificatifsViewModel>(_ => QualificatifsList));
        }

        private void Qualificatifs_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged(ExtractPropertyName<QualificatifsViewModel>(_ => QualificatifsList));
        }

        #endregion

        #region Commandes

        /// <summary>
        /// The four commands are created lazily on first access and then reused.
        /// </summary>
        public ICommand AddQualificatifCommand
        {
            get
            {
                if (m_AddQualificatifCommand == null)
                {
                    m_AddQualificatifCommand = new DelegateCommand(AddQualificatif);
                }
                return m_AddQualificatifCommand;
            }
        }

        public ICommand DeleteQualificatifCommand
        {
            get
            {
                if (m_DeleteQualificatifCommand == null)
                {
                    m_DeleteQualificatifCommand = new DelegateCommand<QualificatifViewModel>(DeleteQualificatif);
                }
                return m_DeleteQualificatifCommand;
            }
        }

        public ICommand MoveUpQualificatifCommand
        {
            get
            {
                if (m_MoveUpQualificatifCommand == null)
                {
                    m_MoveUpQualificatifCommand = new DelegateCommand<QualificatifViewModel>(MoveUpQualificatif, CanMoveUp);
                }
                return m_MoveUpQualificatifCommand;
            }
        }

        public ICommand MoveDownQualificatifCommand
        {
            get
            {
                if (m_MoveDownQualificatifCommand == null)
                {
                    m_MoveDownQualificatifCommand = new DelegateCommand<QualificatifViewModel>(MoveDownQualificatif, CanMoveDown);
                }
                return m_MoveDownQualificatifCommand;
            }
        }

        #endregion

        #region Méthodes de gestion des qualificatifs

        /// <summary>
        /// Both positions are refreshed because either item may have gained or lost first or last
        /// place; e.g. swapping 0 and 1 in a list of three moves an item to 0, which can no longer
        /// move up.
        /// </summary>
        private void SwapQualificatifs(int index1, int index2)
        {

            m_QualificatifsList.Swap(index1, index2); //change collection order
            m_QualificatifsList[index1].OnMoveabilityChanged(); //update item view
            m_QualificatifsList[index2].OnMoveabilityChanged(); //update item view
        }

        /// <summary>
        /// False for null, for the first item, and for an item not in the list (IndexOf gives -1).
        /// </summary>
        public bool CanMoveUp(QualificatifViewModel item)
        {
            if (item == null)
                return false;
            return m_QualificatifsList.IndexOf(item) > 0;
        }

        private void MoveUpQualificatif(QualificatifViewModel item)
        {
            int index = QualificatifsList.IndexOf(item);
            if (index > 0)
            {
                this.SwapQualificatifs(index - 1, index);
            }
        }

        /// <summary>
        /// True only for indexes 0 to Count-2; e.g. with three items, only the items at 0 and 1 can
        /// move down.
        /// </summary>
        public bool CanMoveDown(QualificatifViewModel item)
        {
            if (item == null)
                return false;
            int index = m_QualificatifsList.IndexOf(item);
            return index >= 0 && index < m_QualificatifsList.Count - 1;
        }
        private void MoveDownQualificatif(QualificatifViewModel item)
        {
            int index = QualificatifsList.IndexOf(item);
            if (index < QualificatifsList.Count - 1)
            {
                this.SwapQualificatifs(index, index + 1);
            }
        }

        private void AddQualificatif()
        {
            //special behaviour to update moveablity nodes of adjacent nodes
            int index = m_QualificatifsList.Count; //add at the end
            //if index is 0, no adjacent node to update
            QualificatifViewModel vm = new QualificatifViewModel(m_IdCategorie, this, null);
            // Subscribed like the constructor's items so that edits to the new item raise a
            // QualificatifsList change.
            vm.PropertyChanged += this.QualificatifViewModel_PropertyChanged;
            m_QualificatifsList.Add(vm);

            //update second to last item
            if (index > 0)
            {
                m_QualificatifsList[index - 1].OnMoveabilityChanged();
            }
        }

        private void DeleteQualificatif(QualificatifViewModel item)
        {
            //index = index of item to be removed in m_Qualificatifs
            int index = m_QualificatifsList.IndexOf(item);
            item.PropertyChanged -= this.QualificatifViewModel_PropertyChanged;
            this.m_QualificatifsList.Remove(item);

            //handle max index case
            if (this.m_QualificatifsList.Count > 0)
            {
                //this index has been removed so item will be the one following it in index
                if (index == 0)
                {
                    // E.g. in a list of three, deleting index 0 makes the old second item first,
                    // so it can no longer move up. Deleting a middle item changes neither
                    // neighbour's first-or-last status, so nothing is refreshed.
                    m_QualificatifsList[index].OnMoveabilityChanged();
                }
                //index after removal is now the last one
                if (index == m_QualificatifsList.Count)
                {
                    m_QualificatifsList[index - 1].OnMoveabilityChanged();
                }
            }
        }


        /// <summary>
        /// Handlers are detached before clearing so removed items stop raising QualificatifsList
        /// changes; Clear itself raises one collection change.
        /// </summary>
        public void DeleteAll()
        {
            foreach (QualificatifViewModel vm in m_QualificatifsList)
            {
                vm.PropertyChanged -= this.QualificatifViewModel_PropertyChanged;
            }
            this.m_QualificatifsList.Clear();
        }

        /// <summary>
        /// Appends one item per model entry after the current ones, with the same category and
        /// subscription as the constructor's items; the model list itself changes only on EndEdit.
        /// </summary>
        public void Add(IList<FormeCommunQualificatif> model)
        {
            //filling it with qualificatifs from model
            foreach (FormeCommunQualificatif item in model)
            {
                var vm = new QualificatifViewModel(m_IdCategorie, this, item);
                vm.PropertyChanged += this.QualificatifViewModel_PropertyChanged;
                m_QualificatifsList.Add(vm);
            }
        }

        #endregion

        #region Méthodes validation

        public IList<QualificatifViewModel> QualificatifsList
        {
            get
            {
                return m_QualificatifsList;
            }
        }

        /// <summary>
        /// Appends the non-empty error of each item on its own line; this object's own
        /// IDataErrorInfo members always return null.
        /// </summary>
        public void GetQualificatifErrors(System.Text.StringBuilder sb)
        {
            foreach (var qualificatifViewModel in this.QualificatifsList)
            {
                var error = ((IDataErrorInfo)qualificatifViewModel).Error;
                if (!string.IsNullOrEmpty(error))
                {
                    sb.AppendLine(error);
                }
            }
        }

        string IDataErrorInfo.Error
        {
            get { return null; }
        }

        string IDataErrorInfo.this[string columnName]
        {
            get { return null; }
        }

        #endregion

        #region IEditableObject

        /// <summary>
        /// Only the item references are copied, so CancelEdit restores membership and order but not
        /// changes made inside an item.
        /// </summary>
        public void BeginEdit()
        {
            m_BackupQualificatifs = new List<QualificatifViewModel>(this.QualificatifsList);
        }

        /// <summary>
        /// BeginEdit must have run first, because m_BackupQualificatifs is only assigned there;
        /// Clear and each Add raise their own collection changes.
        /// </summary>
        public void CancelEdit()
        {
            this.QualificatifsList.Clear();
            foreach (var qualificatifViewModel in m_BackupQualificatifs)
            {
                this.QualificatifsList.Add(qualificatifViewModel);
            }
        }

        /// <summary>
        /// The model list is cleared and refilled in the current display order, so reordering and
        /// deletions become permanent here and not before.
        /// </summary>
        public void EndEdit()
        {
            var qualificatifsList = this.m_Model;
            qualificatifsList.Clear();
            foreach (var qualificatifViewModel in this.m_QualificatifsList)
            {
                qualificatifsList.Add(qualificatifViewModel.Model);
            }
        }

        #endregion

        #region Attributs

        /// <summary>
        /// Shared with the caller; only EndEdit writes to it.
        /// </summary>
        readonly IList<FormeCommunQualificatif> m_Model;
        readonly byte m_IdCategorie;

        ObservableCollection<QualificatifViewModel> m_QualificatifsList;

        /// <summary>
        /// Snapshot taken by BeginEdit and read by CancelEdit.
        /// </summary>
        IList<QualificatifViewModel> m_BackupQualificatifs;

        ICommand m_AddQualificatifCommand;
        ICommand m_DeleteQualificatifCommand;
        ICommand m_MoveUpQualificatifCommand;
        ICommand m_MoveDownQualificatifCommand;

        #endregion
    }
}
