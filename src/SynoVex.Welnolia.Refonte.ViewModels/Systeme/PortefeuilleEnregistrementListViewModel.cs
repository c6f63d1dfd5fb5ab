/*
 * Panel listing the records of one entity for one month, filtered by one of three kinds. The
 * constructor builds the title and tooltip, then a single-parameter query restricted to the
 * entity's id, to the kind's filter and to an availability range covering the month. The search
 * runs on the first Activate and is not rerun once a search has finished. IsMatch compares a tuple
 * of entity, month and kind, the same shape the portfolio counter commands pass when they ask for
 * this panel.
 */
using System;
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Portefeuille;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Systeme
{
    public class PortefeuilleEnregistrementListViewModel : AccessPanelViewModel
    {
        private readonly EnregistrementListWithVentilator m_ListWithVentilateur;
        private readonly EnregistrementQuery m_QueryModel;
        private bool m_FirstSearchCompleted;
        private readonly EntiteReferenceLibelle m_EntiteReferenceLibelle;
        private readonly PortefeuilleColHeaderViewModel m_YearMonth;
        private readonly string m_Kind;
        /// <summary>
        /// The identity of this panel, compared in IsMatch.
        /// </summary>
        private readonly Tuple<EntiteReference, YearMonth, Kind> m_Key;

        public enum Kind
        {
            AParaitre,
            Paru,
            AvecImage
        }

        public PortefeuilleEnregistrementListViewModel(EntiteReferenceLibelle entiteReferenceLibelle, YearMonth yearMonth, Kind kind)
        {
            m_Key = Tuple.Create(entiteReferenceLibelle.EntiteReference, yearMonth, kind);
            Title = entiteReferenceLibelle.Libelle + ": ";
            // Sets the title suffix and the kind label shown through KindLibelle.
            switch (kind)
            {
                case Kind.AParaitre:
                    Title += "Enregistrements AP";
                    m_Kind = "A Paraitre";
                    break;
                case Kind.AvecImage:
                    Title += "Enregistrements avec image";
                    m_Kind = "Avec Image";
                    break;
                case Kind.Paru:
                    Title += "Enregistrements Parus";
                    m_Kind = "Parus";
                    break;
            }
            // The tooltip adds the month label to the title.
            ToolTip = Title + ", " + PortefeuilleColHeaderViewModel.GetLabel(yearMonth);
            m_EntiteReferenceLibelle = entiteReferenceLibelle;
            m_YearMonth = new PortefeuilleColHeaderViewModel(yearMonth);

            m_QueryModel = Search.Enregistrement.EnregistrementQuery.CreateSingle();
            // The filters are set on the first parameter set of m_QueryModel, the query later
            // passed to Search.
            var enregistrementQuery = m_QueryModel.Parameters[0];
            m_ListWithVentilateur = new EnregistrementListWithVentilator(true, m_QueryModel);
            m_ListWithVentilateur.PropertyChanged += ListWithVentilateur_PropertyChanged;
            m_ListWithVentilateur.List.OpenLink += List_OpenLink;
            // Restricts the search to this entity's id. UseIds turns that id filter on.
            enregistrementQuery.Marque.Ids.Add(entiteReferenceLibelle.EntiteReference.Id);
            enregistrementQuery.Marque.UseIds = true;
            // AParaitre and Paru filter by a lot category id. AvecImage filters on HasCouverture
            // instead and leaves the category unset.
            switch (kind)
            {
                case Kind.AParaitre:
                    enregistrementQuery.IdCategorieLot = 1;
                    break;
                case Kind.Paru:
                    enregistrementQuery.IdCategorieLot = 2;
                    break;
                case Kind.AvecImage:
                    enregistrementQuery.HasCouverture = true;
                    break;
            }
            DateTime start, end;
            // GetRange yields the bounds of the month, which become the availability range.
            yearMonth.GetRange(out start, out end);
            enregistrementQuery.Disponible.Add(new EnregistrementQuery.QueryParameters.Disponibilite(start, end, 74));
        }

        private void List_OpenLink(Welnolia.Refonte.DataContracts.Data.EntiteReferenceLibelle erl)
        {
            // Opening a link in the list opens the entity's sheet for the clicked reference.
            GlobalCommands.CreateEntityFicheCommand.Execute(erl.EntiteReference);
        }


        private void ListWithVentilateur_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A search is counted as complete when IsSearching changes to false.
            if (e.PropertyName == "IsSearching" && !m_ListWithVentilateur.IsSearching)
            {
                m_FirstSearchCompleted = true;
            }
        }

        public override bool IsMatch(object argument)
        {
            // Anything that is not a key tuple of this exact shape, including null, does not
            // match.
            var tuple = argument as Tuple<EntiteReference, YearMonth, Kind>;
            if (tuple == null)
            {
                return false;
            }
            return m_Key.Item1 == tuple.Item1 && (object)m_Key.Item2 == (object)tuple.Item2 && m_Key.Item3 == tuple.Item3;
        }

        public override void Activate()
        {
            base.Activate();
            // Searches only if no search has completed yet and none is running. Later activations
            // keep the existing results.
            if (!m_FirstSearchCompleted && !m_ListWithVentilateur.IsSearching)
            {
                m_ListWithVentilateur.Search(m_QueryModel);
            }
        }

        public EntiteReferenceLibelle EntiteReferenceLibelle
        {
            get
            {
                return m_EntiteReferenceLibelle;
            }
        }

        public PortefeuilleColHeaderViewModel YearMonth
        {
            get
            {
                return m_YearMonth;
            }
        }

        public string KindLibelle
        {
            get
            {
                return m_Kind;
            }
        }

        public EnregistrementListWithVentilator ListWithVentilateur
        {
            get
            {
                return m_ListWithVentilateur;
            }
        }
    }
}
