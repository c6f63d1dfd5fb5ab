/*
 * Edits one BlocTitreRevue of a record. Reload fetches it through the enregistrement domain
 * service and builds child view models over its title details, author contributions and series
 * links, and it also refreshes three dialogue panels from the block's dialogue list. Changes reach
 * IsChanged through CalculateIsChanged, which combines the details model's IsChanged with two
 * flags. The contributions list and the series link list set those flags. Save copies the
 * contributions back into the block and sends it. The series links need no copying, because their
 * list view model writes every collection change straight into the block's list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Text;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.Models;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;
using SynoVex.Welnolia.Refonte.ViewModels.Isu;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Welnolia.Refonte.ViewModels.Serie;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class BlocTitreRevueViewModel : FichePartWithSaveCommandToolTipBase, INotifyFicheChanged
    {
        /// <summary>
        /// Keys for GetBlocTitreRevue; fixed for the life of the view model.
        /// </summary>
        private readonly int m_IdEnregistrement;
        private readonly long m_IdBlocTitre;
        /// <summary>
        /// Recreated on every Reload and handed to the contributions list, so each load starts with
        /// a new mapper.
        /// </summary>
        private IModelMapper m_ModelMapper;

        private BlocTitreRevue m_BlocTitreRevue;
        private FicheModifiedInfo m_FicheModifiedInfo;
        private SynoVex.Welnolia.Refonte.ViewModels.Enregistrement.BlocTitreRevueParts.TitreRevueDetailsViewModel m_TitreRevueDetailsViewModel;
        private ContributionAuteurListViewModel m_ContributionAuteurListViewModel;
        private LiaisonSerieRevueListViewModel m_LiaisonSerieRevueListViewModel;
        private bool m_IsEnabled;
        /// <summary>
        /// Set to true by the contributions list's SignalChange and by any PropertyChanged of the
        /// series link list. Nothing in this class sets them back to false, so once set,
        /// CalculateIsChanged reports a change whatever the details model says.
        /// </summary>
        private bool m_ContributionsAuteursListVM_IsChanged;
        private bool m_LiaisonSerieRevue_IsChanged;

        public FicheModifiedInfo FicheModifiedInfo
        {
            get { return m_FicheModifiedInfo; }
            private set
            {
                m_FicheModifiedInfo = value;
                OnPropertyChanged("FicheModifiedInfo");
            }
        }
        public OpenFichesDialogueViewModel OpenFichesDialogueSerie { get; private set; }
        public OpenFichesDialogueViewModel OpenFichesDialogueTitre { get; private set; }
        public OpenFichesDialogueViewModel OpenFichesDialogueAuteur { get; private set; }

        public System.Windows.Input.ICommand SaveCommand { get; private set; }
        public System.Windows.Input.ICommand ReloadCommand { get; private set; }

        public bool IsEnabled
        {
            get { return m_IsEnabled; }
            set
            {
                if (value != m_IsEnabled)
                {
                    m_IsEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }

        /// <summary>
        /// Valid when Error returns null or an empty string, that is, when no child reported a
        /// message.
        /// </summary>
        public bool IsValid
        {
            get { return String.IsNullOrEmpty(Error); }
        }

        public SynoVex.Welnolia.Refonte.ViewModels.Enregistrement.BlocTitreRevueParts.TitreRevueDetailsViewModel TitreRevueDetails
        {
            get { return m_TitreRevueDetailsViewModel; }
            private set
            {
                m_TitreRevueDetailsViewModel = value;
                if (m_TitreRevueDetailsViewModel != null)
                {
                    // Listens on the details' Model rather than on the view model, and reacts only
                    // to that model's IsChanged notification.
                    m_TitreRevueDetailsViewModel.Model.PropertyChanged += TitreRevueDetailsModel_PropertyChanged;
                }
                OnPropertyChanged("TitreRevueDetails");
            }
        }

        void TitreRevueDetailsModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsChanged")
            {
                CalculateIsChanged();
            }
        }

        public ContributionAuteurListViewModel ContributionsAuteursListVM
        {
            get { return m_ContributionAuteurListViewModel; }
            private set
            {
                m_ContributionAuteurListViewModel = value;
                if (m_ContributionAuteurListViewModel != null)
                {
                    // The contributions list reports edits through SignalChange rather than
                    // through PropertyChanged.
                    m_ContributionAuteurListViewModel.SignalChange += ContributionsAuteursListVM_SignalChange;
                }
                OnPropertyChanged("ContributionsAuteursListVM");
            }
        }

        void ContributionsAuteursListVM_SignalChange()
        {
            m_ContributionsAuteursListVM_IsChanged = true;
            CalculateIsChanged();
        }

        public LiaisonSerieRevueListViewModel LiaisonSerieRevueList
        {
            get { return m_LiaisonSerieRevueListViewModel; }
            private set
            {
                m_LiaisonSerieRevueListViewModel = value;
                if (m_LiaisonSerieRevueListViewModel != null)
                {
                    // Any property notification from the list view model counts as a change,
                    // whatever the property name.
                    m_LiaisonSerieRevueListViewModel.PropertyChanged +=
                        ((sender, e) =>
                        {
                            m_LiaisonSerieRevue_IsChanged = true;
                            CalculateIsChanged();
                        });
                }
                OnPropertyChanged("LiaisonSerieRevueList");
            }
        }

        /// <summary>
        /// Example: the details model is unchanged and there is no contribution signal, but a
        /// series link was edited; false || false || true gives IsChanged = true. Requires
        /// TitreRevueDetails to be non-null.
        /// </summary>
        public void CalculateIsChanged()
        {
            IsChanged = TitreRevueDetails.Model.IsChanged || m_ContributionsAuteursListVM_IsChanged || m_LiaisonSerieRevue_IsChanged;
        }

        /// <summary>
        /// Empty default handler lets it be raised without a null check.
        /// </summary>
        public event FicheChangedEventHandler FicheChanged = (x, y) => { };

        public BlocTitreRevueViewModel(int idEnregistrement, long idBlocTitre)
        {
            m_IdEnregistrement = idEnregistrement;
            m_IdBlocTitre = idBlocTitre;
            // The three dialogue panels share the record id and differ only in the control action
            // passed to each.
            OpenFichesDialogueSerie = new OpenFichesDialogueViewModel(idEnregistrement, Constants.Systeme.TypeControleAction.FdCRevueProblemeSerie, 0);
            OpenFichesDialogueTitre = new OpenFichesDialogueViewModel(idEnregistrement, Constants.Systeme.TypeControleAction.FdCRevueProblemeTitre, 0);
            OpenFichesDialogueAuteur = new OpenFichesDialogueViewModel(idEnregistrement, Constants.Systeme.TypeControleAction.FdCRevueProblemeAuteur, 0);

            // CanExecute also needs IsValid, so Save stays disabled while any child reports an
            // error.
            SaveCommand = new DelegateCommand(Save, () => IsChanged && IsValid);
            ReloadCommand = new DelegateCommand(Reload);
            Reload();
        }

        #region Actions
        private void Save()
        {
            try
            {
                // Prepares the block, then refreshes its parts from the child view models before
                // the single update call.
                m_BlocTitreRevue.PrepareForUpdate();

                m_TitreRevueDetailsViewModel.Model.GetData();

                // Rebuilt from scratch, so additions, removals and order in the editor all reach
                // the block.
                m_BlocTitreRevue.ContributionsAuteurs.Clear();
                foreach (ContributionAuteurListViewModel.ItemViewModel contribution in m_ContributionAuteurListViewModel.List)
                {
                    m_BlocTitreRevue.ContributionsAuteurs.Add(contribution.Content.GetData());
                }

                // Series links are not copied here, because List_CollectionChanged already keeps
                // the block's LiaisonSerieRevueList in step with the editor.
                using (var service = ServiceFactory.CreateService<IEnregistrementDomainService>())
                {
                    service.Proxy.UpdateBlocTitreRevue(m_BlocTitreRevue);
                }

                // IsChanged is cleared after a successful save; the part flags only by a Reload.
                FicheChanged(this, null);

                // A new FicheModifiedInfo marks the last save; Reload resets it to null.
                FicheModifiedInfo = new FicheModifiedInfo();
                IsChanged = false;
            }
            catch (InvalidStateException exception)
            {
                // Stale record: warn, report FicheStateChanged to listeners and clear IsChanged;
                // the loaded block is kept.
                UIVisualizerService.ShowWarning(MessageBoxReply.OK,
                     "Cette fiche n'est plus à jour et doit être rechargée",
                     exception.Message);
                FicheChanged(this, new ExtraInfo { Change = ExtraInfo.ChangeType.FicheStateChanged });

                IsChanged = false;
            }
            catch (OptimisticLockViolationException e)
            {
                // IsChanged stays set, so the edits remain and Save can be retried.
                UIVisualizerService.ShowExceptionError(e, true);
            }
            catch (Exception e)
            {
                ExceptionDialogViewModel.ShowDialog(e);
            }
        }

        public void Reload()
        {
            // The mapper is replaced before the fetch, so even a failed load discards the previous
            // one.
            m_ModelMapper = new StrongReferenceModelMapper();

            try
            {
                using (var service = ServiceFactory.CreateService<IEnregistrementDomainService>())
                {
                    m_BlocTitreRevue = service.Proxy.GetBlocTitreRevue(m_IdEnregistrement, m_IdBlocTitre);
                }
                // Each child setter hooks the new child into the dirty tracking above.
                TitreRevueDetails = new BlocTitreRevueParts.TitreRevueDetailsViewModel(m_BlocTitreRevue.TitreRevueDetails);
                ContributionsAuteursListVM = new ContributionAuteurListViewModel(
                    m_BlocTitreRevue.ContributionsAuteurs, null, null, m_ModelMapper);
                // The block's own list is passed by reference, which lets the list view model
                // write edits back into it.
                LiaisonSerieRevueList = new LiaisonSerieRevueListViewModel(
                    m_BlocTitreRevue.LiaisonSerieRevueList);
                // All three panels are refreshed from the same _FichesDialogueList of the newly
                // loaded block.
                OpenFichesDialogueSerie.Reload(m_BlocTitreRevue._FichesDialogueList);
                OpenFichesDialogueTitre.Reload(m_BlocTitreRevue._FichesDialogueList);
                OpenFichesDialogueAuteur.Reload(m_BlocTitreRevue._FichesDialogueList);
                IsEnabled = true;
                FicheModifiedInfo = null;
                // Cleared last, after the child setters and the other notifications of this
                // reload.
                IsChanged = false;
            }
            catch (InvalidStateException exception)
            {
                 UIVisualizerService.ShowWarning(MessageBoxReply.OK,
                     "Cette fiche n'est plus à jour et doit être rechargée",
                     exception.Message);
                FicheChanged(this, new ExtraInfo { Change = ExtraInfo.ChangeType.FicheStateChanged });

                IsChanged = false;
            }
            catch (Exception ex)
            {
                // Any other failure leaves nothing loaded. Every child is dropped and the editor
                // is disabled, so CalculateIsChanged must not run until a later Reload succeeds.
                ExceptionDialogViewModel.ShowDialog(ex);
                m_BlocTitreRevue = null;
                TitreRevueDetails = null;
                ContributionsAuteursListVM = null;
                LiaisonSerieRevueList = null;
                IsEnabled = false;
                IsChanged = false;
            }
        }
        #endregion

        /// <summary>
        /// Ranked list editor over the block's series links, whose items are mirrored back into the
        /// list it was given.
        /// </summary>
        public class LiaisonSerieRevueListViewModel : RankedListViewModel<LiaisonSerieRevueListViewModel.ItemViewModel>
        {
            public class ItemViewModel : RankedListItemViewModel<LiaisonSerieRevueListViewModel, LiaisonSerieRevueViewModel>
            {
                public ItemViewModel(LiaisonSerieRevueListViewModel parentViewModel, LiaisonSerieRevueViewModel item)
                    : base(parentViewModel, item)
                {
                    // Any change in an item's content is reported to the parent through
                    // SignalChanged.
                    Content.PropertyChanged += Item_PropertyChanged;
                }

                void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
                {
                    ParentViewModel.SignalChanged();
                }
            }

            /// <summary>
            /// The block's own list, shared with BlocTitreRevue; List_CollectionChanged rewrites it
            /// after each change of List.
            /// </summary>
            private IList<BlocTitreRevue.LiaisonSerieRevue> m_LiaisonSerieRevueList;

            public LiaisonSerieRevueListViewModel(IList<BlocTitreRevue.LiaisonSerieRevue> serieRevuePropertiesList)
            {
                m_LiaisonSerieRevueList = serieRevuePropertiesList;
                AutoWidthViewModel = new AutoWidthViewModel();
                // The auto-width helper is re-run after every property notification of this list.
                PropertyChanged += LiaisonSerieRevueListViewModel_PropertyChanged;
                Reset();
                // Subscribed only after Reset. Otherwise each Add during Reset would clear and
                // refill m_LiaisonSerieRevueList while Reset is still enumerating it.
                List.CollectionChanged += List_CollectionChanged;
            }

            void LiaisonSerieRevueListViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                AutoWidthViewModel.TriggerAutoWidth();
            }

            /// <summary>
            /// Add is offered only while the list is empty, so this editor never adds a second
            /// series link.
            /// </summary>
            public override bool CanAdd
            {
                get { return IsEmpty; }
            }

            protected override void Add()
            {
                // A new blank link is edited in a dialog first and is added only when the dialog
                // returns true; false or null discards it.
                LiaisonSerieRevueViewModel newSerieRevueProperties = new LiaisonSerieRevueViewModel(new BlocTitreRevue.LiaisonSerieRevue());
                if (EditDialogViewModel.ExecuteDialog("LiaisonSerieRevue", newSerieRevueProperties,
                    "Ajouter une série revue", null, null, true).GetValueOrDefault())
                {
                    Add(new ItemViewModel(this, newSerieRevueProperties));
                }
            }

            protected override bool CanEdit(ItemViewModel item)
            {
                return true;
            }

            protected override void Edit(ItemViewModel item)
            {
                // Edits the item's content in place; the change is signalled only when the dialog
                // is confirmed.
                if (EditDialogViewModel.ExecuteDialog("LiaisonSerieRevue", item.Content,
                    "Modification d'une série revue", null, null, true).GetValueOrDefault())
                {
                    SignalChanged();
                }
            }

            protected override bool CanDelete(ItemViewModel item)
            {
                return true;
            }

            public AutoWidthViewModel AutoWidthViewModel { get; private set; }

            /// <summary>
            /// Rebuilds List from m_LiaisonSerieRevueList, with one item per link in the same
            /// order.
            /// </summary>
            private void Reset()
            {
                List.Clear();
                foreach (BlocTitreRevue.LiaisonSerieRevue liaisonSerieRevueList in m_LiaisonSerieRevueList)
                {
                    List.Add(new ItemViewModel(this, new LiaisonSerieRevueViewModel(liaisonSerieRevueList)));
                }
            }

            /// <summary>
            /// Rewrites the shared list from List on every collection change, in List's order, so
            /// additions, deletions and reordering reach the block. Editing an item's content
            /// changes the same object and needs no rewrite.
            /// </summary>
            void List_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                m_LiaisonSerieRevueList.Clear();
                foreach (ItemViewModel serieRevuePropItem in List)
                {
                    m_LiaisonSerieRevueList.Add(serieRevuePropItem.Content.m_LiaisonSerieRevue);
                }
            }
        }

        /// <summary>
        /// Wraps one series link for the edit dialog. The link is either chosen through a search
        /// panel or proposed as new title details, and EndEdit writes back whichever panel is
        /// selected.
        /// </summary>
        public class LiaisonSerieRevueViewModel : ViewModelBase, IEditableObject
        {
            /// <summary>
            /// Values captured by BeginEdit and restored by CancelEdit.
            /// </summary>
            private int? m_IdSerieRevueBackup;
            private string m_TitreBackup;
            private string m_NumerotationBackup;

            /// <summary>
            /// The wrapped link object; internal so the list view model can copy it back into the
            /// block's list.
            /// </summary>
            internal readonly BlocTitreRevue.LiaisonSerieRevue m_LiaisonSerieRevue;

            private SelectSerieViewModel m_SelectSerieViewModel;
            private PropositionSerieViewModel m_PropositionSerieRevueViewModel;
            private readonly ObservableCollection<ViewModelBase> m_AccessPanels;
            private ViewModelBase m_SelectedAccessPanel;

            /// <summary>
            /// Read-only here; EndEdit sets the underlying _Titre and raises this name.
            /// </summary>
            public string Titre
            {
                get { return m_LiaisonSerieRevue._Titre; }
            }

            public string Numerotation
            {
                get { return m_LiaisonSerieRevue.Numerotation; }
                set
                {
                    if (value != m_LiaisonSerieRevue.Numerotation)
                    {
                        m_LiaisonSerieRevue.Numerotation = value;
                        OnPropertyChanged("Numerotation");
                    }
                }
            }

            /// <summary>
            /// Filled by BeginEdit with the search panel and then the proposition panel.
            /// </summary>
            public ObservableCollection<ViewModelBase> AccessPanels
            {
                get { return m_AccessPanels; }
            }

            public ViewModelBase SelectedAccessPanel
            {
                get { return m_SelectedAccessPanel; }
                set
                {
                    if (value != m_SelectedAccessPanel)
                    {
                        m_SelectedAccessPanel = value;
                        OnPropertyChanged("SelectedAccessPanel");
                    }
                }
            }

            public LiaisonSerieRevueViewModel(BlocTitreRevue.LiaisonSerieRevue serieRevueProperties)
            {
                m_LiaisonSerieRevue = serieRevueProperties;
                m_AccessPanels = new ObservableCollection<ViewModelBase>();
            }

            #region IEditableObject Members
            /// <summary>
            /// Must run before EndEdit or CancelEdit, which use the panels and backups created
            /// here.
            /// </summary>
            public void BeginEdit()
            {
                // Gives the proposition panel an object to edit when the link has none yet.
                if (m_LiaisonSerieRevue.PropositionSerieRevue == null)
                {
                    m_LiaisonSerieRevue.PropositionSerieRevue =
                        new TitreDetails();
                }
                m_IdSerieRevueBackup = m_LiaisonSerieRevue.IdSerieRevue;
                m_TitreBackup = m_LiaisonSerieRevue._Titre;
                m_NumerotationBackup = m_LiaisonSerieRevue.Numerotation;

                m_SelectSerieViewModel = new SelectSerieViewModel();
                m_PropositionSerieRevueViewModel = new PropositionSerieViewModel(
                    m_LiaisonSerieRevue.PropositionSerieRevue);

                m_AccessPanels.Clear();
                m_AccessPanels.Add(m_SelectSerieViewModel);
                m_AccessPanels.Add(m_PropositionSerieRevueViewModel);
                // Defaults to the search panel. It is assigned through the field, so no
                // SelectedAccessPanel notification is raised.
                m_SelectedAccessPanel = m_SelectSerieViewModel;
                m_PropositionSerieRevueViewModel.BeginEdit();
            }

            public void CancelEdit()
            {
                m_PropositionSerieRevueViewModel.CancelEdit();
                m_LiaisonSerieRevue.IdSerieRevue = m_IdSerieRevueBackup;
                m_LiaisonSerieRevue._Titre = m_TitreBackup;
                // When the link had a series before editing, any proposition is dropped, including
                // a blank one BeginEdit may have created. When it had none, the proposition object
                // stays on the link.
                if (m_IdSerieRevueBackup != null)
                {
                    m_LiaisonSerieRevue.PropositionSerieRevue = null;
                }
                m_LiaisonSerieRevue.Numerotation = m_NumerotationBackup;
            }

            /// <summary>
            /// Example with the search panel selected: if the chosen reference has an Id,
            /// IdSerieRevue takes it, _Titre takes its Libelle and the proposition is dropped. If
            /// the Id is null, IdSerieRevue becomes null and the title and proposition stay. With
            /// the proposition panel selected, the link loses its series Id and takes the
            /// proposition's TitreNorme as its title.
            /// </summary>
            public void EndEdit()
            {
                // The proposition edit is committed first, so TitreNorme below reads its final
                // values.
                m_PropositionSerieRevueViewModel.EndEdit();
                if (m_SelectedAccessPanel == m_SelectSerieViewModel)
                {
                    SerieListData selectedData =
                        m_SelectSerieViewModel.SerieListData;
                    m_LiaisonSerieRevue.IdSerieRevue = selectedData.EntiteReference.Id;
                    if (m_LiaisonSerieRevue.IdSerieRevue != null)
                    {
                        m_LiaisonSerieRevue.PropositionSerieRevue = null;
                        m_LiaisonSerieRevue._Titre = selectedData.Libelle;
                    }
                }
                else
                {
                    m_LiaisonSerieRevue.IdSerieRevue = null;
                    m_LiaisonSerieRevue._Titre =
                        m_LiaisonSerieRevue.PropositionSerieRevue.TitreNorme();
                }
                // Titre has no setter, so its binding is refreshed explicitly. Numerotation is not
                // handled here because its setter writes through at once.
                OnPropertyChanged("Titre");
            }
            #endregion
        }

        /// <summary>
        /// Search panel listed in AccessPanels; DisplayName is its label.
        /// </summary>
        public class SelectSerieViewModel : SerieLinkSearchViewModel
        {
            public string DisplayName
            {
                get
                {
                    return "_Rechercher une série revue";
                }
            }
        }

        /// <summary>
        /// Proposition panel listed in AccessPanels, editing the link's PropositionSerieRevue.
        /// </summary>
        public class PropositionSerieViewModel : TitreDetailsViewModel
        {
            public string DisplayName
            {
                get
                {
                    return "_Proposer une série revue";
                }
            }

            public PropositionSerieViewModel(TitreDetails titreDetails)
                : base(titreDetails)
            {
                // Empty body
            }
        }

        /// <summary>
        /// Combines the messages of the contributions list and of the details model through
        /// AppendLineIf, skipping any child that is not loaded. With nothing loaded the result is
        /// empty and IsValid is true.
        /// </summary>
        public override string Error
        {
            get
            {
                StringBuilder errorsMessage = new StringBuilder();
                if (ContributionsAuteursListVM != null)
                {
                    errorsMessage.AppendLineIf(ContributionsAuteursListVM.Error);
                }

                if (TitreRevueDetails != null)
                {
                    errorsMessage.AppendLineIf(TitreRevueDetails.Model.Error);
                }

                return (errorsMessage.ToString());
            }
        }

        /// <summary>
        /// Returns null for every column, so this view model reports no per-property validation
        /// message.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                return null;
            }
        }
    }
}
