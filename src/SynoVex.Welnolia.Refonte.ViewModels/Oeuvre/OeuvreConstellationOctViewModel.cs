/*
 * Edits the ordered list of works contained in a constellation, limited to OCT-category works when
 * adding. ReloadImplementation fetches the constellation from IOeuvreDomainService, derives the
 * CreateNewOeuvre flags from its _HasEnregistrements value and builds an
 * OeuvreContenueListViewModel, whose BeginEdit turns the stored ids into list items. Both view
 * models hold the same constellation object: the outer one through its property setters, the list
 * through EndEdit. Any property change on the list marks the part as changed. SaveImplementation
 * must call EndEdit before the service call, and it reports a newly created work when the service
 * returns a different id.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Oeuvre
{
    using SynoVex.Welnolia.Refonte.ClientLayer.Services;
    using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;
    using SynoVex.Welnolia.Refonte.DataContracts.Domain.Oeuvre;
    using SynoVex.Welnolia.Refonte.Search.Oeuvre;
    using SynoVex.Welnolia.Refonte.ServiceContracts;
    using SynoVex.Utility.ViewModels;
    using SynoVex.Utility.WCF;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    public class OeuvreConstellationOctViewModel : FichePartEditViewModelBase
    {
        /// <summary>
        /// Id of the work being edited, set by the constructor before Reload runs so that
        /// ReloadImplementation can fetch with it.
        /// </summary>
        private int m_IdOeuvre;
        /// <summary>
        /// Constellation shared with OeuvreContenueList; a reload replaces it, which is why a new
        /// list view model is built on every reload.
        /// </summary>
        private OeuvreConstellationOct m_OeuvreConstellationOct;
        public OeuvreContenueListViewModel OeuvreContenueList { get; private set; }
        private bool m_CreateNewOeuvreEnabled;

        /// <summary>
        /// Reads and writes CreateNewOct on the constellation itself, so the value goes to the
        /// service on save; notification is raised only when the value really changes.
        /// </summary>
        public bool CreateNewOeuvre
        {
            get
            {
                return m_OeuvreConstellationOct.CreateNewOct;
            }

            set
            {
                if (value != m_OeuvreConstellationOct.CreateNewOct)
                {
                    m_OeuvreConstellationOct.CreateNewOct = value;
                    OnPropertyChanged("CreateNewOeuvre");
                }
            }
        }

        public bool CreateNewOeuvreEnabled
        {
            get
            {
                return m_CreateNewOeuvreEnabled;
            }

            set
            {
                if (value != m_CreateNewOeuvreEnabled)
                {
                    m_CreateNewOeuvreEnabled = value;
                    OnPropertyChanged("CreateNewOeuvreEnabled");
                }
            }
        }

        private bool m_HasEnregistrements;

        /// <summary>
        /// Set only from the loaded constellation in ReloadImplementation.
        /// </summary>
        public bool HasEnregistrements
        {
            get
            {
                return m_HasEnregistrements;
            }

            private set
            {
                if (value != m_HasEnregistrements)
                {
                    m_HasEnregistrements = value;
                    OnPropertyChanged("HasEnregistrements");
                }
            }
        }

        /// <summary>
        /// Error and the indexer always return empty strings, so validation never reports a problem
        /// for this part.
        /// </summary>
        public override string Error
        {
            get { return string.Empty; }
        }

        public override string this[string columnName]
        {
            get
            {
                return string.Empty;
            }
        }

        protected override EventArgs SaveImplementation()
        {
            // Must come before the service call: EndEdit is what copies the current list order
            // into IdOeuvreContenueList, and without it the ids as loaded would be sent.
            this.OeuvreContenueList.EndEdit();

            int newOeuvreId;
            using (var oeuvreServiceHolder = ServiceFactory.CreateService<IOeuvreDomainService>())
            {
                newOeuvreId = oeuvreServiceHolder.Proxy.UpdateOeuvreConstellationOct(this.m_OeuvreConstellationOct);
            }
            // The service returns a work id; for example 42 returned for a constellation whose
            // IdOeuvreOct is 17 yields a CreatedNew result carrying 42, while an equal id falls
            // through to null.
            if (newOeuvreId != this.m_OeuvreConstellationOct.IdOeuvreOct)
            {
                return new FicheChangedExtraInfo
                {
                    Change = FicheChangedExtraInfo.ChangeType.CreatedNew,
                    IdOeuvre = newOeuvreId
                };
            }
            return null; // No extra info
        }

        protected override bool ReloadImplementation()
        {
            using (var serviceHolder = ServiceFactory.CreateService<IOeuvreDomainService>())
            {
                m_OeuvreConstellationOct = serviceHolder.Proxy.GetOeuvreConstellationOct(m_IdOeuvre);
            }

            HasEnregistrements = m_OeuvreConstellationOct._HasEnregistrements;
            // When _HasEnregistrements is true, creating a new work is forced on and the checkbox
            // is disabled; when false, it starts off and the user may switch it on.
            CreateNewOeuvre = HasEnregistrements;
            CreateNewOeuvreEnabled = !HasEnregistrements;

            // The list wraps the freshly fetched constellation; the change notification afterwards
            // lets bindings pick up the new instance.
            OeuvreContenueList = new OeuvreContenueListViewModel(m_OeuvreConstellationOct);
            OeuvreContenueList.PropertyChanged += OeuvreRegroupéList_PropertyChanged;
            OeuvreContenueList.BeginEdit();
            OnPropertyChanged("OeuvreContenueList");

            return true;
        }

        /// <summary>
        /// Empties and detaches the list so the old instance no longer marks this part as changed;
        /// the null check covers a clear before any list exists.
        /// </summary>
        protected override void ClearImplementation()
        {
            if (this.OeuvreContenueList != null)
            {
                this.OeuvreContenueList.List.Clear();
                this.OeuvreContenueList.PropertyChanged -= OeuvreRegroupéList_PropertyChanged;
                this.OeuvreContenueList = null;
                OnPropertyChanged("OeuvreContenueList");
            }
        }

        /// <summary>
        /// Reload runs inside the constructor, so the constellation and list are loaded once
        /// construction returns.
        /// </summary>
        public OeuvreConstellationOctViewModel(int idOeuvre)
        {
            this.m_IdOeuvre = idOeuvre;
            this.Reload();
        }

        /// <summary>
        /// Reacts to every property name the list raises, without filtering.
        /// </summary>
        private void OeuvreRegroupéList_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IsChanged = true;
        }

        /// <summary>
        /// Ranked list of contained works, backed by the same constellation object as the outer
        /// view model; BeginEdit reads IdOeuvreContenueList and EndEdit writes it back.
        /// </summary>
        public class OeuvreContenueListViewModel : RankedListViewModel<OeuvreContenueListViewModel.ItemViewModel>, IEditableObject
        {
            private OeuvreConstellationOct m_OeuvreConstellationOct;

            public OeuvreContenueListViewModel(OeuvreConstellationOct oeuvreConstellationOct)
            {
                m_OeuvreConstellationOct = oeuvreConstellationOct;
            }

            public override bool CanAdd
            {
                get { return true; }
            }

            /// <summary>
            /// Opens a picker fixed to the OCT category with the category filter locked; a false or
            /// null dialog result adds nothing.
            /// </summary>
            protected override void Add()
            {
                var criteria = new OeuvreQuery();
                criteria.IdCategorie.Add((byte)Constants.Oeuvre.CatégorieEnum.OCT);

                var oeuvrePickerViewModel = new OeuvrePickerViewModel(true, criteria);
                oeuvrePickerViewModel.Query.IsIdCategorieEnabled = false;

                var dialogResult = oeuvrePickerViewModel.ExecuteDialog("OeuvrePicker", "DialogWindow", "Ajouter une œuvre");

                if (dialogResult ?? false)
                {
                    // Takes the row at SelectedIndex, and a null Content on that row adds nothing.
                    OeuvreListData ld = oeuvrePickerViewModel.List[oeuvrePickerViewModel.List.SelectedIndex].Content;

                    if (ld != null)
                    {
                        var ovm = new OeuvreLineViewModel(-1, ld);
                        var item = new OeuvreContenueListViewModel.ItemViewModel(this, ovm);

                        this.Add(item);
                    }
                }
            }

            override protected bool CanEdit(OeuvreContenueListViewModel.ItemViewModel item)
            {
                return false;
            }

            override protected bool CanDelete(OeuvreContenueListViewModel.ItemViewModel item)
            {
                return true;
            }

            /// <summary>
            /// The index comes from List.Count at the moment of the call, for example 3 when the
            /// list holds three items.
            /// </summary>
            protected override void ModelAdd(OeuvreContenueListViewModel.ItemViewModel item)
            {
                item.Content.Index = this.List.Count;
            }

            /// <summary>
            /// Exchanges the stored indexes, for example items at positions 0 and 2 receive Index 2
            /// and 0.
            /// </summary>
            protected override void ModelSwap(int index1, int index2)
            {
                this.List[index1].Content.Index = index2;
                this.List[index2].Content.Index = index1;
            }

            /// <summary>
            /// Clearing first stops a repeated call from duplicating items; every id must be a key
            /// of _OeuvreListDataDict or the indexer throws KeyNotFoundException.
            /// </summary>
            public void BeginEdit()
            {
                this.List.Clear();

                foreach (var idOeuvre in m_OeuvreConstellationOct.IdOeuvreContenueList)
                {
                    var ol = m_OeuvreConstellationOct._OeuvreListDataDict[idOeuvre];

                    var ovm = new OeuvreLineViewModel(-1, ol);
                    var item = new OeuvreContenueListViewModel.ItemViewModel(this, ovm);

                    this.Add(item);
                }
            }

            public void CancelEdit()
            {
            }

            /// <summary>
            /// Replaces the id list with entity ids in current display order; moving the item with
            /// id 8 above id 5 stores [8, 5].
            /// </summary>
            public void EndEdit()
            {
                m_OeuvreConstellationOct.IdOeuvreContenueList = List.Select(ivm => ivm.Content.Content.EntiteReference.Id).ToList();
            }

            public class ItemViewModel : RankedListItemViewModel<OeuvreContenueListViewModel, OeuvreLineViewModel>
            {
                public ItemViewModel(OeuvreContenueListViewModel parentViewModel, OeuvreLineViewModel item)
                    : base(parentViewModel, item)
                {
                }
            }
        }
    }
}
