/*
 * Search screen whose query comes from an uploaded file. Searching is allowed once the query holds
 * a value, while saving and loading are turned off. A search first lets the query process the
 * file, then clears the selected detail, empties the ventilator and runs the list search on the
 * same query model. Two tabs share one result list: the ventilated list and a detail view that
 * reads lines from it.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class SearchByFileUploadAccessViewModel
        : AccessViewModel<FileUploadQueryViewModel, EnregistrementQuery>
    {
        private readonly EnregistrementListWithVentilator m_ListWithVentilateur;
        private readonly FicheListViewModel m_FicheList;

        protected override bool CanSearch()
        {
            return Query.HasValue;
        }

        protected override bool CanSave()
        {
            return false ;
        }

        protected override bool CanLoad()
        {
            return false;
        }

        protected override void InternalSearch()
        {
            // The search runs in the callback, so it uses the query model after the file has been
            // processed; clearing the detail and the ventilator first keeps them from showing the
            // previous file's results.
            Query.ProcessFile(() =>
                                {
                                    InvalidateSelectedFiche();
                                    m_ListWithVentilateur.Ventilateur.Clear();
                                    m_ListWithVentilateur.Search(Query.Model);
                                });
        }

        public SearchByFileUploadAccessViewModel()
            : base(1,
                   new FileUploadQueryViewModel(EnregistrementQuery.CreateSingle()))
        {
            Title = "Enregistrement - Recherche Fichier";

            // The list is built on Query.Model, the same object that file processing fills and the
            // search receives.
            m_ListWithVentilateur = new EnregistrementListWithVentilator(false, Query.Model);
            m_ListWithVentilateur.List.OpenLink += List_OpenLink;
            m_ListWithVentilateur.Ventilateur.Ventilated += Ventilateur_Ventilated;

            // The detail tab reads from this same list instance, so the list's selection and order
            // decide which record it shows.
            m_FicheList = new EnregistrementFicheListViewModel(m_ListWithVentilateur.List);

            SetTab(0, m_ListWithVentilateur);
            SetTab(1, m_FicheList);

            m_ListWithVentilateur.List.PropertyChanged += List_PropertyChanged ;
        }

        private void List_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Sort")
            {
                // After a re-sort, the selection goes back to the first line and the detail is
                // cleared, since positions in the list have changed.
                m_ListWithVentilateur.List.SelectedIndex = 0 ;
                InvalidateSelectedFiche() ;
            }
        }

        protected override void InvalidateSelectedFiche()
        {
            m_FicheList.SelectedFiche = null ;
        }

        private class EnregistrementFicheListViewModel : FicheListViewModel
        {
            public EnregistrementFicheListViewModel(CommonListViewModel resultList) : base(resultList) { }

            public override string PagerPrefix { get { return "Enregistrements" ; } }

            protected override object GetSelectedFiche(int selectedFicheIndex)
            {
                EnregistrementLineViewModel line = ((EnregistrementListViewModel) m_ResultList)[selectedFicheIndex - 1] ;
                return line == null ? (object) null : line.EntiteReference.GetHeaderedSynthese() ;
            }
        }
    }
}
