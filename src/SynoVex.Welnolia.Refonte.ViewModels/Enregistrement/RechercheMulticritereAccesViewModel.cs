/*
 * Drives the multi-criteria record search screen. The base class holds the query, tab 0 shows the
 * results as a list with a ventilator, and tab 1 shows single-record fiches paged over that same
 * list. A search clears the selected fiche and the ventilator before running the query model, and
 * a change of sort moves the selection back to the first row.
 */
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ViewModels.RechercheControle;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class RechercheMulticritereAccesViewModel : AccessViewModel<MulticritereQueryViewModel, EnregistrementQuery>
    {
        private readonly EnregistrementListWithVentilator m_ListWithVentilateur;
        private readonly FicheListViewModel m_FicheList;

        public RechercheMulticritereAccesViewModel()
            : base(Constants.Systeme.TypeRequeteSauvee.Enregistrement, new MulticritereQueryViewModel(EnregistrementQuery.CreateSingle()))
        {
            Title = "Enregistrement - Recherche multicritère";

            // The list is built on the query model passed to the base; its open-link and
            // ventilation events are wired to List_OpenLink and Ventilateur_Ventilated.
            m_ListWithVentilateur = new EnregistrementListWithVentilator(false, Query.Model);
            m_ListWithVentilateur.List.OpenLink += List_OpenLink;
            m_ListWithVentilateur.Ventilateur.Ventilated += Ventilateur_Ventilated;

            m_FicheList = new EnregistrementFicheListViewModel(m_ListWithVentilateur.List);

            SetTab(0, m_ListWithVentilateur);
            SetTab(1, m_FicheList);

            m_ListWithVentilateur.List.PropertyChanged += List_PropertyChanged;
        }

        private void List_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Sort")
            {
                m_ListWithVentilateur.List.SelectedIndex = 0;
                // The fiche selected in tab 1 is dropped so it does not stay tied to the old
                // order.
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

        private class EnregistrementFicheListViewModel : FicheListViewModel
        {
            public EnregistrementFicheListViewModel(CommonListViewModel resultList) : base(resultList)
            {
            }

            public override string PagerPrefix
            {
                get { return "Enregistrements"; }
            }

            protected override object GetSelectedFiche(int selectedFicheIndex)
            {
                // The fiche index counts from 1 while the list counts from 0, so fiche 1 reads row
                // 0. A null row gives a null fiche instead of a synthesis.
                var selectedItem = ((EnregistrementListViewModel)m_ResultList)[selectedFicheIndex - 1];
                if (selectedItem != null)
                    return selectedItem.EntiteReference.GetHeaderedSynthese();
                return null;
            }
        }
    }
}
