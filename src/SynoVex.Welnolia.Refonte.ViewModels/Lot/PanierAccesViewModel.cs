/*
 * Drives the panier access screen, which has two tabs: tab 0 shows a ventilated result list and
 * tab 1 shows a fiche view that opens a PanierEditViewModel for the chosen line. The constructor
 * builds both tabs, wires the list, ventilator and tab events, then runs a first search. Two
 * fields carry state from one search to the point where it completes, and each goes back to -1
 * once used. m_IdPanierCreated, set by CreerPanier, makes InternalSearch sort by IdPanier, and
 * makes List_SearchCompleted select row 0 and move to tab 1. m_OldListSelectedIndex is saved on
 * return to tab 0 and restored after the refresh.
 */
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Lot;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using System.ComponentModel;
using System;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;

namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    public class PanierAccesViewModel : AccessViewModel<PanierRapideQueryViewModel, PanierQuery>
    {
        private readonly PanierListWithVentilator m_ListWithVentilateur;
	    private readonly FicheListViewModel m_FicheList;
        /// <summary>
        /// Creation permission as last returned by the domain service; it is refreshed on every
        /// InternalSearch.
        /// </summary>
        private bool m_CanCreerPanier;

        private class PanierFicheListViewModel : FicheListViewModel
        {
            public PanierFicheListViewModel(CommonListViewModel resultList)
                : base(resultList)
            {
            }

            public bool DesactivateAutoFocusInProgressWindow
            {
                get
                {
                    return true;
                }
            }

            public override string PagerPrefix
            {
                get
                {
                    return "Paniers";
                }
            }
  
            protected override object GetSelectedFiche(int selectedFicheIndex)
            {
                // selectedFicheIndex is 1-based: fiche 1 maps to result row 0.
                PanierListViewModel.PanierLineViewModel selectedItem = ((PanierListViewModel)m_ResultList)[selectedFicheIndex - 1];
                if (selectedItem != null)
                    return new PanierEditViewModel(selectedItem.EntiteReference);
                else
                    return null;
            }
        }

        #region Constructor

        public PanierAccesViewModel()
            : this(false)
        {
        }

        public PanierAccesViewModel(bool viewCurrent)
            : base(0, 
            new PanierRapideQueryViewModel(new PanierQuery()))
        {
            Title = "Panier";

            // The list searches with Query.Model, the same query object the quick query panel
            // edits.
            m_ListWithVentilateur = new PanierListWithVentilator(Query.Model);


            m_ListWithVentilateur.List.OpenLink += new CommonListViewModel.OpenLinkDelegate(List_OpenLink);
            m_ListWithVentilateur.Ventilateur.Ventilated += new VentilateurViewModel.VentilateDelegate(Ventilateur_Ventilated);
            m_ListWithVentilateur.SearchCompleted += List_SearchCompleted;
            m_FicheList = new PanierFicheListViewModel(m_ListWithVentilateur.List);
            
            SetTab(0, m_ListWithVentilateur);
            SetTab(1, m_FicheList);
            
            CreerPanierCommand = new DelegateCommand(CreerPanier, CanCreerPanier);

            Tabs.PropertyChanged += new PropertyChangedEventHandler(Tabs_PropertyChanged);
            m_ListWithVentilateur.List.PropertyChanged += new PropertyChangedEventHandler(List_PropertyChanged);
            InternalSearch();
        }

        void List_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A new sort changes which panier sits at each row, so the selection goes back to row
            // 0 and the open fiche is dropped.
            if (e.PropertyName == "Sort")
            {
                m_ListWithVentilateur.List.SelectedIndex = 0;
                InvalidateSelectedFiche();
            }
        }

        #endregion Constructor

        #region Internal behavior

        protected override void InternalSearch()
        {
            InvalidateSelectedFiche();

            // Ventilator counts are cleared before each search.
            m_ListWithVentilateur.Ventilateur.Clear();

            // Le panier vient d'être ajouté
            if (m_IdPanierCreated != -1)
            {
                // On fait le tri sur idPanier pour que le premier élément de la liste soit celui ajouté
                // ainsi on est certain de l'avoir sélectionné
                System.ComponentModel.SortDescriptionCollection sortDescriptionList = m_ListWithVentilateur.List.List.SortDescriptions;
                sortDescriptionList.Clear();
                sortDescriptionList.Add(new System.ComponentModel.SortDescription("IdPanier", System.ComponentModel.ListSortDirection.Ascending));
                // Both the view's SortDescriptions and the list's Sort are set to IdPanier
                // ascending, so the two stay in step.
                m_ListWithVentilateur.List.Sort = new SortParam<PanierOrderBy>[] { new SortParam<PanierOrderBy> { Sort = PanierOrderBy.IdPanier, Descending = false } };
            }

            m_ListWithVentilateur.Search(Query.Model);

            // CanCreerPanier reads this value, so the command's availability follows the latest
            // search.
            using (var sh = ServiceFactory.CreateService<ILotDomainService>())
                m_CanCreerPanier = sh.Proxy.CanCreatePanier();
        }

        protected override void InvalidateSelectedFiche()
        {
            m_FicheList.SelectedFiche = null;
        }

        public void List_SearchCompleted()
        {
            // Le panier vient d'être modifié et donc enregistré, on remet l'index de la liste à l'ancienne valeur
            if (m_OldListSelectedIndex != -1)
            {
                // The saved index is restored first. If a panier was just created, the block below
                // overrides it with row 0.
                m_ListWithVentilateur.List.SelectedIndex = m_OldListSelectedIndex;
                m_OldListSelectedIndex = -1;
            }
            // Le panier vient d'être ajouté
            if (m_IdPanierCreated != -1)
            {
                // On sélection le premier panier de la liste : celui ajouté
                m_ListWithVentilateur.List.SelectedIndex = 0;
                // Switching to tab 1 opens the new panier's fiche right away.
                Tabs.SelectedTab = 1;
                m_IdPanierCreated = -1;
            }
        }

        #endregion Internal behavior

        #region Commands

        public ICommand CreerPanierCommand { get; private set; }

        int m_IdPanierCreated = -1;//Id du dernier panier créé.
        int m_OldListSelectedIndex = -1;//Index du panier sélectionné dans la liste.
        /// <summary>
        /// Création d'un panier vierge
        /// </summary>
        private void CreerPanier()
        {
            using (var sh = ServiceFactory.CreateService<ILotDomainService>())
                m_IdPanierCreated=sh.Proxy.CreatePanier();

            InternalSearch();
        }

        private bool CanCreerPanier()
        {
            // Creation is allowed only when the service permits it and the list tab is showing.
            return m_CanCreerPanier && Tabs.SelectedTab == 0;
        }

        void Tabs_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "SelectedTab" && Tabs.SelectedTab == 0)
            {
                // The index is saved before RefreshList, so List_SearchCompleted can put the same
                // row back once the refreshed results arrive.
                m_OldListSelectedIndex = m_ListWithVentilateur.List.SelectedIndex;
                m_ListWithVentilateur.List.RefreshList(); 
            }
        }
        #endregion Commands
    }
}
