/*
 * Builds the tabbed cover views for one record and lets users link or unlink each file on the
 * record's EANs. ElementsDeCouvertureViewModel creates one tab per blob kind. It adds a supplier
 * summary tab when the service returns one. EnregistrementBlobViewModel holds the shared logic: on
 * first activation it asks a subclass for the EAN attachment list and merges it into Eans. It
 * routes the Link and Unlink commands from each entry row back to the subclass and reloads
 * afterwards. Each EanViewModel keeps its sorted entries and a selected index, and asks the owning
 * view model to build the viewer for the selected entry.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    using SynoVex.Utility.ViewModels;
    using SynoVex.Utility.ViewModels.Commands;
    using Constants.Blob;
    using DataContracts.Data.Enregistrement;
    using ServiceContracts;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows.Input;
    using ViewModels.Blob;

    #region Class EnregistrementArgumentaireViewModel

    public class ElementsDeCouvertureViewModel : TabbedViewModel
    {
        #region Constructors, Destructor

        /// <summary>
        /// Tabs are added in display order: covers first, then argumentaires, tables des matières
        /// and the two digitized copy kinds. The three image tabs differ only by the TypeBlob they
        /// pass.
        /// </summary>
        public ElementsDeCouvertureViewModel(int idEnregistrement)
        {
            // ARGUMENTAIRE
            var vmArgumentaire = new EnregistrementArgumentaireViewModel(idEnregistrement) { Title = "Argumentaires" };
            var vmTablesDesMatieres = new EnregistrementTableDesMatieresViewModel(idEnregistrement) { Title = "Tables des matières" };

            // IMAGE
            var vmCouvertures = new EnregistrementImageViewModel(idEnregistrement, TypeBlob.Couverture) { Title = "Couvertures" };
            var vmCopiesNumerisées = new EnregistrementImageViewModel(idEnregistrement, TypeBlob.CopieNumériqueArgumentaire) { Title = "Copies num. argumentaires" };
            var vmCopiesNumeriseesTablesDesMatières = new EnregistrementImageViewModel(idEnregistrement, TypeBlob.CopieNumériqueTableDesMatières) { Title = "Copies num. tables des matières" };

            Tabs.Add(vmCouvertures);
            Tabs.Add(vmArgumentaire);
            Tabs.Add(vmTablesDesMatieres);
            Tabs.Add(vmCopiesNumerisées);
            Tabs.Add(vmCopiesNumeriseesTablesDesMatières);

            //RESUMES FOURNISSEURS
            ResumeFournisseurData resumeFournisseur;
            // The supplier summary is fetched synchronously during construction, and the service
            // client is disposed as soon as the call returns.
            using (var enregistrementService = ClientLayer.Services.ServiceFactory.CreateService<IEnregistrementService>())
            {
                resumeFournisseur = enregistrementService.Proxy.GetResumeFournisseur(idEnregistrement);
            }
            // The supplier summary tab exists only when the service returns data, so the tab count
            // is five or six.
            if(resumeFournisseur != null)
            {
                var vmResumeFournisseur = new ResumeFournisseurViewModel(resumeFournisseur);
                Tabs.Add(vmResumeFournisseur);
            }

        }
        #endregion Constructors, Destructor
    }

    /// <summary>
    /// Argumentaire variant: lists, links and unlinks argumentaire entries through the record
    /// service, always for the record id given at construction.
    /// </summary>
    public class EnregistrementArgumentaireViewModel : EnregistrementBlobViewModel
    {
        public EnregistrementArgumentaireViewModel(int idEnregistrement)
            : base(idEnregistrement)
        {
        }

        #region Overrides

        protected override IList<EanAttachment> GetEntries()
        {
            using (var enregistrementService = ClientLayer.Services.ServiceFactory.CreateService<IEnregistrementService>())
            {
                return enregistrementService.Proxy.GetArgumentaireEntries(m_IdEnregistrement);
            }
        }

        /// <summary>
        /// Each selected entry gets a new read-only argumentaire viewer built from the table id.
        /// </summary>
        protected override object GetBlobByIdTable(int idArgumentaire, Constants.Systeme.Fournisseur fournisseur)
        {
            return new Blob.ArgumentaireViewModel(idArgumentaire, false) { IsReadOnly = true };
        }

        /// <summary>
        /// A new service client is opened and disposed for each call, here and in UnlinkEntry.
        /// </summary>
        protected override void LinkEntry(int idEan, int idTable)
        {
            using (var enregistrementService = ClientLayer.Services.ServiceFactory.CreateService<IEnregistrementService>())
            {
                enregistrementService.Proxy.LinkArgumentaire(m_IdEnregistrement, idEan, idTable);
            }
        }

        protected override void UnlinkEntry(int idEan, int idLink)
        {
            using (var enregistrementService = ClientLayer.Services.ServiceFactory.CreateService<IEnregistrementService>())
            {
                enregistrementService.Proxy.UnlinkArgumentaire(m_IdEnregistrement, idEan, idLink);
            }
        }

        #endregion
    }

    #endregion Class EnregistrementArgumentaireViewModel

    #region Class EnregistrementBlobViewModel

    /// <summary>
    /// Base for the blob tabs. Subclasses supply the four service-facing steps, while this class
    /// keeps the EAN list, the selection and the link and unlink commands.
    /// </summary>
    public abstract class EnregistrementBlobViewModel : TitledViewModel
    {
        #region Fields

        protected readonly int m_IdEnregistrement;
        private int m_SelectedIndex;

        #endregion Fields

        #region Abstract Methods

        /// <summary>
        /// Returns each EAN with its entries for m_IdEnregistrement; LoadEntries merges the result
        /// into Eans.
        /// </summary>
        protected abstract IList<EanAttachment> GetEntries();

        /// <summary>
        /// Builds the viewer shown for one entry; EanViewModel calls it whenever its selection
        /// moves onto an entry.
        /// </summary>
        protected abstract object GetBlobByIdTable(int idTable, Constants.Systeme.Fournisseur fournisseur);

        protected abstract void LinkEntry(int idEan, int idTable);

        /// <summary>
        /// idLink is the entry's Id, which identifies an existing link, not the table id used by
        /// LinkEntry.
        /// </summary>
        protected abstract void UnlinkEntry(int idEan, int idLink);

        #endregion Abstract Methods

        #region Constructors, Destructor

        public EnregistrementBlobViewModel(int idEnregistrement)
        {
            m_IdEnregistrement = idEnregistrement;
            Eans = new ObservableCollection<EanViewModel>();
            // The write role is checked once here; it gates both commands and whether category
            // labels are shown.
            HasCouvertureEditHabilitation = Shared.Security.CustomPrincipal.ClientIsInRole("ElementsDeCouverture.Ecriture");
            // Both commands take the row being acted on as parameter, and their can-execute checks
            // are run again inside the execute methods.
            LinkCommand = new DelegateCommand<EanViewModel.BlobEntryViewModel>(LinkBlobEntry, CanLinkBlobEntry);
            UnlinkCommand = new DelegateCommand<EanViewModel.BlobEntryViewModel>(UnlinkBlobEntry, CanUnlinkBlobEntry);
        }

        #endregion Constructors, Destructor

        #region Properties

        public bool HasCouvertureEditHabilitation { get; private set; }

        #endregion Properties

        #region Rattacher

        private bool CanLinkBlobEntry(EanViewModel.BlobEntryViewModel blobEntryViewModel)
        {
            if (HasCouvertureEditHabilitation == false)
            {
                return false;
            }

            if (blobEntryViewModel == null)
            {
                return false;
            }

            // Entries in the TableDesMatièresSignalétique category can never be linked from here.
            if (blobEntryViewModel.Model.CategorieBlob == CategorieBlob.TableDesMatièresSignalétique)
            {
                return false;
            }

            // An entry with no Id is not yet linked, so only those can be linked; unlinking
            // requires the opposite.
            return blobEntryViewModel.Model.Id.HasValue == false;
        }

        private void LinkBlobEntry(EanViewModel.BlobEntryViewModel blobEntryViewModel)
        {
            // Checked again here so a direct Execute call follows the same rules as the
            // can-execute check.
            if (CanLinkBlobEntry(blobEntryViewModel) == false)
            {
                return;
            }
            try
            {
                // The link uses the parent EAN's id and the entry's table id.
                LinkEntry(blobEntryViewModel.Parent.Model.IdEan, blobEntryViewModel.Model.IdTable);
            }
            catch (Exception exception)
            {
                // A failed call is reported in a dialog rather than thrown, and the list is still
                // reloaded below.
                ExceptionDialogViewModel.ShowDialog(exception);
            }

            // Reloading replaces each EAN's entries, so the row just linked comes back with its Id
            // and sorts among the linked entries at the top.
            LoadEntries();
        }

        #endregion Rattacher

        #region Supprimer

        private bool CanUnlinkBlobEntry(EanViewModel.BlobEntryViewModel blobEntryViewModel)
        {
            if (HasCouvertureEditHabilitation == false)
            {
                return false;
            }

            if (blobEntryViewModel == null)
            {
                return false;
            }

            return blobEntryViewModel.Model.Id.HasValue;
        }

        private void UnlinkBlobEntry(EanViewModel.BlobEntryViewModel blobEntryViewModel)
        {
            if (CanUnlinkBlobEntry(blobEntryViewModel) == false)
            {
                return;
            }

            try
            {
                // Id.Value cannot throw here because CanUnlinkBlobEntry returned true only when Id
                // has a value.
                UnlinkEntry(blobEntryViewModel.Parent.Model.IdEan, blobEntryViewModel.Model.Id.Value);
            }
            catch (Exception exception)
            {
                ExceptionDialogViewModel.ShowDialog(exception);
            }

            LoadEntries();
        }

        #endregion Supprimer

        #region Methods

        /// <summary>
        /// Entries load on the first activation only. Later activations keep the current list
        /// unless the last load left it empty.
        /// </summary>
        public override void Activate()
        {
            base.Activate();
            if (Eans.Count == 0)
            {
                LoadEntries();
            }
        }

        /// <summary>
        /// Merges the service result into Eans by IdEan instead of rebuilding the collection, so
        /// the existing EAN view models remain. Example: Eans holds 1, 2 and 3 and the service
        /// returns 2 and 4. EAN 2 receives the new model and 4 is appended. EANs 1 and 3 stay in
        /// idEanToDelete and are removed.
        /// </summary>
        private void LoadEntries()
        {
            try
            {
                var eans = GetEntries();
                // Starts with every current IdEan; each one found in the new result is struck off,
                // leaving only those to drop.
                var idEanToDelete = new HashSet<int>(Eans.Select(ean => ean.Model.IdEan));
                foreach (var eanAttachment in eans)
                {
                    // SingleOrDefault throws if two view models share an IdEan; the catch below
                    // turns that into a dialog.
                    var vmEanToUpdate = Eans.SingleOrDefault(ean => ean.Model.IdEan == eanAttachment.IdEan);
                    if (vmEanToUpdate == null)
                    {
                        Eans.Add(new EanViewModel(this, eanAttachment));
                    }
                    else
                    {
                        // Replacing the model rebuilds that EAN's entries and resets its selection
                        // to the first entry.
                        vmEanToUpdate.Model = eanAttachment;
                        idEanToDelete.Remove(eanAttachment.IdEan);
                    }
                }
                // ToList snapshots the matches so removing from Eans does not disturb the
                // enumeration.
                foreach (var eanViewModel in Eans.Where(ean => idEanToDelete.Contains(ean.Model.IdEan)).ToList())
                {
                    Eans.Remove(eanViewModel);
                }
                // When EANs remain but the old index is negative or past the end after removals,
                // the selection goes back to the first EAN.
                if (Eans.Count == 0)
                {
                    SelectedIndex = -1;
                }
                else if (SelectedIndex < 0 || SelectedIndex >= Eans.Count)
                {
                    SelectedIndex = 0;
                }
            }
            catch (Exception exception)
            {
                ExceptionDialogViewModel.ShowDialog(exception);
            }
        }

        #endregion Methods

        #region Observable Properties

        public ObservableCollection<EanViewModel> Eans { get; private set; }

        public int SelectedIndex
        {
            get
            {
                return m_SelectedIndex;
            }
            set
            {
                // An assignment of -1 is ignored, and the index keeps its previous value.
                if (value == -1)
                {
                    return;
                }

                if (value != m_SelectedIndex)
                {
                    m_SelectedIndex = value;
                    this.OnPropertyChanged("SelectedIndex");
                }
            }
        }

        public ICommand LinkCommand { get; set; }

        public ICommand UnlinkCommand { get; set; }

        #endregion

        #region Classe EanViewModel
        /// <summary>
        /// One EAN with its entries sorted for display, the selected entry, and the viewer built
        /// for it.
        /// </summary>
        public class EanViewModel : ViewModelBase
        {
            #region Constructors, Destructor

            public EanViewModel(EnregistrementBlobViewModel parent, EanAttachment eanAttachment)
            {
                Parent = parent;
                Model = eanAttachment;
            }
            #endregion Constructors, Destructor

            #region Properties

            /// <summary>
            /// The header is empty for users without the write role, matching the empty
            /// CatégorieBlob text on each row.
            /// </summary>
            public string CatégorieBlobHeader
            {
                get
                {
                    if (Parent.HasCouvertureEditHabilitation == false)
                    {
                        return "";
                    }
                    return "Catégorie";
                }
            }

            #endregion Properties

            /// <summary>
            /// If the removed row was selected, the selection is cleared first, which drops Blob,
            /// and then moves to the first remaining entry. Removing another row leaves the index
            /// number as it was.
            /// </summary>
            public void Remove(EanViewModel.BlobEntryViewModel item, CategorieBlob categorieBlob)
            {
                var indexItemToDelete = Entries.IndexOf(item);
                var indexItemIsSelected = indexItemToDelete == SelectedIndex;

                if (indexItemIsSelected)
                    SelectedIndex = -1;

                Entries.RemoveAt(indexItemToDelete);

                if (indexItemIsSelected && Entries.Count > 0)
                    SelectedIndex = 0;
            }

            /// <summary>
            /// Selecting the appended entry loads its viewer through SelectedIndex.
            /// </summary>
            public void Add(EanAttachment.BlobEntry blobEntry)
            {
                Entries.Add(new EanViewModel.BlobEntryViewModel(this, blobEntry));
                SelectedIndex = Entries.Count - 1;
            }

            public EnregistrementBlobViewModel Parent { get; private set; }

            private EanAttachment m_Model;
            public EanAttachment Model
            {
                get
                {
                    return m_Model;
                }
                set
                {
                    // Compared by reference: assigning the same instance does nothing, while any
                    // other instance rebuilds Entries.
                    if (value != m_Model)
                    {
                        m_Model = value;

                        Entries = new ObservableCollection<BlobEntryViewModel>();
                        // Linked entries (Id set) come first, then the earliest DateDebut, then
                        // the latest QuandLivraison. Ties go next to ValiseFilename and Filename
                        // in descending order, then to Fournisseur ascending.
                        foreach (var entry in m_Model.Entries.OrderByDescending(entry => entry.Id.HasValue)
                            .ThenBy(entry => entry.DateDebut)
                            .ThenByDescending(entry => entry.QuandLivraison)
                            .ThenByDescending(entry => entry.ValiseFilename)
                            .ThenByDescending(entry => entry.Filename)
                            .ThenBy(entry => entry.Fournisseur))
                        {
                            Entries.Add(new BlobEntryViewModel(this, entry));
                        }
                        // The backing field is written directly, so no SelectedIndex change is
                        // raised, and the first entry's viewer is built explicitly instead of
                        // through the setter.
                        if (Entries.Count == 0)
                        {
                            m_SelectedIndex = -1;
                        }
                        else
                        {
                            m_SelectedIndex = 0;
                            var blobEntry = Entries[0].Model;
                            Blob = Parent.GetBlobByIdTable(blobEntry.IdTable, blobEntry.Fournisseur);
                        }
                        // Entries has a private setter without notification, so this call is what
                        // announces the new collection instance.
                        OnPropertyChanged("Entries");
                    }
                }
            }

            public ObservableCollection<BlobEntryViewModel> Entries { get; private set; }

            private int m_SelectedIndex;
            public int SelectedIndex
            {
                get
                {
                    return m_SelectedIndex;
                }
                set
                {
                    if (value != m_SelectedIndex)
                    {
                        m_SelectedIndex = value;
                        this.OnPropertyChanged("SelectedIndex");

                        // An index inside Entries builds a new viewer for that entry; -1 or any
                        // other out-of-range value clears Blob.
                        if (value >= 0 && value < Entries.Count)
                        {
                            var blobEntry = Entries[value].Model;
                            Blob = Parent.GetBlobByIdTable(blobEntry.IdTable, blobEntry.Fournisseur);
                        }
                        else
                        {
                            Blob = null;
                        }
                    }
                }
            }

            private object m_Blob;
            public object Blob
            {
                get
                {
                    return m_Blob;
                }
                set
                {
                    // Reference comparison, so each newly built viewer raises a change, even for
                    // the same entry.
                    if (value != m_Blob)
                    {
                        m_Blob = value;
                        OnPropertyChanged("Blob");
                    }
                }
            }
            #region Class BlobEntryViewModel
            /// <summary>
            /// Row view model for one entry. It exposes the owning tab's shared commands, which
            /// take a BlobEntryViewModel as parameter, so a row can supply itself.
            /// </summary>
            public class BlobEntryViewModel : ViewModelBase
            {
                #region Constructors, Destructor

                public BlobEntryViewModel(EanViewModel parent, EanAttachment.BlobEntry model)
                {
                    Parent = parent;
                    Model = model;
                }
                #endregion Constructors, Destructor

                #region Properties

                public EanViewModel Parent { get; private set; }

                public EanAttachment.BlobEntry Model { get; private set; }

                public ICommand LinkCommand
                {
                    get { return Parent.Parent.LinkCommand; }
                }

                public ICommand UnlinkCommand
                {
                    get { return Parent.Parent.UnlinkCommand; }
                }

                public string Fournisseur
                {
                    // Looks up the supplier label in the client's instance data, keyed by the
                    // entry's supplier value.
                    get { return ClientLayer.InstanceData.Instance.Systeme.Fournisseur[Model.Fournisseur].Libelle; }
                }

                public string CatégorieBlob
                {
                    get
                    {
                        // Users without the write role see an empty category.
                        if (Parent.Parent.HasCouvertureEditHabilitation)
                        {
                            return ClientLayer.InstanceData.Instance.Global.CategorieBlobData[Model.CategorieBlob].Libelle;
                        }
                        return "";
                    }
                }

                #endregion Properties
            }
            #endregion Class BlobEntryViewModel
        }
        #endregion Class EanViewModel
    }

    #endregion Class EnregistrementBlobViewModel

    #region EnregistrementImageViewModel

    /// <summary>
    /// Image variant: the TypeBlob chosen at construction selects which image kind is listed; link
    /// and unlink do not pass it.
    /// </summary>
    public class EnregistrementImageViewModel : EnregistrementBlobViewModel
    {
        private TypeBlob m_TypeBlob;

        public EnregistrementImageViewModel(int idEnregistrement, TypeBlob typeBlob)
            : base(idEnregistrement)
        {
            m_TypeBlob = typeBlob;
        }

        protected override IList<EanAttachment> GetEntries()
        {
            using (var enregistrementService = ClientLayer.Services.ServiceFactory.CreateService<IEnregistrementService>())
            {
                return enregistrementService.Proxy.GetImageEntries(m_IdEnregistrement, m_TypeBlob);
            }
        }

        /// <summary>
        /// Builds a paginating image viewer for the image id and supplier, loaded through the
        /// default image loader.
        /// </summary>
        protected override object GetBlobByIdTable(int idImage, Constants.Systeme.Fournisseur fournisseur)
        {
            return new PaginatingImageBlobViewModel(new ImageBlobModel(idImage, fournisseur, ImageBlobLoader.DefaultImageBlobLoader),
                                                    755.9055118110236, 755.9055118110236, true);
        }

        protected override void LinkEntry(int idEan, int idTable)
        {
            using (var enregistrementService = ClientLayer.Services.ServiceFactory.CreateService<IEnregistrementService>())
            {
                enregistrementService.Proxy.LinkImage(m_IdEnregistrement, idEan, idTable);
            }
        }

        protected override void UnlinkEntry(int idEan, int idLink)
        {
            using (var enregistrementService = ClientLayer.Services.ServiceFactory.CreateService<IEnregistrementService>())
            {
                enregistrementService.Proxy.UnlinkImage(m_IdEnregistrement, idEan, idLink);
            }
        }
    }

    #endregion EnregistrementImageViewModel
}
