/*
 * Search screens over sociétés. Results are shown in two tabs: a result list paired with a
 * breakdown (ventilateur) and a fiche view that pages over that same list. A search clears the
 * selected fiche and the breakdown, then loads one cache block of rows plus its breakdown from
 * ISocieteService.SearchAndVentilate. Refreshing the list clears the breakdown and searches again,
 * and a sort change returns to the first row and drops the fiche. Four subclasses fix the
 * saved-query type, query view model, pager prefix and title for the quick, acteur juridique,
 * contact and marque searches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.Search.Societe;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using WelnoliaUtility;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
    #region Société

    public class SocieteAccesViewModel : AccessViewModel<SocieteQueryViewModel, SocieteQuery>
    {
        #region Publics

        /// <summary>
        /// Protected so each subclass can add its own columns to the result list after
        /// construction.
        /// </summary>
        protected readonly SocieteListWithVentilator m_ListWithVentilateur;

        private readonly FicheListViewModel m_FicheList;

        public SocieteAccesViewModel(byte idTypeRequeteSauvee, SocieteQueryViewModel queryViewModel, string pagerPrefix)
            : base(idTypeRequeteSauvee, queryViewModel)
        {
            // Built on the same query model that Query edits, so the breakdown and later refreshes
            // see the user's current criteria.
            m_ListWithVentilateur = new SocieteListWithVentilator(Query.Model);
            m_ListWithVentilateur.List.OpenLink += List_OpenLink;

            m_ListWithVentilateur.Ventilateur.Ventilated += Ventilateur_Ventilated;

            // The fiche view pages over the very list shown in tab 0, so selection and sorting
            // there drive what it can display.
            m_FicheList = new SocieteFicheListViewModel(m_ListWithVentilateur.List, pagerPrefix);

            SetTab(0, m_ListWithVentilateur);
            SetTab(1, m_FicheList);

            m_ListWithVentilateur.List.PropertyChanged += List_PropertyChanged;
        }
        #endregion Publics

        #region Privates
        private void List_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A new sort changes which record sits at each index, so the selection returns to the
            // first row and the open fiche is discarded.
            if (e.PropertyName == "Sort")
            {
                m_ListWithVentilateur.List.SelectedIndex = 0;
                InvalidateSelectedFiche();
            }
        }

        protected override void InternalSearch()
        {
            // Stale state is cleared before the new search so the old fiche and breakdown are
            // never shown beside the new results.
            InvalidateSelectedFiche();
            m_ListWithVentilateur.Ventilateur.Clear();
            m_ListWithVentilateur.Search(Query.Model);
        }

        protected override void InvalidateSelectedFiche()
        {
            m_FicheList.SelectedFiche = null;
        }

        #endregion Privates

        #region Classes
        /// <summary>
        /// Pairs the result list with its breakdown, both built for the same query. It keeps that
        /// query so a refresh requested by the list can reissue it.
        /// </summary>
        public class SocieteListWithVentilator
            : ListWithVentilateurViewModel<SocieteQuery, SocieteListViewModel, SocieteListViewModel.SocieteLineViewModel,
                SocieteListData, SocieteOrderBy, SocieteVentilator, SocieteVentilateurViewModel>
        {
            private SocieteQuery m_QueryModel;

            public SocieteListWithVentilator(SocieteQuery queryModel)
                : base(new SocieteListViewModel(false, true), new SocieteVentilateurViewModel(queryModel))
            {
                m_QueryModel = queryModel;

                List.Refreshing += List_Refreshing;
            }

            /// <summary>
            /// Clears the breakdown, reruns the search with the stored query and answers true to
            /// the list.
            /// </summary>
            private bool List_Refreshing()
            {
                Ventilateur.Clear();
                Search(m_QueryModel);
                return true;
            }

            protected override VentilatedResultList<SocieteListData, SocieteVentilator> LoadAndVentilate(SocieteQuery query, int startIndex)
            {
                TraceIt trace = new TraceIt();
                // Tracing is only set up when more than one entity type is searched. Otherwise the
                // default TraceIt is never begun or ended. Missing TraceLog or TraceLogPath
                // settings fall back to empty strings.
                if (query.IdTypeEntite.Count > 1)
                {
                    string traceCategory = "Societe/AccesRapide/Rechercher";
                    trace = new TraceIt(ConfigurationManager.AppSettings["TraceLog"] ?? "", this, "LoadAndVentilate", ConfigurationManager.AppSettings["TraceLogPath"] ?? "", traceCategory);
                    trace.BeginTrace();
                }
                
                VentilatedResultList<SocieteListData, SocieteVentilator> result;
                // The service proxy is disposed when the using block ends, right after the single
                // call.
                using (var proxy = ClientLayer.Services.ServiceFactory.CreateService<ISocieteService>(null))
                {
                    // Loads one cache block of results from startIndex, with the list's current
                    // sort, together with a breakdown ordered by count.
                    result = proxy.Proxy.SearchAndVentilate(query, List.Sort, startIndex, List.List.NumItemsPerCacheBlock, SynoVex.Welnolia.Refonte.Search.VentilateOrderBy.Count);
                }

                // Same condition as the BeginTrace above, so EndTrace only closes a trace that was
                // started.
                if (query.IdTypeEntite.Count > 1)
                {
                    trace.EndTrace();    
                }
                    
                return result;
            }
        }

        /// <summary>
        /// Fiche view over the société result list, using the pager prefix supplied by the screen.
        /// </summary>
        private class SocieteFicheListViewModel : FicheListViewModel
        {
            private readonly string m_PagerPrefix;

            public SocieteFicheListViewModel(CommonListViewModel resultList, string pagerPrefix)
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
                // selectedFicheIndex is 1-based: fiche 1 reads list row 0. The cast holds because
                // SocieteAccesViewModel always passes its SocieteListViewModel in.
                var dl = ((SocieteListViewModel)m_ResultList)[selectedFicheIndex - 1];
                if (dl != null)
                {
                    // A missing row yields no fiche rather than an exception.
                    return dl.EntiteReference.GetHeaderedSynthese();
                }
                return null;
            }
        }
        #endregion
    }

    #endregion Société
    
    #region Rapide Access
    
    /// <summary>
    /// Quick search across all six entity types, with the extra quick-search columns added once the
    /// base has built the list.
    /// </summary>
    public class RapideAccessViewModel : SocieteAccesViewModel
    {
        public RapideAccessViewModel()
            : base(Constants.Systeme.TypeRequeteSauvee.Societe_Rapide, new RapideQueryViewModel(), "Sociétés")
        {
            Title = "Société - Rapide";
            m_ListWithVentilateur.List.AddColumsForRapide();
        }
    }
    #endregion Rapide Access

    #region Acteur Juridique Access
    
    /// <summary>
    /// Acteur juridique search, adding its specific columns to the result list.
    /// </summary>
    public class ActeurJuridiqueAccessViewModel : SocieteAccesViewModel
    {
        public ActeurJuridiqueAccessViewModel()
            : base(Constants.Systeme.TypeRequeteSauvee.Societe_ActeurJuridique, new ActeurJuridiqueQueryViewModel(), "Acteurs juridiques")
        {
            Title = "Société - Acteur juridique";
            m_ListWithVentilateur.List.AddColumsForActeurJuridique();
        }
    }
    #endregion Acteur Juridique Access

    #region Contact Access
    
    /// <summary>
    /// Contact search using the default result columns.
    /// </summary>
    public class ContactAccessViewModel : SocieteAccesViewModel
    {
        public ContactAccessViewModel()
            : base(Constants.Systeme.TypeRequeteSauvee.Societe_Contact, new ContactQueryViewModel(), "Contacts")
        {
            Title = "Société - Contact";
        }
    }
    #endregion Contact Access

    #region  Marque Access

    /// <summary>
    /// Marque search, whose query view model comes from the Marque namespace.
    /// </summary>
    public class MarqueAccessViewModel : SocieteAccesViewModel
    {				
        public MarqueAccessViewModel() 
            : base(Constants.Systeme.TypeRequeteSauvee.Societe_Marque, new Marque.MarqueQueryViewModel(), "Marques")
        {
            Title = "Société - Marque";
        }
    }
    #endregion Marque Access	
}
