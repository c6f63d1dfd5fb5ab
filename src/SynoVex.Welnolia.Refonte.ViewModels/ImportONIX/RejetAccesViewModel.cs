/*
 * Builds the search screen for rejected import movements. The first tab holds a results list with
 * a breakdown panel, and the second tab holds a per-record sheet view that pages over that same
 * list. Searching clears the current sheet and the breakdown before running the query. Re-sorting
 * the list moves the selection back to the first row and clears the sheet, so the sheet never
 * shows a record from the old order.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.Search.ImportONIX;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;

namespace SynoVex.Welnolia.Refonte.ViewModels.ImportONIX
{
    public class RejetAccesViewModel : AccessViewModel<RejetQueryViewModel, MouvementQuery>
    {
        #region FicheListViewModel
        private class RejetFicheListViewModel : FicheListViewModel
        {
            public RejetFicheListViewModel(CommonListViewModel resultList)
                : base(resultList)
            { }

            /// <summary>
            /// The new modifier hides the base member, so this true value is seen only through a
            /// reference typed as RejetFicheListViewModel.
            /// </summary>
            public new bool DesactivateAutoFocusInProgressWindow { get { return true; } }

            public override string PagerPrefix
            {
                get { return "Rejet"; }
            }

            protected override object GetSelectedFiche(int selectedFicheIndex)
            {
                // selectedFicheIndex counts from 1: index 1 reads list row 0.
                var rejetLine = ((RejetListViewModel)m_ResultList)[selectedFicheIndex - 1];
                // An empty row gives null instead of a headered synthesis.
                return rejetLine != null ? rejetLine.EntiteReference.GetHeaderedSynthese() : null;
            }
        }
        #endregion FicheListViewModel

        #region constructeurs
        public RejetAccesViewModel()
            : base(0, new RejetQueryViewModel(new MouvementQuery()))
        {
            Title = "Import - Liste à traiter";
            // The list is built from the same Query.Model that InternalSearch later searches with.
            m_ListWithVentilateur = new RejetListWithVentilateur(Query.Model);
            m_ListWithVentilateur.List.OpenLink += List_OpenLink;
            m_ListWithVentilateur.Ventilateur.Ventilated += Ventilateur_Ventilated;
            m_FicheList = new RejetFicheListViewModel(m_ListWithVentilateur.List);
            SetTab(0, m_ListWithVentilateur);
            SetTab(1, m_FicheList);
            // Hooked last, once both tabs exist, because the handler touches both the list and the
            // sheet.
            m_ListWithVentilateur.List.PropertyChanged += List_PropertyChanged;
        }
        #endregion constructeurs

        #region methodes
        void List_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Sort")
            {
                m_ListWithVentilateur.List.SelectedIndex = 0;
                InvalidateSelectedFiche();
            }
        }
        protected override void InternalSearch()
        {
            InvalidateSelectedFiche();
            // The sheet and the breakdown are both cleared before the new search runs.
            m_ListWithVentilateur.Ventilateur.Clear();
            m_ListWithVentilateur.Search(Query.Model);
        }
        protected override void InvalidateSelectedFiche()
        {
            m_FicheList.SelectedFiche = null;
        }
        #endregion methodes
        #region attributs
        private readonly RejetListWithVentilateur m_ListWithVentilateur;
        private readonly RejetFicheListViewModel m_FicheList;
        #endregion attributs
    }

}
