/*
 * Keeps an ordered, editable list of author contributions for a title and mirrors it into the
 * caller's ContributionAuteur list. The constructor maps the input data to
 * ContributionAuteurModel2 objects through the model mapper and fills the list. After that, every
 * change to the collection rewrites the caller's list from the item contents. Each user operation
 * (add, edit, clone, delete, move) first asks the host through WarnEdit and then raises
 * SignalChange. Privilege flags are reapplied to their defaults after such changes when they were
 * at defaults before. Validation runs through IDataErrorInfo.Error, which reports unknown author
 * categories and duplicate contributions.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.Models;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.Comparers;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class ContributionAuteurListViewModel : RankedListViewModel<ContributionAuteurListViewModel.ItemViewModel>, IDataErrorInfo
    {
        /// <summary>
        /// Every known contribution of the title, mapped to models. It is only read by
        /// GetAuteursExistants, to offer existing authors in the create and edit dialogs.
        /// </summary>
        private List<ContributionAuteurModel2> m_AllContributionsAuteurs;
        private IList<LiaisonTitreFormeModel2> m_LiaisonTitreFormeModelList;
        /// <summary>
        /// Whether all items' privilege flags matched their defaults at the last snapshot. While
        /// true, adds, deletes, clones and contribution-code changes reapply the defaults so they
        /// follow the new list.
        /// </summary>
        private bool m_PrivilegeWasAtDefault;

        private ICommand m_EditOKCommand;
        private ICommand m_CloneCommand;

        /// <summary>
        /// Set while defaults are reapplied after an item change. The Privilege notifications this
        /// causes then neither raise SignalChange nor overwrite m_PrivilegeWasAtDefault.
        /// </summary>
        private bool m_SuppressPrivilegeSignalChange;

        /// <summary>
        /// The caller's own list instance. List_CollectionChanged clears and refills it, so the
        /// caller sees every reorder and edit without copying back.
        /// </summary>
        private IList<ContributionAuteur> m_ContributionAuteurList;
        private IModelMapper m_ModelMapper;

        private string m_Message;

        public AutoWidthViewModel AutoWidthViewModel { get; private set; }

        public ContributionAuteurListViewModel(IList<ContributionAuteur> contributionAuteurList, 
            IList<ContributionAuteur> allContributionsAuteurs, IList<LiaisonTitreFormeModel2> liaisonTitreFormeModelList, IModelMapper modelMapper)
        {
            AutoWidthViewModel = new AutoWidthViewModel();
            PropertyChanged += ContributionAuteurListViewModel_PropertyChanged;

            m_ContributionAuteurList = contributionAuteurList;
            m_ModelMapper = modelMapper;

            // A null source becomes an empty list, so the Union in GetAuteursExistants needs no
            // null check.
            if (allContributionsAuteurs == null)
            {
                m_AllContributionsAuteurs = new List<ContributionAuteurModel2>();
            }
            else
            {
                // The factory lambda reads m_ModelMapper, so the assignment above must come first.
                var caModelList = allContributionsAuteurs.Select(ca => m_ModelMapper.Get(ca, data => new ContributionAuteurModel2(data, m_ModelMapper)));
                m_AllContributionsAuteurs = caModelList.ToList();

            }
            m_LiaisonTitreFormeModelList = liaisonTitreFormeModelList;
            // Reset runs before CollectionChanged is subscribed. If the handler were attached, the
            // List.Clear inside Reset would empty m_ContributionAuteurList before Reset reads it.
            Reset();

            List.CollectionChanged += List_CollectionChanged;

            // Baseline snapshot, taken once the list holds the initial items.
            m_PrivilegeWasAtDefault = ArePrivilegeFlagsAtDefault();

            TriggerAutoWidth();
        }

        private void TriggerAutoWidth()
        {
            // Background priority queues the width pass behind higher-priority dispatcher work,
            // such as pending binding and layout updates.
            UIVisualizerService.ApplicationDispatcherBeginInvoke(() => AutoWidthViewModel.TriggerAutoWidth(), DispatcherPriority.Background);
        }

        /// <summary>
        /// Every property change on this view model re-runs the width pass, including Message
        /// changes made while Error is evaluated.
        /// </summary>
        private void ContributionAuteurListViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            TriggerAutoWidth();
        }

        private void ItemContentViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // WarnEdit(false) is a notification here and its result is ignored. When flags were at
            // default, a new contribution code reapplies the defaults for the new list, with
            // suppression so the resulting Privilege events are not treated as a user change.
            if (e.PropertyName == "IdCodeContribution" || e.PropertyName == "LanguesDisplayString")
            {
                if (WarnEdit != null)
                    WarnEdit(false);

                if (SignalChange != null)
                    SignalChange();

                if (e.PropertyName == "IdCodeContribution" && m_PrivilegeWasAtDefault)
                {
                    m_SuppressPrivilegeSignalChange = true;
                    SetPrivilegeFlagsAtDefault();
                    m_SuppressPrivilegeSignalChange = false;
                }
            }
            else if (e.PropertyName == "Privilege" && !m_SuppressPrivilegeSignalChange)
            {
                if (SignalChange != null)
                    SignalChange();
                m_PrivilegeWasAtDefault = ArePrivilegeFlagsAtDefault();
            }
        }

        /// <summary>
        /// When an item is in edition mode, the new model replaces it at the same position.
        /// Example: four items with index 1 being edited; Delete leaves three, Add appends at index
        /// 3, then two MoveUp calls bring it to index 1. Delete and MoveUp each ask WarnEdit and
        /// raise SignalChange themselves.
        /// </summary>
        public void Add(ContributionAuteurModel2 cam)
        {
            m_PrivilegeWasAtDefault = ArePrivilegeFlagsAtDefault();

            var newCAItemViewModel = new ItemViewModel(this, cam);
            newCAItemViewModel.Content.PropertyChanged += ItemContentViewModel_PropertyChanged;

            var itemEditMode = GetEditionMode();
            if (itemEditMode != null)
            {
                int idxEditItem = List.IndexOf(itemEditMode);
                Delete(itemEditMode);
                Add(newCAItemViewModel);
                // Each MoveUp shifts the item one place. The loop runs once per position between
                // the appended index and the old index.
                for (int idx = List.IndexOf(newCAItemViewModel); idx > idxEditItem; idx--)
                    MoveUp(newCAItemViewModel);
            }
            else
                Add(newCAItemViewModel);

            if (m_PrivilegeWasAtDefault)
                SetPrivilegeFlagsAtDefault();

            TriggerAutoWidth();
        }

        /// <summary>
        /// Replaces every item without asking WarnEdit or raising SignalChange, and leaves no item
        /// in edition mode. Each Add triggers a full rewrite of the caller's list.
        /// </summary>
        public void ReplaceBy(IEnumerable<ContributionAuteurModel2> lcam)
        {
            Clear();
            foreach (var cam in lcam)
            {
                var newCAItemViewModel = new ItemViewModel(this, cam);
                newCAItemViewModel.Content.PropertyChanged += ItemContentViewModel_PropertyChanged;
                Add(newCAItemViewModel);
            }
            SetEditionMode(null);
            
            TriggerAutoWidth();
        }

        public void Clear()
        {
            List.Clear();
        }

        public int Count
        {
            get
            {
                return List.Count;
            }
        }

        /// <summary>
        /// Leaves at most one item flagged. GetEditionMode relies on this, since SingleOrDefault
        /// throws when two items are flagged.
        /// </summary>
        public void SetEditionMode(ItemViewModel item)
        {
            foreach (var l in List)
                l.IsEditionMode = false;
            if (item != null)
                item.IsEditionMode = true;
        }

        public ItemViewModel GetEditionMode()
        {
            return List.SingleOrDefault(l => l.IsEditionMode);
        }

        public override bool CanAdd
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The create dialog gets this view model and the existing authors. SignalChange is raised
        /// once the dialog call returns, whatever the user chose.
        /// </summary>
        protected override void Add()
        {
            if (WarnEdit != null && !WarnEdit(true)) return;

            ContributionAuteurEditDialogViewModel.RunCreateDialog(this, GetAuteursExistants(), m_LiaisonTitreFormeModelList);

            if (SignalChange != null)
                SignalChange();

            TriggerAutoWidth();
        }

        protected override bool CanEdit(ItemViewModel item)
        {
            return true;
        }

        /// <summary>
        /// The item is put into edition mode before OnEdit is asked. If the handler returns true,
        /// the host edits inline and the dialog is skipped. The item then stays in edition mode
        /// until EditOK.
        /// </summary>
        protected override void Edit(ItemViewModel item)
        {
            if (WarnEdit != null && !WarnEdit(true)) return;

            SetEditionMode(item);

            if (OnEdit != null)
                if (OnEdit(item))
                    return;

            ContributionAuteurEditDialogViewModel.RunEditDialog(this, item.Content, GetAuteursExistants(), m_LiaisonTitreFormeModelList);
            
            if (SignalChange != null)
                SignalChange();

            TriggerAutoWidth();
        }

        public ICommand EditOKCommand
        {
            get
            {
                if (m_EditOKCommand == null)
                {
                    m_EditOKCommand = new DelegateCommand<ItemViewModel>(EditOK);
                }
                return m_EditOKCommand;
            }
        }

        public ICommand CloneCommand
        {
            get
            {
                if (m_CloneCommand == null)
                {
                    m_CloneCommand = new DelegateCommand<ItemViewModel>(Clone, CanClone);
                }
                return m_CloneCommand;
            }
        }

        /// <summary>
        /// Ends inline editing. OnEdit(null) tells the host no item is being edited, and its return
        /// value is ignored.
        /// </summary>
        protected void EditOK(ItemViewModel item)
        {
            item.IsEditionMode = false;
            if (OnEdit != null)
                OnEdit(null);
        }

        /// <summary>
        /// The data is copied through the ContributionAuteur constructor and its Id is cleared, so
        /// the copy does not carry the source's identifier. The model is built directly instead of
        /// through the mapper.
        /// </summary>
        protected void Clone(ItemViewModel item)
        {
            if (WarnEdit != null && !WarnEdit(true)) return;

            m_PrivilegeWasAtDefault = ArePrivilegeFlagsAtDefault();

            var tmpContribution = new ContributionAuteur(item.Content.GetData());
            tmpContribution.Id = null;

            ItemViewModel newItem = new ItemViewModel(this, new ContributionAuteurModel2(tmpContribution, null));
            newItem.Content.PropertyChanged += ItemContentViewModel_PropertyChanged;
            Add(newItem);

            if (m_PrivilegeWasAtDefault)
                SetPrivilegeFlagsAtDefault();

            if (SignalChange != null)
                SignalChange();
        }

        protected bool CanClone(ItemViewModel item)
        {
            // A null parameter, as from an unbound command, and contributions with an unknown
            // author category cannot be cloned.
            return (item != null) && (!item.Content.IsAuteurInconnu);
        }

        public event Func<ItemViewModel, bool> OnEdit; // true if event handled
        /// <summary>
        /// Returning false cancels the operation. The argument is true when permission is asked
        /// before a change, and false for the notice sent after an item's code or languages
        /// changed.
        /// </summary>
        public event Func<bool, bool> WarnEdit;

        public event Action SignalChange;

        protected override bool CanDelete(ItemViewModel item)
        {
            return true;
        }

        /// <summary>
        /// The snapshot is taken before removal and defaults are reapplied to the remaining items,
        /// so their flags follow the shorter list.
        /// </summary>
        protected override void Delete(ItemViewModel item)
        {
            if (WarnEdit != null && !WarnEdit(true)) return;
            
            m_PrivilegeWasAtDefault = ArePrivilegeFlagsAtDefault();
            base.Delete(item);
            if (m_PrivilegeWasAtDefault)
                SetPrivilegeFlagsAtDefault();

            if (SignalChange != null)
                SignalChange();
        }

        /// <summary>
        /// Gives outside callers the protected Delete, with the same WarnEdit check, privilege
        /// handling and SignalChange.
        /// </summary>
        public void PublicDelete(ItemViewModel item)
        {
            Delete(item);
        }

        public override void MoveDown(ItemViewModel item)
        {
            if (WarnEdit != null && !WarnEdit(true)) return;

            base.MoveDown(item);
            if (SignalChange != null)
                SignalChange();
        }

        public override void MoveUp(ItemViewModel item)
        {
            if (WarnEdit != null && !WarnEdit(true)) return;

            base.MoveUp(item);
            if (SignalChange != null)
                SignalChange();
        }

        public bool ArePrivilegeFlagsAtDefault()
        {
            // Evaluated over the current item contents each time, so the answer follows list order
            // and membership.
            return Privilege.ArePrivilegeFlagsAtDefault(List.Select(ivm => ivm.Content));
        }

        public void SetPrivilegeFlagsAtDefault()
        {
            Privilege.SetPrivilegeFlagsAtDefault(List.Select(ivm => ivm.Content));
        }

        private void Reset()
        {
            List.Clear();
            foreach (ContributionAuteurModel2 cam in m_ContributionAuteurList.Select(ca => m_ModelMapper.Get(ca, data => new ContributionAuteurModel2(data, m_ModelMapper))))
            {
                var renamedItemVM = new ItemViewModel(this, cam);
                renamedItemVM.Content.PropertyChanged += ItemContentViewModel_PropertyChanged;

                AddToListOnly(renamedItemVM);
            }
        }

        /// <summary>
        /// Rebuilds the caller's list from scratch on every add, remove, move or clear. The data
        /// order therefore always matches the displayed order.
        /// </summary>
        private void List_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            m_ContributionAuteurList.Clear();
            foreach (var litvm in List)
            {
                m_ContributionAuteurList.Add(litvm.Content.GetData());
            }
        }

        private List<ContributionAuteurModel2> GetAuteursExistants()
        {
            // Current items come before the stored contributions. Distinct with the same-author
            // comparer keeps the first match, so an author present in the list is offered through
            // its current item. Unknown-category authors are excluded.
            return List.Select(ca => ca.Content)
                .Union(m_AllContributionsAuteurs)
                .Where(ca => !ca.IsAuteurInconnu)
                .Distinct<ContributionAuteurModel2>(HasSameAuteurContributeurComparer.Instance).ToList();
        }

        public string Error
        {
            // Returns an empty string when valid and also stores the text in Message. Example:
            // three items where two match under the comparer give a distinct count of 2, not 3, so
            // the duplicate message is added.
            get
            {
                var sb = new StringBuilder();
                if (List.Any(ca => ca.Content.IsAuteurInconnu))
                {
                    sb.AppendLine("Présence d'auteur de catégorie inconnues");
                }
                if (List.Count() != List.Select(ca => ca.Content).Distinct(HasSameAuteurContributeurComparer.Instance).Count())
                {
                    sb.AppendLine("Vous avez deux contributions auteurs identiques pour ce titre");
                }
                Message = sb.ToString();
                return Message;
            }
        }

        /// <summary>
        /// Column-level validation never reports an error; only Error does.
        /// </summary>
        public string this[string columnName]
        {
            get 
            {
                return null;
            }
        }

        public string Message
        {
            get { return m_Message; }
            set
            {
                if (m_Message != value)
                {
                    m_Message = value;
                    OnPropertyChanged("Message");
                }
            }
        }

        /// <summary>
        /// Row view model for one contribution. It exposes the code list, a checkable list of
        /// translation languages and commands forwarded from the parent.
        /// </summary>
        public class ItemViewModel : ObservingRankedListItemViewModel<ContributionAuteurListViewModel, ContributionAuteurModel2>
        {
            private CheckedIdListViewModelShort m_IdLangueTraductionListVM;
            private bool m_IsEditionMode;

            public ICommand ViewSyntheseAuteurCommand { get; set; }

            public ItemViewModel(ContributionAuteurListViewModel parentViewModel, ContributionAuteurModel2 item)
                : base(parentViewModel, item)
            {
                // Both lists come from the shared InstanceData, so every row reads the same
                // reference lists.
                CodeContributionList = InstanceData.Instance.Auteur.CodeContribution.List;
                IdLangueTraductionListVM = new CheckedIdListViewModelShort(item.IdLangueTraductionList, InstanceData.Instance.Global.LangueList);
                ViewSyntheseAuteurCommand = new DelegateCommand(ViewSyntheseAuteur, CanViewSyntheseAuteur);
            }

            public IList<IdCodeLibelleAbbrev<short>> CodeContributionList { get; private set; }

            public CheckedIdListViewModelShort IdLangueTraductionListVM
            {
                get { return m_IdLangueTraductionListVM; }
                set
                {
                    if (IdLangueTraductionListVM != value)
                    {
                        m_IdLangueTraductionListVM = value;
                        OnPropertyChanged("IdLangueTraductionListVM");
                    }
                }
            }

            private void ViewSyntheseAuteur()
            {
                // Reading IdAuteur.Value relies on CanViewSyntheseAuteur, which only enables the
                // command when an author id is present.
                OpenLinkCommand.PopupSynthese(new EntiteReferenceLibelle(Constants.Global.TypeEntite.IdAuteur, Content.IdAuteur.Value, ""));
            }

            private bool CanViewSyntheseAuteur()
            {
                return Content.IdAuteur.HasValue && !Content.IsAuteurInconnu;
            }

            public bool IsEditionMode
            {
                get
                {
                    return m_IsEditionMode;
                }
                set
                {
                    if (m_IsEditionMode != value)
                    {
                        m_IsEditionMode = value;
                        OnPropertyChanged("IsEditionMode");
                        // IsLocalEditionEnable is derived from this flag, so both notifications
                        // must fire for bindings to update.
                        OnPropertyChanged("IsLocalEditionEnable");
                    }
                }
            }

            public bool IsLocalEditionEnable
            {
                get
                {
                    return !m_IsEditionMode;
                }
            }

            public ICommand EditOKCommand
            {
                get
                {
                    return ParentViewModel.EditOKCommand;
                }
            }

            public ICommand CloneCommand
            {
                get
                {
                    return ParentViewModel.CloneCommand;
                }
            }

            public bool CanClone
            {
                get
                {
                    // Asks the parent's command with this row, so the rule lives only in CanClone
                    // of the parent.
                    return ParentViewModel.CloneCommand.CanExecute(this);
                }
            }

            /// <summary>
            /// Re-syncs the checkboxes after Content's language list was changed outside the
            /// checklist.
            /// </summary>
            public void Refresh_IdLangueTraductionListVM()
            {
                IdLangueTraductionListVM.SetCheckedIds(Content.IdLangueTraductionList);
            }

        }
    }

    /// <summary>
    /// Immutable pairing of a header text with a title completeness level id, set once in the
    /// constructor.
    /// </summary>
    public class ApercuHeaderWithIdNiveauCompletudeTitreViewModel
    {
        public String Header { get; private set; }

        public byte IdNiveauCompletudeTitre { get; private set; }
        public ApercuHeaderWithIdNiveauCompletudeTitreViewModel(string header, byte idNiveauCompletudeTitre)
        {
            Header = header;
            IdNiveauCompletudeTitre = idNiveauCompletudeTitre;
        }
    }
}
