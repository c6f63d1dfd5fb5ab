/*
 * Builds the author search screens. A shared base holds a query, a result list paired with a
 * ventilation tree on tab 0, and a record pager on tab 1 that reads the same list. A search clears
 * the shown record and the ventilator, then runs the query through the list-with-ventilator, which
 * gets rows and ventilation counts from the author service in one call. A list refresh takes the
 * same route with the stored query model, and a sort change moves the selection back to the first
 * row. The four subclasses differ only in saved-query type, query view model, pager prefix and
 * title.
 */
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Auteur;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using WelnoliaUtility;
using System.Configuration;
using System.Reflection;
using SynoVex.Welnolia.Refonte.Constants.Auteur;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
    public class AuteurAccesViewModel : AccessViewModel<AuteurQueryViewModel, AuteurQuery>
    {
        private readonly AuteurListWithVentilator m_ListWithVentilateur;
        private readonly FicheListViewModel m_FicheList;

        public AuteurAccesViewModel(byte idTypeRequeteSauvee, AuteurQueryViewModel queryViewModel, string pagerPrefix)
            : base(idTypeRequeteSauvee, queryViewModel)
        {
            // Built on Query.Model itself, so later refreshes search with whatever the query model
            // holds at that moment.
            m_ListWithVentilateur = new AuteurListWithVentilator(this.Query.Model);
            m_ListWithVentilateur.List.OpenLink += List_OpenLink;
            m_ListWithVentilateur.Ventilateur.Ventilated += Ventilateur_Ventilated;

            // The pager wraps the same list instance, so its selected index maps onto the rows
            // shown on tab 0.
            m_FicheList = new AuteurFicheListViewModel(m_ListWithVentilateur.List, pagerPrefix);
            SetTab(0, m_ListWithVentilateur);
            SetTab(1, m_FicheList);

            m_ListWithVentilateur.List.PropertyChanged += List_PropertyChanged;
        }

        private void List_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A new sort reorders the rows, so the old selection would point at a different
            // author; the first row is selected instead and the shown fiche is dropped.
            if (e.PropertyName == "Sort")
            {
                m_ListWithVentilateur.List.SelectedIndex = 0;
                InvalidateSelectedFiche();
            }
        }

        protected override void InternalSearch()
        {
            // Order matters: the shown fiche and the ventilator are reset before the new search
            // starts.
            InvalidateSelectedFiche();
            m_ListWithVentilateur.Ventilateur.Clear();
            m_ListWithVentilateur.Search(this.Query.Model);
        }

        protected override void InvalidateSelectedFiche()
        {
            m_FicheList.SelectedFiche = null;
        }

        public class AuteurListWithVentilator : ListWithVentilateurViewModel<AuteurQuery, AuteurListViewModel, AuteurListViewModel.AuteurLineViewModel, AuteurListData, AuteurOrderBy, AuteurVentilator, AuteurVentilateurViewModel>
        {
            private readonly AuteurQuery m_QueryModel;

            public AuteurListWithVentilator(AuteurQuery queryModel)
                : base(new AuteurListViewModel(false, true), new AuteurVentilateurViewModel(queryModel))
            {
                m_QueryModel = queryModel;
                this.List.Refreshing += List_Refreshing;
            }

            /// <summary>
            /// Refresh handler: resets the ventilator, searches again with the stored query model,
            /// then returns true to the list.
            /// </summary>
            private bool List_Refreshing()
            {
                Ventilateur.Clear();
                this.Search(m_QueryModel);
                return true;
            }

            protected override VentilatedResultList<AuteurListData, AuteurVentilator> LoadAndVentilate(AuteurQuery query, int startIndex)
            {
                var tt = new TraceIt();
                // Tracing runs only when the query has exactly three categories; otherwise tt
                // stays a default TraceIt that is never started or ended.
                if (query.IdCategorie.Count == 3)
                {
                    var eventName = @"Auteur/AccesRapide/Rechercher";
                    // Missing TraceLog or TraceLogPath settings fall back to empty strings.
                    tt = new TraceIt(ConfigurationManager.AppSettings["TraceLog"] ?? "", this, MethodBase.GetCurrentMethod().Name, ConfigurationManager.AppSettings["TraceLogPath"] ?? "", eventName);
                    tt.BeginTrace();
                }

                VentilatedResultList<AuteurListData, AuteurVentilator> result;
                // One call returns both rows and ventilation counts, using the current list sort,
                // the start index and the list's cache block size, with ventilation entries
                // ordered by count; the proxy is disposed before the result is returned.
                using (var welnoliaService = ServiceFactory.CreateService<IAuteurService>())
                {
                    result = welnoliaService.Proxy.SearchAndVentilate(query, List.Sort, startIndex, List.List.NumItemsPerCacheBlock, VentilateOrderBy.Count);
                }

                // Same test as above, so EndTrace is only paired with a started trace.
                if (query.IdCategorie.Count == 3)
                    tt.EndTrace();

                return result;
            }
        }

        private class AuteurFicheListViewModel : FicheListViewModel
        {
            private readonly string m_PagerPrefix;

            public AuteurFicheListViewModel(CommonListViewModel resultList, string pagerPrefix)
                : base(resultList)
            {
                m_PagerPrefix = pagerPrefix;
            }

            public override string PagerPrefix
            {
                get { return m_PagerPrefix; }
            }

            protected override object GetSelectedFiche(int selectedFicheIndex)
            {
                // The selected index is 1-based: index 1 reads row 0. A null row yields a null
                // fiche.
                var fiche = ((AuteurListViewModel)m_ResultList)[selectedFicheIndex - 1];
                return fiche == null ? null : fiche.EntiteReference.GetHeaderedSynthese();
            }
        }
    }

    /// <summary>
    /// Each concrete screen passes its saved-query type, its own query view model and the pager
    /// prefix, then sets the window title.
    /// </summary>
    public class RapideAccessViewModel : AuteurAccesViewModel
    {
        public RapideAccessViewModel()
            : base(Constants.Systeme.TypeRequeteSauvee.Auteur_Rapide, new RapideQueryViewModel(), "Auteurs")
        {
            Title = "Auteur - Rapide";
        }
    }

    public class CollectiviteAccessViewModel : AuteurAccesViewModel
    {
        public CollectiviteAccessViewModel()
            : base(Constants.Systeme.TypeRequeteSauvee.Auteur_Collectivite, new CollectiviteQueryViewModel(), "Collectivités")
        {
            Title = "Auteur - Collectivité";
        }
    }
    public class CongresAccessViewModel : AuteurAccesViewModel
    {
        public CongresAccessViewModel()
            : base(Constants.Systeme.TypeRequeteSauvee.Auteur_Congres, new CongresQueryViewModel(), "Congrès")
        {
            Title = "Auteur - Congrès";
        }
    }

    public class PersonnePhysiqueAccessViewModel : AuteurAccesViewModel
    {
        public PersonnePhysiqueAccessViewModel()
            : base(Constants.Systeme.TypeRequeteSauvee.Auteur_Personne, new PersonnePhysiqueQueryViewModel(), "Personnes")
        {
            Title = "Auteur - Personne";
        }
    }
}
