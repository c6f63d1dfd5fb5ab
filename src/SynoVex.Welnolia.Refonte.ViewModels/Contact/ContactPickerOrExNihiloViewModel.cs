/*
 * Runs a dialog that returns one contact chosen in one of three ways: from a contact-link
 * hierarchy, from a searchable picker, or by typing a civility, first name and last name.
 * SelectedTag holds the current mode. CanCloseDialog uses it to decide whether closing is allowed,
 * and GetSelectedContact uses it to decide what the caller receives after the dialog ends. Closing
 * in the typed-name mode first asks the service for similar contacts and may open a second dialog.
 * Choosing an existing contact there switches the mode to FromExistingTag. Rows in the hierarchy
 * share one command that goes to SelectContact, which records the row's contact and closes the
 * dialog.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Contact
{
    using SynoVex.Welnolia.Refonte.ClientLayer;
    using SynoVex.Welnolia.Refonte.ClientLayer.Services;
    using SynoVex.Welnolia.Refonte.Constants.Extensions;
    using SynoVex.Welnolia.Refonte.DataContracts;
    using SynoVex.Welnolia.Refonte.DataContracts.Data;
    using SynoVex.Welnolia.Refonte.DataContracts.Data.Contact;
    using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
    using SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact;
    using SynoVex.Welnolia.Refonte.Search.Societe;
    using SynoVex.Welnolia.Refonte.ServiceContracts;
    using SynoVex.Welnolia.Refonte.Shared;
    using SynoVex.Welnolia.Refonte.Shared.TableData;
    using SynoVex.Utility;
    using SynoVex.Utility.ViewModels;
    using SynoVex.Utility.ViewModels.Commands;
    using SynoVex.Utility.ViewModels.ServiceInterfaces;
    using SynoVex.Utility.WCF;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;

    public class ContactPickerOrExNihiloViewModel : ViewModelBase
    {
        public ICommand CloseDialogCommand { get; private set; }
        /// <summary>
        /// These are the mode keys stored in SelectedTag. In this class FromExistingTag is set only
        /// by CloseDialog, after the user picks an existing similar contact.
        /// </summary>
        public const string FromHierarchyTag = "hierarchy";
        public const string ContactPickerTag = "existing";
        public const string ExNihiloTag = "exNihilo";
        public const string FromExistingTag = "fromExisting";

        /// <summary>
        /// This may be null. The hierarchy view is then not built, typed-name entry is the starting
        /// mode, and CloseDialog sends no known contact ids.
        /// </summary>
        private readonly LienContactData m_LienContactData;
        /// <summary>
        /// SelectContact or CloseDialog fills this. GetSelectedContact returns it only in the
        /// FromHierarchyTag and FromExistingTag modes.
        /// </summary>
        private EntiteReferenceLibelle m_SelectedContact;

        private string m_SelectedTag;
        public string SelectedTag
        {
            get { return m_SelectedTag; }
            set
            {
                if (value != m_SelectedTag)
                {
                    m_SelectedTag = value;
                    OnPropertyChanged("SelectedTag");
                }
            }
        }

        public FromHierarchyViewModel FromHierarchy { get; private set; }

        public ContactPickerViewModel ContactPicker { get; private set; }

        private byte m_IdCivilite;
        public byte IdCivilite
        {
            get { return m_IdCivilite; }
            set
            {
                if (value != m_IdCivilite)
                {
                    m_IdCivilite = value;
                    OnPropertyChanged("IdCivilite");
                }
            }
        }
        public IList<IdLibelle<byte>> CiviliteList { get; private set; }

        private string m_Prenom;
        public string Prenom
        {
            get { return m_Prenom; }
            set
            {
                if (value != m_Prenom)
                {
                    m_Prenom = value;
                    OnPropertyChanged("Prenom");
                }
            }
        }

        private string m_Nom;
        public string Nom
        {
            get { return m_Nom; }
            set
            {
                if (value != m_Nom)
                {
                    m_Nom = value;
                    OnPropertyChanged("Nom");
                }
            }
        }

        public ContactPickerOrExNihiloViewModel(LienContactData lienContactData)
        {
            m_LienContactData = lienContactData;

            // One command instance is handed to every hierarchy row. Executing it with a row's
            // contact runs SelectContact.
            ICommand selectContactCommand = new DelegateCommand<EntiteReferenceLibelle>(SelectContact);

            CloseDialogCommand = new DelegateCommand(CloseDialog, CanCloseDialog);

            // When no link data is given, FromHierarchy stays null.
            if (lienContactData != null)
            {
                FromHierarchy = new FromHierarchyViewModel(selectContactCommand, lienContactData);
            }
            ContactPicker = new ContactPickerViewModel(null, true);

            IdCivilite = 0;
            CiviliteList = InstanceData.Instance.Global.CiviliteList;
            // The names start as empty strings rather than null, because CanCloseDialog and the
            // similar-contact lookup read them.
            Prenom = "";
            Nom = "";

            // Example: a null lienContactData opens in ExNihiloTag mode, and any other value opens
            // in FromHierarchyTag mode.
            SelectedTag = lienContactData == null ? ExNihiloTag : FromHierarchyTag;
        }

        /// <summary>
        /// Wraps the inherited and consolidated link groups of the link data as lists of row view
        /// models keyed by their grouping reference. Each row carries the shared selection command.
        /// </summary>
        public class FromHierarchyViewModel : ViewModelBase
        {
            public class LienContactViewModel : ViewModelBase
            {
                public ICommand SelectContactCommand { get; private set; }

                public LienContactData.LienContact LienContact { get; private set; }

                internal LienContactViewModel(ICommand selectContactCommand, LienContactData.LienContact lienContact)
                {
                    SelectContactCommand = selectContactCommand;
                    LienContact = lienContact;
                }
            }

            public IList<KeyValuePair<EntiteReferenceLibelle, IList<LienContactViewModel>>> LiensContactsHerites { get; private set; }
            public IList<KeyValuePair<EntiteReferenceLibelle, IList<LienContactViewModel>>> LiensContactsConsolides { get; private set; }

            public FromHierarchyViewModel(ICommand selectContactCommand, LienContactData lienContactData)
            {
                LiensContactsHerites = CreateLiensContactList(selectContactCommand, lienContactData.LienContactHeriteList);
                LiensContactsConsolides = CreateLiensContactList(selectContactCommand, lienContactData.LienContactConsolideList);
            }

            /// <summary>
            /// Turns each group's links into row view models and keeps the keys in input order. A
            /// group whose link list is empty is dropped, so the view shows no empty headings.
            /// </summary>
            private List<KeyValuePair<EntiteReferenceLibelle, IList<LienContactViewModel>>> CreateLiensContactList(ICommand selectContactCommand, IList<KeyValuePair<EntiteReferenceLibelle, IList<LienContactData.LienContact>>> lienContactList)
            {
                var liensContactsHerites = new List<KeyValuePair<EntiteReferenceLibelle, IList<LienContactViewModel>>>();
                foreach (var kv in lienContactList)
                {
                    List<LienContactViewModel> lienContactVM = kv.Value.Select(lc => new LienContactViewModel(selectContactCommand, lc)).ToList();
                    if (lienContactVM.Count > 0)
                    {
                        liensContactsHerites.Add(new KeyValuePair<EntiteReferenceLibelle, IList<LienContactViewModel>>(kv.Key, lienContactVM));
                    }
                }
                return liensContactsHerites;
            }
        }

        /// <summary>
        /// Call this after the dialog ends. A null result means typed-name mode, or a mode with no
        /// stored selection.
        /// </summary>
        public EntiteReferenceLibelle GetSelectedContact()
        {
            switch (SelectedTag)
            {
                case FromHierarchyTag:
                case FromExistingTag:
                    return m_SelectedContact;

                case ContactPickerTag:
                    return ContactPicker.List.CheckedListData;

                case ExNihiloTag:
                default:
                    return null;
            }
        }

        /// <summary>
        /// Outside typed-name mode this only ends the dialog. In typed-name mode it may first show
        /// a chooser of similar contacts. Cancelling that chooser, or getting no selection from it,
        /// returns without ending this dialog, so the user can keep editing.
        /// </summary>
        private void CloseDialog()
        {
            if (SelectedTag == ExNihiloTag)
            {
                HashSet<int> idsContact = null;

                // This gathers the ids of every contact already linked (own, inherited and
                // consolidated) in one set. Duplicates across the three lists fall away through
                // the set.
                if (m_LienContactData != null)
                {
                    idsContact = new HashSet<int>(
                        m_LienContactData.LienContactPropreList.Select(lc => lc.Contact.EntiteReference.Id)
                    );

                    idsContact.UnionWith(
                        m_LienContactData.LienContactHeriteList
                        .SelectMany(kv => kv.Value.Select(lc => lc.Contact.EntiteReference.Id))
                    );

                    idsContact.UnionWith(
                        m_LienContactData.LienContactConsolideList
                        .SelectMany(kv => kv.Value.Select(lc => lc.Contact.EntiteReference.Id))
                    );
                }

                IList<KeyValuePair<EntiteReferenceLibelle, IList<LienWithContactable>>> contacts;

                using (var service = ServiceFactory.CreateService<ISocieteService>())
                {
                    contacts = service.Proxy.GetSimilarContacts(Prenom, Nom, idsContact);
                }

                if (contacts != null && contacts.Count > 0)
                {
                    if (idsContact != null)
                    {
                        // Contacts already linked come first, then results are sorted by label.
                        // Example: with ids {5}, results 7 "Alpha" and 5 "Zed" become Zed, then
                        // Alpha.
                        contacts = (
                            from kv in contacts
                            orderby idsContact.Contains(kv.Key.EntiteReference.Id) descending, kv.Key.Libelle
                            select kv
                        ).ToList();
                    }

                    var contactInfo = FrenchCulture.ConstructPersonName(InstanceData.Instance.Global.GetCiviliteIf(IdCivilite), Prenom, Nom);
                    // The typed name is offered as a candidate with contact id 0, next to the
                    // similar contacts found.
                    var vm = new ContactNewOrExistingPickerViewModel(new EntiteReferenceLibelle(EntiteReference.NewForContact(0), contactInfo), contacts);

                    if (!vm.ExecuteDialog("ContactNewOrExistingPicker", "ExtendibleDialogWindow", "Contact existant ou nouveau?").GetValueOrDefault())
                    {
                        return;
                    }

                    var contact = vm.GetSelectedContact();

                    if (contact == null)
                    {
                        return;
                    }

                    // Id 0 is the typed-name candidate. Picking it keeps ExNihiloTag mode, so
                    // GetSelectedContact still returns null and the dialog ends with true.
                    if (contact.EntiteReference.Id != 0)
                    {
                        m_SelectedContact = contact;
                        SelectedTag = FromExistingTag;
                    }
                }
            }
            Resolve<IUIVisualizerService>().EndDialog(this, true);
        }

        /// <summary>
        /// The SelectedTag mode decides whether the close command is enabled.
        /// </summary>
        private bool CanCloseDialog()
        {
            switch (SelectedTag)
            {
                case FromHierarchyTag:
                    // Hierarchy rows close the dialog through SelectContactCommand, which calls
                    // CloseDialog directly, so the close button stays disabled here.
                    return false;

                case ContactPickerTag:
                    return ContactPicker.List.HasChecked;

                case ExNihiloTag:
                    // At least one of the first name and last name must be filled.
                    return Prenom.IsNonWhiteSpace() || Nom.IsNonWhiteSpace();

                default:
                    return false;
            }
        }

        /// <summary>
        /// The hierarchy rows call this through their shared command. It skips CanCloseDialog.
        /// </summary>
        private void SelectContact(EntiteReferenceLibelle contact)
        {
            m_SelectedContact = contact;
            CloseDialog();
        }
    }

    /// <summary>
    /// Sets up the generic entity picker over the société query and list types for contact search,
    /// with a single- or multi-select list and a panel of chosen items.
    /// </summary>
    public class ContactPickerViewModel : EntityPickerViewModel<SocieteQuery, SynoVex.Welnolia.Refonte.ViewModels.Societe.SocieteListViewModel.SocieteLineViewModel, SocieteListData, SocieteOrderBy>
    {
        public ContactPickerViewModel(ICollection<int> selection, bool isSingleSelect)
            : base(
            SynoVex.Welnolia.Refonte.ViewModels.Societe.SocieteListViewModel.SocieteLineViewModel.Create,
            new SynoVex.Welnolia.Refonte.ViewModels.Societe.ContactQueryViewModel(),
            new SynoVex.Welnolia.Refonte.ViewModels.Societe.SocieteListViewModel(isSingleSelect, false),
            selection,
            8
            )
        {
            // No list column stays frozen, and the panel of chosen items shows only the label
            // column.
            List.ColumnDefinitions.FrozenColumnCount = 0;
            Selected.ColumnDefinitions.Add(SynoVex.Welnolia.Refonte.ViewModels.Societe.SocieteColumn.Libelle);
        }

        /// <summary>
        /// The base picker calls this to load list data for one entity reference. It uses a new
        /// service instance, which is disposed as soon as the call returns.
        /// </summary>
        protected override SocieteListData GetListData(EntiteReference entiteReference)
        {
            using (var service = ServiceFactory.CreateService<ISocieteService>())
            {
                return service.Proxy.GetListData(entiteReference);
            }
        }
    }
}
