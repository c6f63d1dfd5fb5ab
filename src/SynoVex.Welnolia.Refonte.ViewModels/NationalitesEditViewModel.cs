using System;
using System.Linq;
using System.Windows.Input;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    /// <summary>
    /// Edits an ordered list of nationality ids, holding at most two when added through AddCommand.
    /// The list passed as welnoliaValue is rewritten in place on every change.
    /// </summary>
    public class NationalitesEditViewModel : ViewModelBase
    {
        #region Member Fields

        /// <summary>
        /// Shared with the caller and cleared and refilled by Save and ObvoLioReset, so it must be
        /// mutable and non-null.
        /// </summary>
        private IList<int> m_WelnoliaValueModel;     // valeurs Welnolia provenant de la sauvegarde de la recherche
        /// <summary>
        /// Read without null checks here (Init, CanObvoLioReset, ObvoLioResetVisibility), so a null list
        /// throws.
        /// </summary>
        private IList<int> m_ObvoLioValueModel;         // Content de la table ObvoLio issu de la requête du report de recherche

        private ObservableCollection<ItemViewModel> m_ItemsList;

        #endregion


        #region Commands

        //
        // AddCommand command
        //

        public ICommand AddCommand { get; private set; }

        //
        // DeleteCommand command
        //

        public ICommand DeleteCommand { get; private set; }

        //
        // MoveUpCommand command
        //

        public ICommand MoveUpCommand { get; private set; }

        //
        // MoveDownCommand command
        //

        public ICommand MoveDownCommand { get; private set; }

        //
        // ObvoLioResetCommand command
        //

        public ICommand ObvoLioResetCommand { get; private set; }
        
        
        #endregion


        #region Public Members


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="welnoliaValue"></param>
        /// <param name="obvolioValue"></param>
        public NationalitesEditViewModel(IList<int> welnoliaValue, IList<int> obvolioValue)
        {
            // Command
            AddCommand = new DelegateCommand(AddNationalite, CanAddNationalite);
            DeleteCommand = new DelegateCommand<ItemViewModel>(DeleteNationalite, CanDelete);
            MoveUpCommand = new DelegateCommand<ItemViewModel>(MoveUpQualificatif, CanMoveUp);
            MoveDownCommand = new DelegateCommand<ItemViewModel>(MoveDownQualificatif, CanMoveDown);
            ObvoLioResetCommand = new DelegateCommand(ObvoLioReset, CanObvoLioReset);
            //
            m_WelnoliaValueModel = welnoliaValue;
            m_ObvoLioValueModel = obvolioValue;
            //
            m_ItemsList = new ObservableCollection<ItemViewModel>();
            // Subscribed before Init so that the items added during construction raise "Items".
            m_ItemsList.CollectionChanged += Nationalites_CollectionChanged;
            //
            Init();
        }
		
		#endregion


        #region Private Methods


        /// <summary>
        /// Initialisation du viewmodel
        /// </summary>
        private void Init()
        {
            // 1. Nettoyage de la collection observable.
            foreach (ItemViewModel item in m_ItemsList)
            {
                // Handlers are detached before Clear so that discarded items cannot fire Save
                // later.
                item.PropertyChanged -= NationaliteViewModel_PropertyChanged;
            }
            m_ItemsList.Clear();
            // 2. Ajout dans la collection observable des items provenant du paramètre welnolia ou du paramètre ObvoLio.
            if (m_WelnoliaValueModel.Any())
            {
                // Valeurs du critère figurant dans la requête de recherche transformée en nationalité
                foreach (int idNationalite in m_WelnoliaValueModel)
                {
                    // Saved values take priority; the report value is used only when nothing was
                    // saved.
                    ItemViewModel itemViewModel = new ItemViewModel(idNationalite, this);
                    itemViewModel.PropertyChanged += NationaliteViewModel_PropertyChanged;
                    m_ItemsList.Add(itemViewModel);
                }
            }
            else if (m_ObvoLioValueModel.Any())
            {
                // Valeurs du critère provenant du report de recherche transformée en nationalité
                ItemViewModel itemViewModel = new ItemViewModel(m_ObvoLioValueModel.First(), this);
                // Only the first report value is shown, and it is not written to the saved list
                // until a later Save.
                itemViewModel.PropertyChanged += NationaliteViewModel_PropertyChanged;
                m_ItemsList.Add(itemViewModel);
            }
            // 3. Notification
            OnPropertyChanged("ObvoLioResetVisibility");

        }

        /// <summary>
        /// Mise à jour des valeurs du critère si l'item du viewmodel a changé
        /// </summary>
        private void Save()
        {
            // The caller's list is rebuilt from scratch so its order matches the on-screen order.
            m_WelnoliaValueModel.Clear();
            foreach (ItemViewModel item in m_ItemsList)
            {
                m_WelnoliaValueModel.Add(item.IdNationalite);
            }
        }


        #endregion


        #region Call Backs

        /// <summary>
        /// Call back sur l'update d'un item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void NationaliteViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("Items");
            Save();
        }

        /// <summary>
        /// Call back sur l'update de la collection des items
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Nationalites_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("Items");
        }

        #endregion


        #region Commands methods


        /// <summary>
        /// Swap 2 items in the list
        /// </summary>
        /// <param name="index1"></param>
        /// <param name="index2"></param>
        private void SwapNationalites(int index1, int index2)
        {
            // Swap is an extension from SynoVex.Utility; both moved rows then refresh their move
            // buttons.
            m_ItemsList.Swap(index1, index2);
            m_ItemsList[index1].OnMoveabilityChanged();
            m_ItemsList[index2].OnMoveabilityChanged();
            Save();
        }


        //
        // DeleteQualificatif
        //

        public bool CanDelete(ItemViewModel item)
        {
            // Depends on the saved list, not the item: a row built from the report value alone
            // cannot be deleted.
            return m_WelnoliaValueModel.Any();
        }
        

        //
        // MoveUpQualificatif
        //

        public bool CanMoveUp(ItemViewModel item)
        {
            if (item == null)
                return false;

            // IndexOf returns -1 when the item is not found, which also yields false.
            return (m_ItemsList.IndexOf(item) > 0);
        }
        private void MoveUpQualificatif(ItemViewModel item)
        {
            int index = m_ItemsList.IndexOf(item);

            if (index > 0)
                SwapNationalites(index - 1, index);
        }


        //
        // MoveDownQualificatif
        //

        public bool CanMoveDown(ItemViewModel item)
        {
            if (item == null)
                return false;

            int index = m_ItemsList.IndexOf(item);

            // With 2 items, only index 0 can move down; -1 (not found) is rejected.
            return index >= 0 && index < m_ItemsList.Count - 1;
        }
        private void MoveDownQualificatif(ItemViewModel item)
        {
            int index = m_ItemsList.IndexOf(item);

            // Checked again here because the command may run without CanMoveDown having been
            // consulted.
            if (index < m_ItemsList.Count - 1)
                SwapNationalites(index, index + 1);
        }




        private bool CanAddNationalite()
        {
            // Adding stops at two rows. Init can still load more from the saved list, since it
            // does not go through this check.
            return m_ItemsList.Count() < 2;
        }
        //
        // AddNationalite
        //

        private void AddNationalite()
        {
            // The count is taken before the add, so i - 1 is the previous last row, which can now
            // move down.
            int i = m_ItemsList.Count;

            // A new row starts at id 0 and is saved as 0 until the user chooses a nationality.
            ItemViewModel itemViewModel = new ItemViewModel(0, this);
            itemViewModel.PropertyChanged += NationaliteViewModel_PropertyChanged;
            m_ItemsList.Add(itemViewModel);

            // Notif/btn de déplacement de la derniere ligne...
            if (i > 0)
                m_ItemsList[i - 1].OnMoveabilityChanged();

            Save();
        }



        //
        // DeleteNationalite
        //

        private void DeleteNationalite(ItemViewModel item)
        {
            // The index is read before Remove, because it decides which neighbour needs its move
            // buttons refreshed.
            int index = m_ItemsList.IndexOf(item);

            item.PropertyChanged -= NationaliteViewModel_PropertyChanged;
            m_ItemsList.Remove(item);

            if (m_ItemsList.Count > 0)
            {
                if (index == 0)
                {
                    // Notification deplacabilité de la première ligne...
                    m_ItemsList[index].OnMoveabilityChanged();
                }

                // When the last row was removed, index equals the new Count, and row index - 1
                // becomes the last row.
                if (index == m_ItemsList.Count)
                {
                    // Notification deplacabilité que la derniere ligne...
                    m_ItemsList[index - 1].OnMoveabilityChanged();
                }

                Save();
            }
            else
            {
                // si la collection est vide, on rallume le reset sur la valeur ObvoLio
                ObvoLioReset();
            }
        }


        #endregion


        #region Public Properties

        /// <summary>
        /// Obtient la liste des items.
        /// </summary>
        public IList<ItemViewModel> Items
        {
            get
            {
                return m_ItemsList;
            }
        }

        //
        // ObvoLioResetCommand command
        //
        private void ObvoLioReset()	//L'utilisateur remet la valeur du critère à la valeur ObvoLio
        {
            m_WelnoliaValueModel.Clear();
            Init();
        }
        private bool CanObvoLioReset()
        {
            // Offered only when a report value exists and there are saved values to discard.
            return (m_ObvoLioValueModel.Any() && m_WelnoliaValueModel.Any());
        }
        public bool ObvoLioResetVisibility
        {
            get
            {
                return (m_ObvoLioValueModel.Any());
            }
        }

        #endregion


        #region Inner Class 'ItemViewModel'

        /// <summary>
        /// Item ViewModel
        /// </summary>
        public class ItemViewModel : ViewModelBase
        {
            #region Member Fields

            private int m_IdNationalite;
            private NationalitesEditViewModel m_ParentViewModel;

            #endregion


            #region Constructors

            /// <summary>
            /// Constructor
            /// </summary>
            public ItemViewModel(int idNationalite, NationalitesEditViewModel parentViewModel)
            {
                m_ParentViewModel = parentViewModel;
                m_IdNationalite = idNationalite;
            }


            #endregion


            #region command

            public ICommand DeleteCommand
            {
                get { return m_ParentViewModel.DeleteCommand; }
            }

            public ICommand MoveUpCommand
            {
                get { return m_ParentViewModel.MoveUpCommand; }
            }

            public ICommand MoveDownCommand
            {
                get { return m_ParentViewModel.MoveDownCommand; }
            }

            #endregion


            #region Public Properties

            /// <summary>
            /// liste des nationalités
            /// </summary>
            public IList<IdLibelle<int>> NationaliteList
            {
                get
                {
                    // Reads the global table on every access; unlike the language items, nothing
                    // is cached here.
                    return InstanceData.Instance.Global.NationaliteList;
                }
            }

            /// <summary>
            /// Value getter
            /// </summary>
            public int IdNationalite
            {
                get
                {
                    return m_IdNationalite;
                }
                set
                {
                    if (m_IdNationalite != value)
                    {
                        m_IdNationalite = value;
                        OnPropertyChanged("IdNationalite");
                    }
                }
            }

            public ICommand DeleteNationaliteCommand
            {
                get { return m_ParentViewModel.DeleteCommand; }
            }

            public ICommand MoveUpNationaliteCommand
            {
                get { return m_ParentViewModel.MoveUpCommand; }
            }

            public ICommand MoveDownNationaliteCommand
            {
                get { return m_ParentViewModel.MoveDownCommand; }
            }

            /// <summary>
            /// si l'élément peut être deleted
            /// </summary>
            public bool CanDelete
            {
                get
                {
                    return m_ParentViewModel.CanDelete(this);
                }
            }

            /// <summary>
            /// si l'élément peut être déplacé vers le haut
            /// </summary>
            public bool CanMoveUp
            {
                get
                {
                    return m_ParentViewModel.CanMoveUp(this);
                }
            }

            /// <summary>
            /// si l'élément peut être déplacé vers le bas
            /// </summary>
            public bool CanMoveDown
            {
                get
                {
                    return m_ParentViewModel.CanMoveDown(this);
                }
            }

            /// <summary>
            /// notifie le move des items this et builder
            /// </summary>
            public void OnMoveabilityChanged()
            {
                OnPropertyChanged("CanMoveUp");
                OnPropertyChanged("CanMoveDown");
            }

            #endregion
        }


        #endregion
    }
}
