/*
 * Edits brand assignments for FluxAuto rows in a grid and saves only the rows that changed. Init
 * builds a fresh List, hooks its change handlers and loads the rows on a background process.
 * InitializeList keeps the loaded rows in m_ListInitial and m_ListInitial_WithoutFilter and fills
 * List with shallow copies, so each index refers to the same row in List and m_ListInitial.
 * Collection changes on List compare the row against m_ListInitial at that index, keep
 * m_List_Modified up to date and refetch brand labels. Save sends m_List_Modified to the service
 * and reloads, cancel and refresh reload, and closing or refreshing with pending edits asks for
 * confirmation first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels.ServiceInterfaces;

namespace SynoVex.Welnolia.Refonte.ViewModels.FluxAuto
{
    public class GestionMarqueAccessViewModel : AccessPanelViewModel
    {
        //Structure
        private UIControls.ResultList.ObservableCollectionAndProperties<FluxAutoGestionMarqueData> m_List;
        private UIControls.ResultList.ObservableCollectionAndProperties<FluxAutoGestionMarqueData> m_ListInitial; //Dataset issu de la BD
        private UIControls.ResultList.ObservableCollectionAndProperties<FluxAutoGestionMarqueData> m_ListInitial_WithoutFilter;
        public FluxAutoGestionMarqueData FluxAutoGestionMarqueData { get; set; }
        public FluxAutoGestionMarqueDataFilter FluxAutoGestionMarqueDataFilter { get; set; }
        internal enum DoublePopupResult { CanClose };

        public GestionMarqueAccessViewModel()
        {
            Title = "FluxAuto - Gestion Marques";

            // m_BackgroundProcess must exist before Init runs, since Init starts the load through
            // it.
            m_BackgroundProcess = new BackgroundProcessViewModel();

            FluxAutoGestionMarqueData = new FluxAutoGestionMarqueData();
            FluxAutoGestionMarqueDataFilter = new FluxAutoGestionMarqueDataFilter();

            Init();
        }

        public UIControls.ResultList.ObservableCollectionAndProperties<FluxAutoGestionMarqueData> List
        {
            get
            {
                return m_List;
            }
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
        /// Init and InitializeList work on this backing collection directly, so replacing it there
        /// raises no List_Modified notification.
        /// </summary>
        public Collection<FluxAutoGestionMarqueData> m_List_Modified { get; set; }
        public Collection<FluxAutoGestionMarqueData> List_Modified
        {
            get
            {
                return m_List_Modified;
            }
            set
            {
                if (value != m_List_Modified)
                {
                    m_List_Modified = value;
                    OnPropertyChanged("List_Modified");
                }
            }
        }

        private void Init()
        {
            // Each call creates a new List and a new m_List_Modified, so edits from the previous
            // load are dropped. The handlers below are attached to the new List only.
            List = new UIControls.ResultList.ObservableCollectionAndProperties<FluxAutoGestionMarqueData>();
            List.CollectionChanged += FluxAutoGestionMarqueList_CollectionOrPropertyChanged;
            List.CollectionChanged += List_CollectionChanged_SubscribeItems; // Pour affecter les commandes de bouton des items de la liste

            m_ListInitial_WithoutFilter = new UIControls.ResultList.ObservableCollectionAndProperties<FluxAutoGestionMarqueData>();
            m_ListInitial = new UIControls.ResultList.ObservableCollectionAndProperties<FluxAutoGestionMarqueData>();
            m_List_Modified = new Collection<FluxAutoGestionMarqueData>();

            // Load runs first and its result is handed to InitializeList, which fills the List
            // created above.
            m_BackgroundProcess.Run(Load, InitializeList);
        }

        // Evénement onClick du bouton Search
        private void OnRefresh()
        {
            // With no pending edits the reload happens without asking. With pending edits, a No
            // answer leaves the current grid untouched.
            if ((List_Modified != null) && (List_Modified.Count > 0) && (!CanRefreshPopup()))
            {
                return;
            }
            Init();
        }

        private ICollection<FluxAutoGestionMarqueData> Load()
        {
            using (var holder = ServiceFactory.CreateService<IFluxAutoGestionService>())
            {
                // The filter held in FluxAutoGestionMarqueDataFilter is passed to the service with
                // the request.
                return holder.Proxy.GetFluxAutoGestionMarqueInfos(FluxAutoGestionMarqueDataFilter);
            }
        }

        private void InitializeList(ICollection<FluxAutoGestionMarqueData> list)
        {
            m_ListInitial = new UIControls.ResultList.ObservableCollectionAndProperties<FluxAutoGestionMarqueData>(list.ToList());
            m_ListInitial_WithoutFilter = new UIControls.ResultList.ObservableCollectionAndProperties<FluxAutoGestionMarqueData>(list.ToList());

            // List receives shallow copies rather than the loaded objects, so m_ListInitial keeps
            // separate objects to compare against. Each Add raises CollectionChanged, which runs
            // CheckValues for that index and subscribes the copy's
            // EditGestionFilterCommandRequested.
            m_ListInitial.ToList().ForEach(x =>
            {
                var y = x.ShallowCopy();
                y.EditGestionFilterCommand = new SynoVex.Utility.ViewModels.Commands.DelegateCommand(y.OnEditGestionFilter, y.CanEditGestionFilter);
                m_List.Add(y);
            });


            // This is cleared after the adds, so anything recorded while List was being filled
            // does not count as an edit.
            m_List_Modified.Clear();
        }

        // Event sur fermeture via le bouton quitter, associé à la méthode CloseCommand du model parent
        public override bool CanClose(bool askConfirm)
        {
            // Without askConfirm the base decides. Otherwise closing goes through without a prompt
            // when no row is modified, and with modified rows only a Yes in CanClosePopup allows
            // it.
            if (!askConfirm)
            {
                return base.CanClose(askConfirm);
            }
            if (!CanEnregistrerCommand())
            {
                return true;
            }
            if (CanClosePopup())
            {
                return true;
            }
            return false;
        }
        internal static bool CanClosePopup()
        {
            var msg = "Vous quittez la Gestion des Marques du FluxAuto sans enregistrer, votre saisie sera perdue : confirmez-vous votre choix ?";
            // Only a Yes answer discards the edits.
            MessageBoxReply result = UIVisualizerService.Show(MessageBoxKind.Question, MessageBoxReply.YesNo, msg, "La Gestion des Marques du FluxAuto n'est pas pas encore enregistrée");

            if (result == MessageBoxReply.Yes)
            {
                return true;
            }
            return false;
        }
        // Refresh confirmation
        internal static bool CanRefreshPopup()
        {
            var msg = "Vous rafraichisser la liste des Marques sans l'enregistrer, votre saisie sera perdue : confirmez-vous votre choix ?";
            MessageBoxReply result = UIVisualizerService.Show(MessageBoxKind.Question, MessageBoxReply.YesNo, msg, "La Gestion des Marques du FluxAuto n'est pas pas encore enregistrée");

            if (result == MessageBoxReply.Yes)
            {
                return true;
            }
            return false;
        }

        // Suite Evenement de modification des données sur la Grid, On set les valeurs dans la collection de Modification si necessaire
        private void FluxAutoGestionMarqueList_CollectionOrPropertyChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Replace are handled; removals, moves and resets change nothing in
            // m_List_Modified.
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    CheckValues(e.NewStartingIndex);
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                    // Indexes in List and m_ListInitial are assumed to match, and the row is
                    // compared with != against the item loaded at the same position. A differing
                    // row is added to m_List_Modified at most once, and a matching row is removed
                    // from it.
                    if (m_List[e.NewStartingIndex] != m_ListInitial[e.NewStartingIndex])
                    {
                        if (!m_List_Modified.Contains(m_List[e.NewStartingIndex]))
                        {
                            m_List_Modified.Add(m_List[e.NewStartingIndex]);
                        }
                    }
                    else
                    {
                        if (m_List_Modified.Contains(m_List[e.NewStartingIndex]))
                        {
                            m_List_Modified.Remove(m_List[e.NewStartingIndex]);

                            //Modification pour récupérer le libelle de la nouvelle Marque suite a la modification.
                            if (m_List[e.NewStartingIndex].MarqueId.HasValue)
                            {
                                m_List[e.NewStartingIndex].MarqueBdd = GetMarqueLibelle(m_List[e.NewStartingIndex].MarqueId.Value);
                            }
                        }
                    }
                    // CheckValues runs for every replace, whether or not the row ended up in
                    // m_List_Modified.
                    CheckValues(e.NewStartingIndex);
                    break;
            }
        }

        // Pour Affecter les commands de bouton des items de la liste
        private void List_CollectionChanged_SubscribeItems(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Rows added to List get their edit-filter request routed to
            // OnEditGestionFilterRequested, and rows taken out are unhooked, so each row is
            // subscribed once per insertion.
            if (e.NewItems != null)
            {
                foreach (var newItem in e.NewItems)
                {
                    ((FluxAutoGestionMarqueData)newItem).EditGestionFilterCommandRequested += OnEditGestionFilterRequested;
                }
            }

            if (e.OldItems != null)
            {
                foreach (var oldItem in e.OldItems)
                {
                    ((FluxAutoGestionMarqueData)oldItem).EditGestionFilterCommandRequested -= OnEditGestionFilterRequested;
                }
            }
        }

        // Pour Affecter les commands de bouton des items de la liste
        private void OnEditGestionFilterRequested(object sender, EventArgs e)
        {
            FluxAutoGestionMarqueData item = sender as FluxAutoGestionMarqueData;
            // Rows without a MarqueId open no dialog. Otherwise the popup is built from the row's
            // Id and its MarqueId and shown in a PlainDialogWindow.
            if (item.MarqueId.HasValue)
            {
                GestionMarqueFilterAccessViewModel popupModel = new GestionMarqueFilterAccessViewModel(item.Id, item.MarqueId.Value);
                UIVisualizerService.ShowDialog(
                        "MarqueFilter"
                        , "Edition des filtres pour le traitement de la marque"
                        , "PlainDialogWindow"
                        , popupModel
                    );
            }
        }

        private void CheckValues(int ListIndex)
        {
            // ElementAt throws for an index past the end of either list, so List and m_ListInitial
            // must each hold at least ListIndex + 1 items; null rows skip the label refresh.
            // Example: if row 3 moves from MarqueId 5 to 8 in List while m_ListInitial still has
            // 5, MarqueBdd is refetched for 8. A change to null leaves MarqueBdd as it was.
            if (m_List != null && m_List.ElementAt(ListIndex) != null)
            {
                if (m_ListInitial != null && m_ListInitial.ElementAt(ListIndex) != null)
                {
                    if (m_List[ListIndex].MarqueId != m_ListInitial[ListIndex].MarqueId)
                    {
                        //Modification pour récupérer le libelle de la nouvelle Marque suite a la modification.
                        if (m_List[ListIndex].MarqueId.HasValue)
                        {
                            m_List[ListIndex].MarqueBdd = GetMarqueLibelle(m_List[ListIndex].MarqueId.Value);
                        }
                    }
                }
            }

            // The List change notification is raised on every call, even when no label changed.
            OnPropertyChanged("List");
        }

        // Pour recuperer le libelle d'origine d'apres l'id de la marque
        private string GetMarqueLibelle(int pIdMarque)
        {
            // Each lookup opens its own service proxy, so there is one call per changed row.
            using (var holder = ServiceFactory.CreateService<IFluxAutoGestionService>())
            {
                return holder.Proxy.GetMarqueLibelleFromId(pIdMarque);
            }

        }

        // Evénement onClick du bouton Enregistrer
        private void Enregistrer()
        {
            using (var holder = ServiceFactory.CreateService<IFluxAutoGestionService>())
            {
                // Only rows in m_List_Modified are sent. Init then reloads from the service and
                // starts a new, empty modification collection.
                holder.Proxy.UpdateFluxAutoGestionMarqueInfos(m_List_Modified);

                Init();

                UIVisualizerService.ShowInformation(MessageBoxReply.OK, "Mise à jour effectuée !", null);
            }
        }

        // Evénement onClick du bouton Annuler
        private void Annuler()
        {
            // Reloading through Init discards every pending edit without a prompt.
            Init();
        }

        //** Commands (Bas de fenêtre)
        private System.Windows.Input.ICommand m_EnregistrerCommand;
        private System.Windows.Input.ICommand m_AnnulerCommand;
        private System.Windows.Input.ICommand m_RefreshCommand;

        public System.Windows.Input.ICommand RefreshCommand
        {
            get
            {
                // Commands are created on first read and reused afterwards.
                if (m_RefreshCommand == null)
                {
                    m_RefreshCommand = new SynoVex.Utility.ViewModels.Commands.DelegateCommand(OnRefresh);
                }
                return m_RefreshCommand;
            }
        }

        public System.Windows.Input.ICommand AnnulerCommand
        {
            get
            {
                if (m_AnnulerCommand == null)
                {
                    m_AnnulerCommand = new SynoVex.Utility.ViewModels.Commands.DelegateCommand(Annuler, CanAnnulerCommand);
                }
                return m_AnnulerCommand;
            }
        }
        /// <summary>
        /// Cancel and save are enabled only while at least one row is recorded as modified.
        /// CanClose also uses CanEnregistrerCommand as its pending-edits test.
        /// </summary>
        private bool CanAnnulerCommand()
        {
            if (List_Modified.Count() > 0)
                return true;
            return false;
        }

        public System.Windows.Input.ICommand EnregistrerCommand
        {
            get
            {
                if (m_EnregistrerCommand == null)
                {
                    m_EnregistrerCommand = new SynoVex.Utility.ViewModels.Commands.DelegateCommand(Enregistrer, CanEnregistrerCommand);
                }
                return m_EnregistrerCommand;
            }
        }
        private bool CanEnregistrerCommand()
        {
            if (List_Modified.Count() > 0)
                return true;
            return false;
        }

        //** Infos pour le BackgroundWorker
        private readonly BackgroundProcessViewModel m_BackgroundProcess;
        public BackgroundProcessViewModel BackgroundProcess { get { return m_BackgroundProcess; } }
    }
}
