/*
 * Quick search screen for subject headings. A shared query model feeds a result list with a
 * ventilator on one tab and a fiche viewer over the same results on another. A search clears the
 * shown fiche and the ventilator and then runs the query, and a refresh of the list does the same
 * with the stored query. Pages of results are fetched from the matière service together with their
 * ventilation. A change of sort puts the selection back on the first line and clears the fiche.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Combined;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Matiere;
using System;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
    public class MatiereAccesViewModel : AccessViewModel<RapideQueryViewModel, MatiereQuery>
    {
        #region Contenus
        public class MatiereListWithVentilator : ListWithVentilateurViewModel<MatiereQuery, MatiereListViewModel, MatiereListViewModel.MatiereLineViewModel, MatiereListData, MatiereOrderBy, MatiereVentilator, MatiereVentilateurViewModel>
        {
            /// <summary>
            /// Same object as the screen's Query.Model, so a refresh uses whatever the user has
            /// entered since.
            /// </summary>
            private readonly MatiereQuery m_QueryModel;
            public MatiereListWithVentilator(MatiereQuery queryModel)
                : base(new MatiereListViewModel(false, true), new MatiereVentilateurViewModel(queryModel))
            {
                m_QueryModel = queryModel;
                List.Refreshing += List_Refreshing;
            }
            /// <summary>
            /// The ventilator is cleared before searching again, so nothing from the previous
            /// search is left in it.
            /// </summary>
            private bool List_Refreshing()
            {
                Ventilateur.Clear();
                Search(m_QueryModel);
                return true;
            }
            protected override VentilatedResultList<MatiereListData, MatiereVentilator> LoadAndVentilate(MatiereQuery query, int startIndex)
            {
                string methodName = "Matiere/AccesRapide/Rechercher";
                // Missing TraceLog or TraceLogPath settings fall back to empty strings, and the
                // trace wraps the service call.
                WelnoliaUtility.TraceIt ti = new WelnoliaUtility.TraceIt(System.Configuration.ConfigurationManager.AppSettings["TraceLog"] ?? "", this, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Configuration.ConfigurationManager.AppSettings["TraceLogPath"] ?? "", methodName);
                ti.BeginTrace();

                VentilatedResultList<MatiereListData, MatiereVentilator> retour;
                using (var service = ClientLayer.Services.ServiceFactory.CreateService<ServiceContracts.IMatiereService>())
                {
                    // Asks for one cache block starting at startIndex, sorted by the list's
                    // current sort. The using block disposes the service once the call returns.
                    retour = service.Proxy.SearchAndVentilate(query, List.Sort, startIndex, List.List.NumItemsPerCacheBlock);
                }

                ti.EndTrace();
                return retour;
            }
        }
        private class MatiereFicheListViewModel : FicheListViewModel
        {
            public MatiereFicheListViewModel(CommonListViewModel resultList)
                : base(resultList)
            {
            }

            public override string PagerPrefix
            {
                get { return "Matières"; }
            }
            protected override object GetSelectedFiche(int selectedFicheIndex)
            {
                MatiereListViewModel.MatiereLineViewModel lineViewModel = ((MatiereListViewModel)m_ResultList)[selectedFicheIndex - 1];
                if (lineViewModel != null)
                {
                    return lineViewModel.EntiteReference.GetHeaderedSynthese();
                }
                return null;
            }
        }
        #endregion Contenus

        private readonly MatiereListWithVentilator m_ListWithVentilateur;
        private readonly FicheListViewModel m_FicheList;
        public MatiereAccesViewModel()
            : base(Constants.Systeme.TypeRequeteSauvee.Matiere, new RapideQueryViewModel(new MatiereQuery(), false))
        {
            Title = "Matière - Rapide";

            m_ListWithVentilateur = new MatiereListWithVentilator(Query.Model);
            m_ListWithVentilateur.List.OpenLink += List_OpenLink;
            m_ListWithVentilateur.Ventilateur.Ventilated += Ventilateur_Ventilated;
            // The fiche view works over the same result list as the list tab, so both show the
            // same results.
            m_FicheList = new MatiereFicheListViewModel(m_ListWithVentilateur.List);

            SetTab((int)TabIndex.Liste, m_ListWithVentilateur);
            SetTab((int)TabIndex.Fiche, m_FicheList);
            m_ListWithVentilateur.List.PropertyChanged += List_PropertyChanged;
        }
        void List_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Sort")
            {
                // After a re-sort the old position points at a different heading, so the selection
                // returns to the first line and the shown fiche is dropped.
                m_ListWithVentilateur.List.SelectedIndex = 0;
                InvalidateSelectedFiche();
            }
        }
        protected override void InternalSearch()
        {
            InvalidateSelectedFiche();
            m_ListWithVentilateur.Ventilateur.Clear();
            m_ListWithVentilateur.Search(Query.Model);
        }
        protected override void InvalidateSelectedFiche()
        {
            m_FicheList.SelectedFiche = null;
        }
    }
}
