/*
 * Edits the ordered list of works grouped under a work, each with its own TitreDependant flag,
 * allowing Simple or OCT works to be added. ReloadImplementation fetches the constellation from
 * IOeuvreDomainService and builds an OeuvreRegroupéeListViewModel, whose BeginEdit turns each
 * stored entry into an item. SaveImplementation calls EndEdit to rebuild the entries from the
 * items in display order, then sends the constellation back. The outer view model listens only to
 * the list's PropertyChanged and sets IsChanged on any change, so each item's flag setter also
 * calls the list's SignalChanged.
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

    public class OeuvreConstellationRegroupeViewModel : FichePartEditViewModelBase
    {
        private int m_IdOeuvre;
        /// <summary>
        /// Shared with the list view model, which reads its entries in BeginEdit and rewrites them
        /// in EndEdit.
        /// </summary>
        private OeuvreConstellationRegroupe m_OeuvreConstellationRegroupe;
        public OeuvreRegroupéeListViewModel OeuvreRegroupéeList { get; private set; }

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
            // Must run first; without it the entries as loaded would be sent, losing additions,
            // removals, reordering and flag changes.
            this.OeuvreRegroupéeList.EndEdit();

            using (var oeuvreServiceHolder = ServiceFactory.CreateService<IOeuvreDomainService>())
            {
                oeuvreServiceHolder.Proxy.UpdateOeuvreConstellationRegroupe(m_OeuvreConstellationRegroupe);
            }

            return null; // No extra info
        }

        protected override bool ReloadImplementation()
        {
            using (var serviceHolder = ServiceFactory.CreateService<IOeuvreDomainService>())
            {
                m_OeuvreConstellationRegroupe = serviceHolder.Proxy.GetOeuvreConstellationRegroupe(m_IdOeuvre);
            }

            // A new list is built for each reload around the fresh constellation, then announced
            // so bindings switch to it.
            OeuvreRegroupéeList = new OeuvreRegroupéeListViewModel(m_OeuvreConstellationRegroupe);
            OeuvreRegroupéeList.PropertyChanged += OeuvreRegroupéList_PropertyChanged;
            OeuvreRegroupéeList.BeginEdit();
            OnPropertyChanged("OeuvreRegroupéeList");

            return true;
        }

        /// <summary>
        /// Detaches and drops the list so the old instance can no longer mark this part as changed;
        /// does nothing if no list exists.
        /// </summary>
        protected override void ClearImplementation()
        {
            if (this.OeuvreRegroupéeList != null)
            {
                this.OeuvreRegroupéeList.List.Clear();
                this.OeuvreRegroupéeList.PropertyChanged -= OeuvreRegroupéList_PropertyChanged;
                this.OeuvreRegroupéeList = null;
                OnPropertyChanged("OeuvreRegroupéeList");
            }
        }

        /// <summary>
        /// Reload runs inside the constructor, so data is loaded once construction returns.
        /// </summary>
        public OeuvreConstellationRegroupeViewModel(int idOeuvre)
        {
            this.m_IdOeuvre = idOeuvre;
            this.Reload();
        }

        private void OeuvreRegroupéList_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IsChanged = true;
        }

        public class OeuvreRegroupéeListViewModel : RankedListViewModel<OeuvreRegroupéeListViewModel.ItemViewModel>, IEditableObject
        {
            private OeuvreConstellationRegroupe m_OeuvreConstellationRegroupe;

            public OeuvreRegroupéeListViewModel(OeuvreConstellationRegroupe oeuvreConstellationRegroupe)
            {
                m_OeuvreConstellationRegroupe = oeuvreConstellationRegroupe;
            }

            public override bool CanAdd
            {
                get { return true; }
            }

            /// <summary>
            /// The picker allows both Simple and OCT categories with the filter locked; the row at
            /// SelectedIndex is added with TitreDependant left at false.
            /// </summary>
            protected override void Add()
            {
                var criteria = new OeuvreQuery();
                criteria.IdCategorie.Add((byte)Constants.Oeuvre.CatégorieEnum.Simple);
                criteria.IdCategorie.Add((byte)Constants.Oeuvre.CatégorieEnum.OCT);

                var oeuvrePickerViewModel = new OeuvrePickerViewModel(true, criteria);
                oeuvrePickerViewModel.Query.IsIdCategorieEnabled = false;

                var dialogResult = oeuvrePickerViewModel.ExecuteDialog("OeuvrePicker", "DialogWindow", "Ajouter une œuvre");

                if (dialogResult ?? false)
                {
                    var ld = oeuvrePickerViewModel.List[oeuvrePickerViewModel.List.SelectedIndex].Content;

                    if (ld != null)
                    {
                        var ovm = new OeuvreLineViewModel(-1, ld);
                        var item = new OeuvreRegroupéeListViewModel.ItemViewModel(this, ovm);

                        this.Add(item);
                    }
                }            
            }

            override protected bool CanEdit(OeuvreRegroupéeListViewModel.ItemViewModel item)
            {
                return false;
            }

            override protected bool CanDelete(OeuvreRegroupéeListViewModel.ItemViewModel item)
            {
                return true;
            }

            /// <summary>
            /// Index comes from List.Count at call time, for example 2 for a list holding two
            /// items.
            /// </summary>
            protected override void ModelAdd(OeuvreRegroupéeListViewModel.ItemViewModel item)
            {
                item.Content.Index = this.List.Count;
            }

            /// <summary>
            /// Swaps stored indexes, for example items at 1 and 3 receive Index 3 and 1.
            /// </summary>
            protected override void ModelSwap(int index1, int index2)
            {
                this.List[index1].Content.Index = index2;
                this.List[index2].Content.Index = index1;
            }

            /// <summary>
            /// Clearing first avoids duplicates on a repeated call; each IdOeuvreRegroupée must be
            /// a key of _OeuvreListDataDict or the indexer throws.
            /// </summary>
            public void BeginEdit()
            {
                this.List.Clear();

                foreach (var c in m_OeuvreConstellationRegroupe.OeuvreRegroupéeList)
                {
                    var idOeuvreReg = c.IdOeuvreRegroupée;
                    var isTitreDep = c.TitreDependant;
                    var ol = m_OeuvreConstellationRegroupe._OeuvreListDataDict[idOeuvreReg];
                    var ovm = new OeuvreLineViewModel(-1, ol);
                    // A true flag goes through the setter here, so it raises TitreDependant and
                    // calls SignalChanged while the list is being filled.
                    var item = new OeuvreRegroupéeListViewModel.ItemViewModel(this, ovm) { TitreDependant = isTitreDep };

                    this.Add(item);
                }
            }

            public void CancelEdit()
            {
            }

            /// <summary>
            /// Rebuilds the entries in display order, for example items [id 4 with flag true, id 9
            /// with flag false] give two LocalRegroupeData in that order.
            /// </summary>
            public void EndEdit()
            {
                m_OeuvreConstellationRegroupe.OeuvreRegroupéeList.Clear();

                foreach (var ivm in List)
                {
                    m_OeuvreConstellationRegroupe.OeuvreRegroupéeList.Add(
                        new OeuvreConstellationRegroupe.LocalRegroupeData
                                {
                                    IdOeuvreRegroupée = ivm.Content.Content.EntiteReference.Id,
                                    TitreDependant = ivm.TitreDependant
                                });
                }
            }

            /// <summary>
            /// Holds the per-item TitreDependant flag, which OeuvreLineViewModel does not carry.
            /// </summary>
            public class ItemViewModel : RankedListItemViewModel<OeuvreRegroupéeListViewModel, OeuvreLineViewModel>
            {
                private bool m_TitreDependant;

                public bool TitreDependant
                {
                    get
                    {
                        return m_TitreDependant;
                    }

                    set
                    {
                        if (value != m_TitreDependant)
                        {
                            m_TitreDependant = value;
                            OnPropertyChanged("TitreDependant");
                            // Signals the parent list as well, since the outer view model listens
                            // to the list and not to individual items.
                            ParentViewModel.SignalChanged();
                        }
                    }
                }

                public ItemViewModel(OeuvreRegroupéeListViewModel parentViewModel, OeuvreLineViewModel item)
                    : base(parentViewModel, item)
                {
                }
            }
        }
    }
}
