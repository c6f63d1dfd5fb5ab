/*
 * Edits the filter rows of one brand management entry and tracks pending changes until they are
 * saved or discarded. Init builds a fresh List, attaches handlers and loads rows through the
 * background process; each loaded row is shallow-copied into List while the loaded objects stay in
 * m_ListInitial for comparison. A change to a row, or to a check item in one of its three type
 * lists, puts that row into m_List_Modified, and deleting a stored row moves it to m_List_Deleted.
 * Enregistrer sends both collections to the service. Init runs again after a successful save, on
 * cancel and on refresh, and each run resets all tracking state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.UIControls;
using SynoVex.Utility.ViewModels.Commands;
using System.Windows.Input;
using System.Windows;
using System.Collections.Specialized;
using SynoVex.Welnolia.Refonte.DataContracts;
using ResultList = SynoVex.Welnolia.Refonte.UIControls.ResultList;

namespace SynoVex.Welnolia.Refonte.ViewModels.FluxAuto
{
    public class GestionMarqueFilterAccessViewModel : AccessPanelViewModel
    {
        /// <summary>
        /// Rows shown and edited. Every Init replaces this with a new instance and attaches the
        /// handlers to that new instance.
        /// </summary>
        ResultList.ObservableCollectionAndProperties<FluxAutoGestionMarqueFilterData> m_List = null;
        /// <summary>
        /// Rows exactly as loaded, in load order; the Replace handler compares List against this
        /// collection by position.
        /// </summary>
        ResultList.ObservableCollectionAndProperties<FluxAutoGestionMarqueFilterData> m_ListInitial = null;

        private readonly BackgroundProcessViewModel m_BackgroundProcess;

        private ICommand m_EnregistrerCommand = null;
        private ICommand m_AnnulerCommand = null;
        private ICommand m_RefreshCommand = null;
        private ICommand m_AddCommand = null;

        public int IdMarqueGestion { get; set; }
        public string LibelleMarque { get; set; }

        /// <summary>
        /// Rows to send as inserts or updates. The change handlers check Contains before adding, so
        /// repeated change events record a row only once.
        /// </summary>
        public Collection<FluxAutoGestionMarqueFilterData> m_List_Modified { get; set; }
        /// <summary>
        /// Stored rows the user removed, sent to the service as deletions.
        /// </summary>
        private Collection<FluxAutoGestionMarqueFilterData> m_List_Deleted { get; set; }

        /// <summary>
        /// Resets all editing state. The modified and deleted collections are replaced through
        /// their fields, which raises no change notification for them, while List goes through its
        /// setter and does notify.
        /// </summary>
        private void Init()
        {
            List = new ResultList.ObservableCollectionAndProperties<FluxAutoGestionMarqueFilterData>();
            List.CollectionChanged += FluxAutoGestionMarqueFilterList_CollectionOrPropertyChanged;
            // The second handler attaches item-level handlers to added rows and detaches them from
            // removed rows.
            List.CollectionChanged += List_CollectionChanged_SubscribeItems; 
            m_ListInitial = new ResultList.ObservableCollectionAndProperties<FluxAutoGestionMarqueFilterData>();
            m_List_Modified = new Collection<FluxAutoGestionMarqueFilterData> { };
            m_List_Deleted = new Collection<FluxAutoGestionMarqueFilterData> { };

            // Load's result is handed to InitializeList, which fills the new List.
            m_BackgroundProcess.Run(() => Load(), InitializeList);

            Title = "FluxAuto - Gestion Marques Filters";
        }

        private ICollection<FluxAutoGestionMarqueFilterData> Load()
        {           
            using (var service = ServiceFactory.CreateService<IFluxAutoGestionService>())
            {
                return service.Proxy.GetFluxAutoGestionMarqueFilterInfos(IdMarqueGestion);
            }
        }

        void InitializeList(ICollection<FluxAutoGestionMarqueFilterData> list)
        {
            // Keeps the service rows as the baseline; List receives shallow copies of them, not
            // the loaded objects.
            m_ListInitial = new ResultList.ObservableCollectionAndProperties<FluxAutoGestionMarqueFilterData>(list.ToList());

            m_ListInitial.ToList().ForEach(x => {

                FluxAutoGestionMarqueFilterData item = x.ShallowCopy();
                // Each copy gets its own delete command, bound to that copy's OnDelete and
                // CanDeleteCommand.
                item.DeleteCommand = new DelegateCommand(item.OnDelete, item.CanDeleteCommand);
                // SubscribeItem detaches before it attaches, and the List.Add below also fires
                // List_CollectionChanged_SubscribeItems. The Contains checks in the handlers still
                // keep a row from being recorded twice.
                SubscribeItem(item);
                List.Add(item);
            }
            );

            // Loading must not count as an edit, so tracking is emptied once all rows are in. This
            // raises no notification and does not refresh the command states.
            m_List_Modified.Clear();
        }

        public GestionMarqueFilterAccessViewModel(int pIdMarqueGestion, int pIdMarque)
        {
            m_BackgroundProcess = new BackgroundProcessViewModel();
            IdMarqueGestion = pIdMarqueGestion;
            // The brand label is fetched synchronously before Init, so the constructor waits on
            // that service call.
            LibelleMarque = GetMarqueLibelle(pIdMarque);
            Init();
        }   

        public ResultList.ObservableCollectionAndProperties<FluxAutoGestionMarqueFilterData> List
        {
            get { return m_List; }
            set
            {
                if (value != m_List)
                {
                    m_List = value;
                    OnPropertyChanged("List");
                }
            }
        }

        /// <summary>
        /// Notifies only when a different collection is assigned. Changes inside the collection are
        /// signalled by the explicit OnPropertyChanged("List_Modified") calls in the handlers.
        /// </summary>
        public Collection<FluxAutoGestionMarqueFilterData> List_Modified
        {
            get { return m_List_Modified; }
            set
            {
                if (value != m_List_Modified)
                {
                    m_List_Modified = value;

                    OnPropertyChanged("List_Modified");
                }
            }
        }

        /// <summary>
        /// Unlike List_Modified, this setter notifies even when the same collection is assigned
        /// again.
        /// </summary>
        public Collection<FluxAutoGestionMarqueFilterData> List_Deleted
        {
            get { return m_List_Deleted; }
            set
            {
                m_List_Deleted = value;
                OnPropertyChanged("List_Deleted");
            }
        }


        /// <summary>
        /// Keeps item handlers in step with List. Added rows get property, delete and check-list
        /// handlers; removed rows lose their property and delete handlers.
        /// </summary>
        private void List_CollectionChanged_SubscribeItems(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (FluxAutoGestionMarqueFilterData x in e.NewItems)
                {
                    x.PropertyChanged += OnItemPropertyChanged;
                    x.DeleteRequested += OnItemDeleteRequested;

                    // Sous listing
                    SubscribeCheckList(x.TypeListET, x);
                    SubscribeCheckList(x.TypeListOU, x);
                    SubscribeCheckList(x.TypeListSAUF, x);
                }
            }
            if (e.OldItems != null)
            {
                foreach (FluxAutoGestionMarqueFilterData x in e.OldItems)
                {
                    x.PropertyChanged -= OnItemPropertyChanged;
                    x.DeleteRequested -= OnItemDeleteRequested;

                    // Sous listing
                    UnsubscribeCheckList(x.TypeListET);
                    UnsubscribeCheckList(x.TypeListOU);
                    UnsubscribeCheckList(x.TypeListSAUF);

                }
            }
        }

        /// <summary>
        /// Marks parent as modified whenever one of its check items changes, including items added
        /// to the list later through the CollectionChanged hook. The handlers are anonymous lambdas
        /// that capture parent.
        /// </summary>
        private void SubscribeCheckList(ObservableCollection<IdLibelleCheck<byte>> list, FluxAutoGestionMarqueFilterData parent)
        {
            // A null type list simply gets no check tracking.
            if (list == null) return;

            foreach (IdLibelleCheck<byte> carr in list)
            {
                // n fois pour chaque colonne d'un checkbox
                carr.PropertyChanged += (s, e) =>
                {
                    if (!m_List_Modified.Contains(parent))
                        m_List_Modified.Add(parent);

                    OnPropertyChanged("List_Modified");
                };
            }
            list.CollectionChanged += (s, e) =>
            {
                // si une IdLibelleCheck est ajoute à la liste ulterieurément, il faut la soucrire
                if (e.NewItems != null)
                {
                    foreach (IdLibelleCheck<byte> x in e.NewItems)
                    {
                        x.PropertyChanged += (sender, args) =>
                        {
                            if (!m_List_Modified.Contains(parent))
                                m_List_Modified.Add(parent);
                            OnPropertyChanged("List_Modified");

                        }; 
                    }
                }
            };
        }

        private void UnsubscribeCheckList(ObservableCollection<IdLibelleCheck<byte>> list)
        {
            if (list == null) return;
            foreach (IdLibelleCheck<byte> carr in list)
            {
                carr.PropertyChanged -= null;
            }
        }


        private void SubscribeItem(FluxAutoGestionMarqueFilterData item)
        {  
            item.PropertyChanged -= OnItemPropertyChanged;
            item.DeleteRequested -= OnItemDeleteRequested;
            item.PropertyChanged += OnItemPropertyChanged;
            item.DeleteRequested += OnItemDeleteRequested;

            SubscribeCheckList(item.TypeListET, item);
            SubscribeCheckList(item.TypeListOU, item);
            SubscribeCheckList(item.TypeListSAUF, item);

        }

        /// <summary>
        /// Any property change on a row records that row as modified. Senders that are not filter
        /// rows fail the cast and are ignored.
        /// </summary>
        private void OnItemPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            FluxAutoGestionMarqueFilterData item = sender as FluxAutoGestionMarqueFilterData;

            if (item != null)
            {
                if (!m_List_Modified.Contains(item))
                    m_List_Modified.Add(item);
                OnPropertyChanged("List_Modified");
            }
        }

        /// <summary>
        /// Takes the row out of List and out of the pending updates. Only rows with
        /// IdMarqueGestionFilter above zero are queued for deletion; a row whose id is 0 is just
        /// dropped and nothing is sent for it. Command states are refreshed afterwards.
        /// </summary>
        private void OnItemDeleteRequested(object sender, EventArgs e)
        {
            FluxAutoGestionMarqueFilterData gestionMarqueFilterData = sender as FluxAutoGestionMarqueFilterData;
            if (gestionMarqueFilterData == null) return;

            if (List.Contains(gestionMarqueFilterData))
            {
                List.Remove(gestionMarqueFilterData);
                OnPropertyChanged("List");
            }
            if (m_List_Modified.Contains(gestionMarqueFilterData))
            {
                m_List_Modified.Remove(gestionMarqueFilterData);
                OnPropertyChanged("List_Modified");
            }
            if (gestionMarqueFilterData.IdMarqueGestionFilter > 0)
            {
                if (!m_List_Deleted.Contains(gestionMarqueFilterData))
                {
                    m_List_Deleted.Add(gestionMarqueFilterData);
                    OnPropertyChanged("List_Deleted");
                }
            }           
            (AnnulerCommand as DelegateCommand)?.RaiseCanExecuteChanged();
            (EnregistrerCommand as DelegateCommand)?.RaiseCanExecuteChanged();
        }
        

        /// <summary>
        /// Add notifications go to CheckValues. Replace notifications decide whether the new row
        /// differs from the one loaded at that position.
        /// </summary>
        private void FluxAutoGestionMarqueFilterList_CollectionOrPropertyChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                CheckValues(e.NewStartingIndex);
            }

            // le revert
            if (e.Action == NotifyCollectionChangedAction.Replace)
            {
                // Example: with 3 rows loaded, a replace at index 3 counts as a new row and is
                // always marked; a replace at index 1 is marked only if the new row !=
                // m_ListInitial[1]. This relies on List positions matching load order.
                FluxAutoGestionMarqueFilterData gestionMarqueFilterData = m_List[e.NewStartingIndex];
                // si l'index est supérieur au nombre d'éléments chargés
                if (e.NewStartingIndex >= m_ListInitial.Count)
                {
                    // pour les nouvelles lignes
                    if (!m_List_Modified.Contains(gestionMarqueFilterData))
                        m_List_Modified.Add(gestionMarqueFilterData);
                }
                else
                {
                    // pour les lignes existantes
                    FluxAutoGestionMarqueFilterData initData = m_ListInitial[e.NewStartingIndex];

                    if (gestionMarqueFilterData != initData && !m_List_Modified.Contains(gestionMarqueFilterData))
                        m_List_Modified.Add(gestionMarqueFilterData);
                }
            }
            // Raised for every collection change, whatever the action.
            OnPropertyChanged("List");
        }


        private string GetMarqueLibelle(int pIdMarque)
        {
            using (var service = ServiceFactory.CreateService<IFluxAutoGestionService>())
            {
                return service.Proxy.GetMarqueLibelleFromId(pIdMarque);
            }
        }  
   
        /// <summary>
        /// On a non-empty error string the pending collections are kept as they were. On success
        /// Init reloads from the server and clears tracking before the confirmation is shown.
        /// </summary>
        private void Enregistrer()
        {
            using (var service = ServiceFactory.CreateService<IFluxAutoGestionService>())
            {
                string error = service.Proxy.UpdateFluxAutoGestionMarqueFilterInfos(m_List_Modified, m_List_Deleted);
                if (!string.IsNullOrEmpty(error))
                {
                    UIVisualizerService.ShowError(SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxReply.OK, error, "Erreur lors de la mise a jour des filtres");
                    return;
                }
                Init();
                UIVisualizerService.ShowInformation(SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxReply.OK, "Mise à jour effectuée !", null);
            }
        }


        /// <summary>
        /// Cancelling is a full reload, so every local edit, addition and deletion is dropped.
        /// </summary>
        private void Annuler()
        {
            Init();
        }

        /// <summary>
        /// The new row is added to List, which subscribes it, and is marked modified straight away
        /// so it is saved even if the user edits nothing.
        /// </summary>
        private void Add()
        {
            FluxAutoGestionMarqueFilterData item = new FluxAutoGestionMarqueFilterData(IdMarqueGestion,
                                                       new ObservableCollection<byte>(), new ObservableCollection<byte>(), new ObservableCollection<byte>());

            List.Add(item);
            m_List_Modified.Add(item); 
        }


        /// <summary>
        /// Reloads like Annuler but has no CanExecute, so it is available even when nothing is
        /// pending. Created on first read, like the other commands.
        /// </summary>
        public ICommand RefreshCommand
        {
            get
            {
                if (m_RefreshCommand == null)
                    m_RefreshCommand = new DelegateCommand(Init);
                return m_RefreshCommand;
            }
        }

        public ICommand AddCommand
        {
            get
            {
                if (m_AddCommand == null)
                    m_AddCommand = new DelegateCommand(Add, CanAddCommand);
                return m_AddCommand;
            }
        }

        private bool CanAddCommand()
        {
            return true;
        }

        public ICommand AnnulerCommand
        {
            get
            {
                if (m_AnnulerCommand == null)
                    m_AnnulerCommand = new DelegateCommand(Annuler, CanAnnulerCommand);
                return m_AnnulerCommand;
            }
        }

        /// <summary>
        /// Deletions alone do not enable cancel: with one row deleted and no edits, Enregistrer is
        /// enabled and Annuler is not.
        /// </summary>
        private bool CanAnnulerCommand()
        {
            return List_Modified.Count > 0;
        }

        public ICommand EnregistrerCommand
        {
            get
            {
                if (m_EnregistrerCommand == null)
                    m_EnregistrerCommand = new DelegateCommand(Enregistrer, CanEnregistrerCommand);
                return m_EnregistrerCommand;
            }
        }

        private bool CanEnregistrerCommand()
        {
            return List_Modified.Count > 0 || List_Deleted.Count > 0;
        }

        /// <summary>
        /// Exposes the runner that Init uses to load rows.
        /// </summary>
        public BackgroundProcessViewModel BackgroundProcess { get { return m_BackgroundProcess; } }

        /// <summary>
        /// Receives the index of each added row; the body is empty, so additions get no further
        /// handling.
        /// </summary>
        private void CheckValues(int index)
        {
        }  
    }
}
