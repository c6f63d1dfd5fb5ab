/*
 * Presents a list of brand references for selection and requires that one be chosen unless the
 * user states that there is none. Each entry is wrapped in MarqueItem to expose its label.
 * SelectedValue holds the chosen reference, and NoSelection and HasSelection are two views of one
 * flag that the IDataErrorInfo members consult.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class MarqueChooserViewModel : ViewModelBase, IDataErrorInfo
    {
        private readonly ObservableCollection<MarqueItem> m_List;
        private EntiteReferenceLibelle m_SelectedValue;
        private bool m_NoSelection;

        public bool NoSelection
        {
            get { return m_NoSelection; }
            set
            {
                if (value != m_NoSelection)
                {
                    m_NoSelection = value;
                    OnPropertyChanged("NoSelection");
                    // HasSelection is derived from NoSelection, so both are announced together.
                    OnPropertyChanged("HasSelection");
                }
            }
        }

        public bool HasSelection
        {
            get { return !NoSelection; }
            // Setting HasSelection stores the inverse in NoSelection, which raises both
            // notifications.
            set { NoSelection = !value; }
        }

        public MarqueChooserViewModel(IEnumerable<EntiteReferenceLibelle> list)
        {
            // The entries are copied once, so later changes to the source sequence do not appear
            // here.
            m_List = new ObservableCollection<MarqueItem>();
            foreach (EntiteReferenceLibelle erl in list)
            {
                m_List.Add(new MarqueItem(erl));
            }
            m_SelectedValue = null;
        }

        public class MarqueItem : ViewModelBase
        {
            private readonly EntiteReferenceLibelle m_EntiteReferenceLibelle;

            public MarqueItem(EntiteReferenceLibelle erl)
            {
                m_EntiteReferenceLibelle = erl;
            }

            public EntiteReferenceLibelle EntiteReferenceLibelle
            {
                get { return m_EntiteReferenceLibelle; }
            }

            public string Libelle
            {
                get { return m_EntiteReferenceLibelle.Libelle; }
            }
        }

        public ObservableCollection<MarqueItem> List
        {
            get { return m_List; }
        }

        public EntiteReferenceLibelle SelectedValue
        {
            get
            {
                return m_SelectedValue;
            }
            set
            {
                if (value != m_SelectedValue)
                {
                    m_SelectedValue = value;
                    OnPropertyChanged("SelectedValue");
                }
            }
        }

        /// <summary>
        /// The whole object is invalid exactly when SelectedValue is.
        /// </summary>
        public string Error
        {
            get { return this["SelectedValue"]; }
        }

        public string this[string columnName]
        {
            get
            {
                // An error is returned only for SelectedValue, and only when a selection is
                // expected but none is made; when NoSelection is true a null value is accepted.
                if ((columnName == "SelectedValue") && (NoSelection == false) && (m_SelectedValue == null))
                {
                    return "Le choix d'une marque est obligatoire";
                }
                return null;
            }
        }
    }
}
