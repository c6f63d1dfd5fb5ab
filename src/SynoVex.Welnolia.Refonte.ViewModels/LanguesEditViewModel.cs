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
    /// Edits an ordered list of language ids for one search criterion. The list passed as
    /// welnoliaValue is rewritten in place on every change, so the caller sees the current order
    /// without any explicit save step.
    /// </summary>
    public class LanguesEditViewModel : ViewModelBase
    {
        #region Member Fields

        /// <summary>
        /// Shared with the caller and cleared and refilled by Save and ObvoLioReset, so it must be a
        /// mutable list and never null.
        /// </summary>
        private IList<short> m_WelnoliaValueModel;     // valeurs Welnolia provenant de la sauvegarde de la recherche
        /// <summary>
        /// May be null: every read in this class checks for null first.
        /// </summary>
        private IList<short> m_ObvoLioValueModel;         // Content de la table ObvoLio issu de la requête du report de recherche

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
        public LanguesEditViewModel(IList<short> welnoliaValue, IList<short> obvolioValue)
        {
            // Command
            AddCommand = new DelegateCommand(AddLangue, CanAddLangue);
            DeleteCommand = new DelegateCommand<ItemViewModel>(DeleteLangue, CanDelete);
            MoveUpCommand = new DelegateCommand<ItemViewModel>(MoveUpQualificatif, CanMoveUp);
            MoveDownCommand = new DelegateCommand<ItemViewModel>(MoveDownQualificatif, CanMoveDown);
            ObvoLioResetCommand = new DelegateCommand(ObvoLioReset, CanObvoLioReset);
            //
            m_WelnoliaValueModel = welnoliaValue;
            m_ObvoLioValueModel = obvolioValue;
            //
            m_ItemsList = new ObservableCollection<ItemViewModel>();
            // Subscribed before Init so that the items added during construction already raise
            // "Items".
            m_ItemsList.CollectionChanged += Langues_CollectionChanged;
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
                // Handlers are detached before Clear because Clear does not unsubscribe them.
                // Otherwise a discarded item could still fire Save and rewrite the caller's list.
                item.PropertyChanged -= LangueViewModel_PropertyChanged;
            }
            m_ItemsList.Clear();
            // 2. Ajout dans la collection observable des items provenant du paramètre welnolia ou du paramètre ObvoLio.
            if (m_WelnoliaValueModel.Any())
            {
                // Valeurs du critère figurant dans la requête de recherche transformée en langue
                foreach (short idLangue in m_WelnoliaValueModel)
                {
                    // Saved values take priority over the report values, which are used only when
                    // nothing was saved.
                    ItemViewModel itemViewModel = new ItemViewModel(idLangue, this);
                    itemViewModel.PropertyChanged += LangueViewModel_PropertyChanged;
                    m_ItemsList.Add(itemViewModel);
                }
            }
            else if (m_ObvoLioValueModel != null && m_ObvoLioValueModel.Any())
            {
                // Valeurs du critère provenant du report de recherche transformée en langue
                ItemViewModel itemViewModel = new ItemViewModel(m_ObvoLioValueModel.First(), this);
                // Only the first report value is loaded, even when the report holds several. It
                // goes into the items only, not into m_WelnoliaValueModel, until a later change
                // calls Save.
                itemViewModel.PropertyChanged += LangueViewModel_PropertyChanged;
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
            // The caller's list is rebuilt from scratch, so its order always matches the on-screen
            // order.
            m_WelnoliaValueModel.Clear();
            foreach (ItemViewModel item in m_ItemsList)
            {
                m_WelnoliaValueModel.Add(item.IdLangue);
            }
        }


        #endregion


        #region Call Backs

        /// <summary>
        /// Call back sur l'update d'un item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void LangueViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any item property change rewrites the caller's list, including a LangueList change
            // as well as IdLangue.
            OnPropertyChanged("Items");
            Save();
        }

        /// <summary>
        /// Call back sur l'update de la collection des items
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Langues_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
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
        private void SwapLangues(int index1, int index2)
        {
            // Swap is an extension method from SynoVex.Utility. The two moved rows are told to
            // re-query CanMoveUp/CanMoveDown, since their first/last position may have changed.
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
            // Depends on the saved list, not the item: a row built from the report value alone is
            // not deletable until something has been saved.
            return m_WelnoliaValueModel.Any();
        }
        

        //
        // MoveUpQualificatif
        //

        public bool CanMoveUp(ItemViewModel item)
        {
            if (item == null)
                return false;

            // IndexOf returns -1 for an item not in the list, which also yields false here.
            return (m_ItemsList.IndexOf(item) > 0);
        }
        private void MoveUpQualificatif(ItemViewModel item)
        {
            // The index is checked again here because the command may run without CanMoveUp having
            // been consulted.
            int index = m_ItemsList.IndexOf(item);

            if (index > 0)
                SwapLangues(index - 1, index);
        }


        //
        // MoveDownQualificatif
        //

        public bool CanMoveDown(ItemViewModel item)
        {
            if (item == null)
                return false;

            int index = m_ItemsList.IndexOf(item);

            // With 3 items, indexes 0 and 1 can move down and index 2 cannot; -1 (not found) is
            // rejected.
            return index >= 0 && index < m_ItemsList.Count - 1;
        }
        private void MoveDownQualificatif(ItemViewModel item)
        {
            int index = m_ItemsList.IndexOf(item);

            // An index of -1 passes this test and leads to SwapLangues(-1, 0).
            if (index < m_ItemsList.Count - 1)
                SwapLangues(index, index + 1);
        }


        //
        // AddQualificatif
        //

        private void AddLangue()
        {
            // The count is taken before the add, so i - 1 is the row that was last and can now
            // move down.
            int i = m_ItemsList.Count;

            // A new row starts with id 0 until the user picks a language, and that 0 is saved
            // immediately.
            ItemViewModel itemViewModel = new ItemViewModel(0, this);
            itemViewModel.PropertyChanged += LangueViewModel_PropertyChanged;
            m_ItemsList.Add(itemViewModel);

            // Notify button de déplacement de la derniere ligne...
            if (i > 0)
                m_ItemsList[i - 1].OnMoveabilityChanged();

            Save();
        }

        private bool CanAddLangue()
        {
            return true;
        }


        //
        // DeleteQualificatif
        //

        private void DeleteLangue(ItemViewModel item)
        {
            // The index is read before Remove, because it drives which neighbour needs its move
            // buttons refreshed.
            int index = m_ItemsList.IndexOf(item);

            item.PropertyChanged -= LangueViewModel_PropertyChanged;
            m_ItemsList.Remove(item);

            if (m_ItemsList.Count > 0)
            {
                // After removing the first row, the new first row can no longer move up.
                if (index == 0)
                {
                    // Notify button de déplacement de la première ligne...
                    m_ItemsList[index].OnMoveabilityChanged();
                }

                // After removing the last row, index equals the new Count, and the new last row
                // can no longer move down.
                if (index == m_ItemsList.Count)
                {
                    // Notify button de déplacement de la derniere ligne...
                    m_ItemsList[index - 1].OnMoveabilityChanged();
                }

                // The saved list is written only while rows remain. When the list empties,
                // ObvoLioReset clears it and reloads the report value instead.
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
        // ObvoLioReset Command
        //

        /// <summary>
        /// Réinitialiser les valeurs du critère provenant du report de recherche ObvoLio
        /// </summary>
        private void ObvoLioReset()
        {
            m_WelnoliaValueModel.Clear();
            Init();
        }

        /// <summary>
        /// Condition sur la commande reset ObvoLio
        /// </summary>
        /// <returns>vrai si je peux resetter le critère sur la valeur ObvoLio</returns>
        private bool CanObvoLioReset()
        {
            // Offered only when a report value exists and the user has saved values to discard.
            return m_ObvoLioValueModel != null && m_ObvoLioValueModel.Any() && m_WelnoliaValueModel.Any();
        }

        /// <summary>
        /// Visibilité du bouton ObvoLio
        /// </summary>
        public bool ObvoLioResetVisibility
        {
            get
            {
                return m_ObvoLioValueModel != null && m_ObvoLioValueModel.Any();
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

            /// <summary>
            /// Language id; 0 until the user chooses a value after AddLangue.
            /// </summary>
            private short m_IdLangue;
            private LanguesEditViewModel m_ParentViewModel;
            /// <summary>
            /// Public so sibling items can read it through GlobalLangueList and share the first
            /// item's list.
            /// </summary>
            public IList<IdLibelle<short>> m_LangueList;

            #endregion


            #region Constructors

            /// <summary>
            /// Constructor
            /// </summary>
            public ItemViewModel(short idLangue, LanguesEditViewModel parentViewModel)
            {
                m_ParentViewModel = parentViewModel;
                m_IdLangue = idLangue;
            }


            #endregion


            #region command

            /// <summary>
            /// DeleteCommand, MoveUpCommand and MoveDownCommand return the same parent command
            /// instances as the *LangueCommand properties below. The view passes the item as the
            /// command parameter.
            /// </summary>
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

            public IList<IdLibelle<short>> LangueList
            {
                get
                {
                    // Built lazily on first read and copied with ToList, so each item owns its own
                    // list object.
                    if (m_LangueList == null)
                        m_LangueList = GlobalLangueList.ToList();
                    return m_LangueList;
                }
                set
                {
                    if (m_LangueList != value)
                    {
                        m_LangueList = value;
                        OnPropertyChanged("LangueList");
                    }
                }
            }


            /// <summary>
            /// Global critera list getter (from InstanceData)
            /// </summary>
            public IList<IdLibelle<short>> GlobalLangueList
            {
                get
                {
                    // Copies from the first row's list when it is already built, otherwise from
                    // the global table in InstanceData.
                    if (m_ParentViewModel.Items != null && m_ParentViewModel.Items.Count() > 0 && m_ParentViewModel.Items[0].m_LangueList != null)
                        return m_ParentViewModel.Items[0].m_LangueList;
                    else
                        return InstanceData.Instance.Global.LangueList;
                }
            }


            /// <summary>
            /// Value getter
            /// </summary>
            public short IdLangue
            {
                get
                {
                    return m_IdLangue;
                }
                set
                {
                    if (m_IdLangue != value)
                    {
                        m_IdLangue = value;
                        OnPropertyChanged("IdLangue");
                    }
                }
            }

            public ICommand DeleteLangueCommand
            {
                get { return m_ParentViewModel.DeleteCommand; }
            }

            public ICommand MoveUpLangueCommand
            {
                get { return m_ParentViewModel.MoveUpCommand; }
            }

            public ICommand MoveDownLangueCommand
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
