/*
 * Edits an Adresse in place for a bound form. Each editable property reads and writes the wrapped
 * address directly and raises a change notification only when the new value differs. Through
 * IDataErrorInfo, the form requires an address type, a non-blank city and a non-zero country.
 * BeginEdit snapshots the address and CancelEdit writes that snapshot back, so BeginEdit must run
 * before any CancelEdit. The constructor fills the address-type selection and the lookup lists
 * from the shared InstanceData reference data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
    public class AdresseEditViewModel : ViewModelBase, IDataErrorInfo, IEditableObject
    {
        #region Member	Variables
        
        /// <summary>
        /// Snapshot taken by BeginEdit and read back by CancelEdit; it stays null until the first
        /// BeginEdit, so a CancelEdit before that throws NullReferenceException.
        /// </summary>
        private Adresse m_AdresseBackup;

        /// <summary>
        /// The address being edited. Setters write straight into it, so it already holds every
        /// change before EndEdit or CancelEdit is called.
        /// </summary>
        private readonly Adresse m_Adresse;

        private CheckedIdCollectionViewModelShort m_IdTypeAdresseSet;

        public CheckedIdCollectionViewModelShort IdTypeAdresseSet
        {
            get { return m_IdTypeAdresseSet; }
            // The handler is detached from the old collection before being attached to the new
            // one, so a replaced collection stops relaying its IdCollection changes here.
            private set
            {
                if (m_IdTypeAdresseSet != null)
                {
                    m_IdTypeAdresseSet.PropertyChanged -= IdTypeAdresseSet_PropertyChanged;
                }
                m_IdTypeAdresseSet = value;
                if (m_IdTypeAdresseSet != null)
                {
                    m_IdTypeAdresseSet.PropertyChanged += IdTypeAdresseSet_PropertyChanged;
                }
                OnPropertyChanged("IdTypeAdresseSet");
            }
        }

        public string ComplementsLocalisation
        {
            get { return m_Adresse.ComplementsLocalisation; }
            set
            {
                // String != compares by value, so assigning the same text again neither writes to
                // the model nor raises PropertyChanged; every setter below follows this pattern.
                if (value != m_Adresse.ComplementsLocalisation)
                {
                    m_Adresse.ComplementsLocalisation = value;
                    OnPropertyChanged("ComplementsLocalisation");
                }
            }
        }

        public string NumeroVoie
        {
            get { return m_Adresse.NumeroVoie; }
            set
            {
                if (value != m_Adresse.NumeroVoie)
                {
                    m_Adresse.NumeroVoie = value;
                    OnPropertyChanged("NumeroVoie");
                }
            }
        }

        public Int16 IdTypeVoie
        {
            get { return m_Adresse.IdTypeVoie; }
            set
            {
                if (value != m_Adresse.IdTypeVoie)
                {
                    m_Adresse.IdTypeVoie = value;
                    OnPropertyChanged("IdTypeVoie");
                }
            }
        }

        /// <summary>
        /// Lookup entries offered for IdTypeVoie, assigned once from the shared reference data in
        /// the constructor.
        /// </summary>
        public IList<IdLibelle<Int16>> TypeVoieList { get; private set; }

        public string NomVoie
        {
            get { return m_Adresse.NomVoie; }
            set
            {
                if (value != m_Adresse.NomVoie)
                {
                    m_Adresse.NomVoie = value;
                    OnPropertyChanged("NomVoie");
                }
            }
        }

        public string ComplementsAdresse
        {
            get { return m_Adresse.ComplementsAdresse; }
            set
            {
                if (value != m_Adresse.ComplementsAdresse)
                {
                    m_Adresse.ComplementsAdresse = value;
                    OnPropertyChanged("ComplementsAdresse");
                }
            }
        }

        public string CodePostal
        {
            get { return m_Adresse.CodePostal; }
            set
            {
                if (value != m_Adresse.CodePostal)
                {
                    m_Adresse.CodePostal = value;
                    OnPropertyChanged("CodePostal");
                }
            }
        }

        public string Ville
        {
            get { return m_Adresse.Ville; }
            set
            {
                if (value != m_Adresse.Ville)
                {
                    m_Adresse.Ville = value;
                    OnPropertyChanged("Ville");
                }
            }
        }

        public string DepartementEtatProvince
        {
            get { return m_Adresse.DepartementEtatProvince; }
            set
            {
                if (value != m_Adresse.DepartementEtatProvince)
                {
                    m_Adresse.DepartementEtatProvince = value;
                    OnPropertyChanged("DepartementEtatProvince");
                }
            }
        }

        /// <summary>
        /// The value 0 means no country is chosen, and the indexer reports it as the missing "pays"
        /// field.
        /// </summary>
        public int IdLocalitePays
        {
            get { return m_Adresse.IdLocalitePays; }
            set
            {
                if (value != m_Adresse.IdLocalitePays)
                {
                    m_Adresse.IdLocalitePays = value;
                    OnPropertyChanged("IdLocalitePays");
                }
            }
        }

        /// <summary>
        /// Country choices for IdLocalitePays, taken from the global NationaliteList.
        /// </summary>
        public IList<IdLibelle<int>> PaysList { get; private set; }

        public DateTime? DateValiditeDebut
        {
            get { return m_Adresse.DateValiditeDebut; }
            set
            {
                // Nullable comparison is lifted: two nulls are equal and null differs from any
                // date, so clearing an already empty date raises nothing.
                if (value != m_Adresse.DateValiditeDebut)
                {
                    m_Adresse.DateValiditeDebut = value;
                    OnPropertyChanged("DateValiditeDebut");
                }
            }
        }

        public DateTime? DateValiditeFin
        {
            get { return m_Adresse.DateValiditeFin; }
            set
            {
                if (value != m_Adresse.DateValiditeFin)
                {
                    m_Adresse.DateValiditeFin = value;
                    OnPropertyChanged("DateValiditeFin");
                }
            }
        }
        #endregion Member Variables

        #region IDataErrorInfo

        /// <summary>
        /// Built by ConcatenatedColumnErrors over the same three column names that the indexer
        /// validates.
        /// </summary>
        public string Error
        {
            get
            {
                return this.ConcatenatedColumnErrors(
                    "IdTypeAdresseSet",
                    "Ville",
                    "IdLocalitePays"
                );
            }
        }

        /// <summary>
        /// Returns a message for an invalid column and null otherwise, including for any column
        /// name not listed in the switch.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "IdTypeAdresseSet":
                        // The type counts as given only when the selection collection reports
                        // HasValue.
                        if (!IdTypeAdresseSet.HasValue)
                        {
                            return "Champ type d'adresse obligatoire";
                        }
                        break;
                    case "Ville":
                        if (Ville.IsNullOrWhiteSpace()) { return "Champ ville obligatoire"; }
                        break;
                    case "IdLocalitePays":
                        // Zero is the unset country id, so an untouched form fails here.
                        if (IdLocalitePays == 0) { return "Champ pays obligatoire"; }
                        break;
                }
                return null;
            }
        }

        #endregion IDataErrorInfo

        #region IEditableObject

        public	void BeginEdit()
        {
            // The copy leaves out the telecoordonnees. CancelEdit only restores the scalar fields
            // copied below, so that omission does not affect a cancel.
            m_AdresseBackup = Adresse.CreateCopyWithoutTelecoordonnees(m_Adresse);
        }

        public	void CancelEdit()
        {
            // Values go straight into the model, bypassing the properties, so a cancel raises no
            // PropertyChanged and bound views are not told the values reverted.
            m_Adresse.IdTypeAdresse = m_AdresseBackup.IdTypeAdresse;
            m_Adresse.ComplementsLocalisation = m_AdresseBackup.ComplementsLocalisation;
            m_Adresse.NumeroVoie = m_AdresseBackup.NumeroVoie;
            m_Adresse.IdTypeVoie = m_AdresseBackup.IdTypeVoie;
            m_Adresse.NomVoie = m_AdresseBackup.NomVoie;
            m_Adresse.ComplementsAdresse = m_AdresseBackup.ComplementsAdresse;
            m_Adresse.CodePostal = m_AdresseBackup.CodePostal;
            m_Adresse.Ville = m_AdresseBackup.Ville;
            m_Adresse.DepartementEtatProvince = m_AdresseBackup.DepartementEtatProvince;
            m_Adresse.IdLocalitePays = m_AdresseBackup.IdLocalitePays;
            m_Adresse.DateValiditeDebut = m_AdresseBackup.DateValiditeDebut;
            m_Adresse.DateValiditeFin = m_AdresseBackup.DateValiditeFin;
        }

        /// <summary>
        /// Nothing to commit, because edits were applied to the model as they were made. The backup
        /// is left in place.
        /// </summary>
        public void	EndEdit()
        {
        }
        #endregion	IEditableObject
        
        #region Constructors

        public AdresseEditViewModel(Adresse adresse)
        {
            // The constructor reads adresse.IdTypeAdresse below, so a null adresse throws here at
            // construction.
            m_Adresse = adresse;

            var iData = InstanceData.Instance;

            // Entries whose Id is 0 are excluded from the checkable address types.
            var typeAdresseList = iData.MoyenDeLiaison.TypeAdresseList
                .Where(il => il.Id != default(Int16))
                .ToList();
            // Assigned through the private setter, so the PropertyChanged subscription that relays
            // selection changes is set up here.
            IdTypeAdresseSet = new CheckedIdCollectionViewModelShort(m_Adresse.IdTypeAdresse, typeAdresseList, true)
                                   {MaxContentLibelles = int.MaxValue};

            TypeVoieList = iData.MoyenDeLiaison.TypeVoieList;
            PaysList = iData.Global.NationaliteList;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Only IdCollection changes are relayed, as a change of IdTypeAdresseSet, so bound views
        /// re-read that property and its validation message.
        /// </summary>
        private void IdTypeAdresseSet_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IdCollection")
            {
                OnPropertyChanged("IdTypeAdresseSet");
            }
        }

        #endregion

    }
}
