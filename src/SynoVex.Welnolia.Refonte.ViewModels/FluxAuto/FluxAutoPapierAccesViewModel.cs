/*
 * Drives a report screen for paper-flow files. A list with a ventilator is bound to the same query
 * model as the search form. A nested fiche list turns the chosen row into a cached edit form, and
 * the two are placed on the List and Fiche tabs. Every search clears the selected form and the
 * groupings, then sorts by file number both locally and on the server. A row index saved when the
 * user switches back to the list tab is put back on the next completed search and then discarded.
 * A static class supplies the report's column definitions.
 */
using System.ComponentModel;
using SynoVex.Utility.ViewModels.GridColumns;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.FluxAuto;
using SynoVex.Welnolia.Refonte.Constants;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.Constants.ImportsFichiers;
using SynoVex.Welnolia.Refonte.Constants.Systeme;


namespace SynoVex.Welnolia.Refonte.ViewModels.FluxAuto
{
    /// <summary>
    /// Report screen for paper-flow files: a search form, a list with a ventilator, and a form tab
    /// for the selected file.
    /// </summary>
    public class FluxAutoPapierAccesViewModel : AccessViewModel<FluxAutoQueryViewModel, FluxAutoQuery>
    {
        /// <summary>
        /// Fiche tab source: maps a position in the shared result list to the edit form of that
        /// row's entity.
        /// </summary>
        private class FluxAutoFicheListViewModel : FicheListViewModel
        {
            /// <summary>
            /// The list passed here must be a FluxAutoPapierListViewModel, because GetSelectedFiche
            /// casts m_ResultList to that type and the cast throws for any other list.
            /// </summary>
            public FluxAutoFicheListViewModel(CommonListViewModel resultList)
                : base(resultList)
            {
            }
            /// <summary>
            /// Always true and has no setter; it is not an override, so only code that reads this
            /// class directly sees it.
            /// </summary>
            public bool DesactivateAutoFocusInProgressWindow
            {
                get { return true; }
            }

            /// <summary>
            /// Constant prefix handed to the base class for its pager.
            /// </summary>
            public override string PagerPrefix
            {
                get { return "FluxAutos"; }
            }
            protected override object GetSelectedFiche(int selectedFicheIndex)
            {
                // selectedFicheIndex is 1-based, while the list indexer is 0-based.
                FluxAutoPapierListViewModel.FluxAutoPapierLineViewModel lineViewModel = ((FluxAutoPapierListViewModel)m_ResultList)[selectedFicheIndex - 1];
                return lineViewModel != null ? FindOrCreate(lineViewModel.EntiteReference) : null;
            }
            #region Helpers
            /// <summary>
            /// Static so it needs no instance state. The third argument is passed through unchanged
            /// to the cache.
            /// </summary>
            public static FluxAutoPapierEditViewModel FindOrCreate(EntiteReference entiteReference)
            {
                // Reuses an already open form for the same entity instead of creating a second
                // one.
                return EntiteViewModelCache.Instance.FindOrCreate(entiteReference, er => new FluxAutoPapierEditViewModel(er), true);
            }
            #endregion Helpers
        }

        #region Variables/Proprietes
        /// <summary>
        /// Created once in the constructor from Query.Model. Its List is shared with m_FicheList,
        /// so both tabs index the same rows.
        /// </summary>
        private readonly FluxAutoPapierListWithVentilateur m_ListWithVentilateur;
        /// <summary>
        /// Typed as the base class; only SelectedFiche is touched here, to clear it before each
        /// search.
        /// </summary>
        private readonly FicheListViewModel m_FicheList;

        /// <summary>
        /// -1 means there is no selection to restore once the current search has completed.
        /// </summary>
        private int m_OldListSelectedIndex = -1;

        #endregion Variables/Proprietes

        #region Constructeurs
        /// <summary>
        /// Wiring order matters: the list must exist before the fiche list that wraps it, and the
        /// handlers are attached before either tab is set.
        /// </summary>
        public FluxAutoPapierAccesViewModel()
            : base((int)TabIndex.List, new FluxAutoQueryViewModel(new FluxAutoQuery()))
        {
            // Fixed title, not changed elsewhere in this class.
            Title = "FluxAuto Papier - Rapport";

            // The list reads the same query model the search form edits, so InternalSearch can
            // pass Query.Model without copying it.
            m_ListWithVentilateur = new FluxAutoPapierListWithVentilateur(Query.Model);
            m_ListWithVentilateur.List.OpenLink += List_OpenLink;
            m_ListWithVentilateur.Ventilateur.Ventilated += Ventilateur_Ventilated;

            // Used only to restore a selection saved in This_PropertyChanged.
            m_ListWithVentilateur.SearchCompleted += List_SearchCompleted;

            // Passes the list itself, not a copy, so a selection made on the list tab is what the
            // fiche tab resolves.
            m_FicheList = new FluxAutoFicheListViewModel(m_ListWithVentilateur.List);
            SetTab((int)TabIndex.List, m_ListWithVentilateur);
            SetTab((int)TabIndex.Fiche, m_FicheList);

            // Listens on the tab container rather than on this class, to catch tab switches made
            // anywhere.
            Tabs.PropertyChanged += This_PropertyChanged;
            // Requests raised by the query form are routed to the inherited Search method.
            Query.RequestSearch = Search;
        }
        #endregion Constructeurs

        #region Methods
        /// <summary>
        /// Every search resets the groupings and forces an ascending sort on IdFichier, both in the
        /// displayed list and in the sort sent to the server, so the two stay in the same order.
        /// </summary>
        protected override void InternalSearch()
        {
            // Cleared first so the fiche tab never keeps a form that belongs to the previous
            // result set.
            InvalidateSelectedFiche();
            m_ListWithVentilateur.Ventilateur.Clear();
            // The inner list must be an InternalList, otherwise this cast throws before any search
            // is sent.
            var descriptions = ((FluxAutoPapierListViewModel.InternalList)m_ListWithVentilateur.List.List).SortDescriptions;
            descriptions.Clear();
            descriptions.Add(new SortDescription("IdFichier", ListSortDirection.Ascending));

            // A single sort parameter on IdFichier, ascending, to match the local SortDescription
            // added just above.
            m_ListWithVentilateur.List.Sort = new[] { new SortParam<FluxAutoOrderBy>
                                                        {
                                                            Sort = FluxAutoOrderBy.IdFichier,
                                                            Descending = false
                                                        }
                                                    };
            // The search runs with the current query model, so any criteria edited in the form
            // apply.
            m_ListWithVentilateur.Search(Query.Model);
        }

        protected override void InvalidateSelectedFiche()
        {
            // Only the selection is cleared; cached forms stay in EntiteViewModelCache.
            m_FicheList.SelectedFiche = null;
        }

        /// <summary>
        /// Goes back to the list tab before resetting, then runs a fresh search.
        /// </summary>
        protected override void Reinit()
        {
            // Switching tabs here can raise This_PropertyChanged. That saves the current row and
            // refreshes the list before the base reset runs, so the search below may restore that
            // row when it completes.
            Tabs.SelectedTab = (int)TabIndex.List;
            base.Reinit();
            // Runs after the base reset, so the new search uses the reset query.
            InternalSearch();
        }
        #endregion Methods

        #region Events
        /// <summary>
        /// Restores the selection saved when the user returned to the list tab, then clears it so
        /// it is applied only once.
        /// </summary>
        public void List_SearchCompleted()
        {
            // Example: the user leaves the list with row 4 selected and comes back, so the saved
            // index is 4. When the search completes, row 4 is reselected and the field returns to
            // -1. A later completion with no tab switch leaves the selection alone.
            if (m_OldListSelectedIndex != -1)
            {
                m_ListWithVentilateur.List.SelectedIndex = m_OldListSelectedIndex;
                m_OldListSelectedIndex = -1;
            }
        }

        private void This_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The property name is compared as a plain string, so any other property change is
            // ignored.
            if (e.PropertyName == "SelectedTab")
            {
                // Any other tab, including Fiche, falls to the else branch.
                if (Tabs.SelectedTab == (int)TabIndex.List)
                {
                    // Saves the selection before RefreshList, because refreshing can reset it; it
                    // is put back when the search completes.
                    m_OldListSelectedIndex = m_ListWithVentilateur.List.SelectedIndex;

                    // to allow a selection entire row
                    m_ListWithVentilateur.List.RefreshList();
                }
                else
                {
                    // The search form is collapsed whenever a tab other than the list is selected.
                    IsQueryExpanded = false;
                }
            }
        }

        #endregion Events
    }

    /// <summary>
    /// Column definitions for the report. Each getter returns a new instance, so a caller can
    /// change one without affecting the others, and none of these columns can be hidden.
    /// </summary>
    public static class FluxAutoPapierColumn
    {
        /// <summary>
        /// ResourceKey is the class name plus the property name; Name holds the French label shown
        /// as written.
        /// </summary>
        public static ColumnDefinition IdFichier
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoPapierColumn.IdFichier",
                    Name = "N° fichier",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }
        public static ColumnDefinition NomFichier
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoPapierColumn.NomFichier",
                    Name = "Nom fichier",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }
        public static ColumnDefinition Fournisseur
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoPapierColumn.Fournisseur",
                    Name = "Fournisseur",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }
        public static ColumnDefinition NbEAN
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoPapierColumn.NbEAN",
                    Name = "Nb EAN",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }
        /// <summary>
        /// The label differs from the property name here, so a search by the displayed text will
        /// not find this property.
        /// </summary>
        public static ColumnDefinition NbEANNouveau
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoPapierColumn.NbEANNouveau",
                    Name = "EAN Crea",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }
        public static ColumnDefinition NbEANMaj
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoPapierColumn.NbEANMaj",
                    Name = "EAN Maj",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }
        public static ColumnDefinition NbEANRejet
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoPapierColumn.NbEANRejet",
                    Name = "EAN Rejet",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }
        /// <summary>
        /// NbEANSupprimesTrouve is labelled "EAN Suppr Maj", while the next column,
        /// NbEANSupprimesNonTrouve, is labelled "EAN Suppr Crea".
        /// </summary>
        public static ColumnDefinition NbEANSupprimesTrouve
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoPapierColumn.NbEANSupprimesTrouve",
                    Name = "EAN Suppr Maj",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }
        public static ColumnDefinition NbEANSupprimesNonTrouve
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoPapierColumn.NbEANSupprimesNonTrouve",
                    Name = "EAN Suppr Crea",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }
        /// <summary>
        /// The label ends with a literal question mark, which is part of the displayed text.
        /// </summary>
        public static ColumnDefinition NbMarquesInconnue
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoPapierColumn.NbMarquesInconnue",
                    Name = "EAN Marque ?",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }
        public static ColumnDefinition NbEANHorsFiltre
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoPapierColumn.NbEANHorsFiltre",
                    Name = "EAN hors filtre",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }
        public static ColumnDefinition NbMarquesNonActives
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoPapierColumn.NbMarquesNonActives",
                    Name = "Marque inactive",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }
        public static ColumnDefinition NbEANWelnolia
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoPapierColumn.NbEANWelnolia",
                    Name = "EAN Welnolia",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }
        /// <summary>
        /// The property name and the label are unrelated words, so go by the property name when
        /// mapping data.
        /// </summary>
        public static ColumnDefinition QuandLivraison
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoPapierColumn.QuandLivraison",
                    Name = "Livraison",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }
        /// <summary>
        /// Labelled "FluxAuto" rather than with a word taken from the property name; the resource
        /// key still follows the property name.
        /// </summary>
        public static ColumnDefinition QuandImport
        {
            get
            {
                return new ColumnDefinition
                {
                    ResourceKey = "FluxAutoPapierColumn.QuandImport",
                    Name = "FluxAuto",
                    IsVisible = true,
                    CanBeInvisible = false
                };
            }
        }
    }
}
