/*
 * Gathers the data to create a Velralor for a particulier: one VelralorCreationParticulier payload
 * is edited through three child view models (the person form, the address with its
 * telecoordinates, and the contact-link list), and saving sends the whole payload to
 * ISocieteDomainService.CreateVelralorParticulier. ClearImplementation builds the payload and the
 * children, and each child's PropertyChanged is relayed under that child's property name so that
 * Error and the indexer are read again. Changes to the form or the address keep the contact list
 * in step: the contact label follows the name, and a first contact is added automatically once
 * both forms are valid and the list is empty. The m_LienContactListInitialized flag makes sure
 * that automatic contact is added at most once per clear.
 */
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ViewModels.Societe;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.WCF;
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Societe;
using SynoVex.Welnolia.Refonte.DataContracts.Data.MoyenDeLiaison;

namespace SynoVex.Welnolia.Refonte.ViewModels.Velralor
{
    public class VelralorCreationParticulierViewModel : FichePartEditViewModelBase
    {
        /// <summary>
        /// The creation payload sent by SaveImplementation and replaced by ClearImplementation; the
        /// child view models are built around its Particulier, Adresse and ContactLienContactList.
        /// </summary>
        private VelralorCreationParticulier m_VelralorCreationParticulier;
        /// <summary>
        /// Lists the payload's Adresse as its only own address; it is passed to LienContactList and
        /// scanned by AdresseTelecoordonnees_PropertyChanged.
        /// </summary>
        private MoyenDeLiaisonData m_MoyenDeLiaisonData;
        /// <summary>
        /// Set once the automatic first contact has been added and only reset by
        /// ClearImplementation, so it stays true even if the user later removes that contact.
        /// </summary>
        private bool m_LienContactListInitialized;

        #region FormulaireParticulier
        private FormulaireParticulierViewModel m_FormulaireParticulier;
        public FormulaireParticulierViewModel FormulaireParticulier
        {
            get { return this.m_FormulaireParticulier; }
            set
            {
                // The handler is detached from the previous child before it is attached to the new
                // one, so a replaced child no longer notifies this view model; removing with a new
                // delegate instance works because delegates with the same target and method
                // compare equal.
                if (this.m_FormulaireParticulier != null)
                    this.m_FormulaireParticulier.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(FormulaireParticulier_PropertyChanged);

                this.m_FormulaireParticulier = value;

                if (this.m_FormulaireParticulier != null)
                    this.m_FormulaireParticulier.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(FormulaireParticulier_PropertyChanged);

                OnPropertyChanged("FormulaireParticulier");
            }
        }

        /// <summary>
        /// Relays any form change as a change of FormulaireParticulier, updates the contact label
        /// from the current name, and then retries the automatic first contact, which the guards in
        /// InitializeLienContactList may refuse again.
        /// </summary>
        void FormulaireParticulier_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnPropertyChanged("FormulaireParticulier");

            // NB : rejouer toutes les actions qui doivent l'être à chaque modification dans ce formulaire
            this.LienContactList.Contactable = GetContactable();
            if (!this.m_LienContactListInitialized)
            {
                InitializeLienContactList();
            }
        }
        #endregion // FormulaireParticulier

        #region AdresseTelecoordonnees
        private AdresseTelecoordonneesEditViewModel m_AdresseTelecoordonnees;
        public AdresseTelecoordonneesEditViewModel AdresseTelecoordonnees
        {
            get { return this.m_AdresseTelecoordonnees; }
            set
            {
                if (this.m_AdresseTelecoordonnees != null)
                    this.m_AdresseTelecoordonnees.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(AdresseTelecoordonnees_PropertyChanged);

                this.m_AdresseTelecoordonnees = value;

                if (this.m_AdresseTelecoordonnees != null)
                    this.m_AdresseTelecoordonnees.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(AdresseTelecoordonnees_PropertyChanged);

                OnPropertyChanged("AdresseTelecoordonnees");
            }
        }

        /// <summary>
        /// Flags every telecoordonnee of every own address with _FromAdresse before relaying the
        /// change. It then refreshes the contact list's address hierarchy if the first contact
        /// exists, or retries creating it.
        /// </summary>
        void AdresseTelecoordonnees_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            foreach (Telecoordonnee tc in m_MoyenDeLiaisonData.AdressesPropres.SelectMany(a => a.TelecoordonneeList.Select(tc => tc)))
                tc._FromAdresse = true;
            OnPropertyChanged("AdresseTelecoordonnees");

            // NB : rejouer toutes les actions qui doivent l'être à chaque modification dans ce formulaire
            if (this.m_LienContactListInitialized)
                this.LienContactList.RefreshAdresseHierarchie();
            else
                InitializeLienContactList();
        }
        #endregion // AdresseTelecoordonnees

        #region CoordonnéesPersonnelles
        /// <summary>
        /// Passes through to the payload's flag and notifies only when the value actually changes.
        /// </summary>
        public bool CoordonnéesPersonnelles
        {
            get { return this.m_VelralorCreationParticulier.CoordonnéesPersonnelles; }
            set
            {
                if (value != this.m_VelralorCreationParticulier.CoordonnéesPersonnelles)
                {
                    this.m_VelralorCreationParticulier.CoordonnéesPersonnelles = value;
                    OnPropertyChanged("CoordonnéesPersonnelles");
                }
            }
        }
        #endregion // CoordonnéesPersonnelles

        #region LienContactList
        /// <summary>
        /// Adds one contact built from the form's civility, first name and last name, linked to the
        /// payload's address, with an empty role list and an empty telecoordonnee list.
        /// </summary>
        private void InitializeLienContactList()
        {
            if (this.m_LienContactListInitialized)
                return;

            // Waits until both forms validate and the user has not already added contacts.
            // Returning without setting the flag lets the next form or address change retry; for
            // example, a name typed while the address still has an error stops here, and fixing
            // the address later creates the contact.
            if (this.FormulaireParticulier.Error != null || this.AdresseTelecoordonnees.Error != null || this.LienContactList.List.Count > 0)
                return;

            // Set before the add, so a re-entrant call made during the add returns at the first
            // check.
            this.m_LienContactListInitialized = true;

            LienWithContact lienContact = new LienWithContact()
            {
                IdCivilite = this.FormulaireParticulier.IdCivilite,
                Prenom = this.FormulaireParticulier.Prenom,
                Nom = this.FormulaireParticulier.Nom
            };

            lienContact.Lien.IdRoleCollection = new List<short>();
            lienContact.Lien.Adresse = this.m_VelralorCreationParticulier.Adresse;
            lienContact.Lien.TelecoordonneeList = new List<Telecoordonnee>();

            this.LienContactList.AddContactContactLien(lienContact, GetContactable());
        }

        /// <summary>
        /// Builds the label of the contacted entity: the first and last names joined by a space, or
        /// the last name alone when the first name is blank. For example, "X" and "Y" give "X Y".
        /// Because it reads FormulaireParticulier, that property must already be set.
        /// </summary>
        private EntiteReferenceLibelle GetContactable()
        {
            string prenom = this.FormulaireParticulier.Prenom;
            string nom = this.FormulaireParticulier.Nom;

            string contactable = StringUtils.IsNullOrWhiteSpace(prenom) ? nom : prenom + " " + nom;

            return new EntiteReferenceLibelle(EntiteReference.NewForActeurJuridique(0), contactable);
        }
        #endregion // LienContactList

        #region ViewModel Properties
        #region LienContactList
        private LienContactListViewModel m_LienContactList;
        public LienContactListViewModel LienContactList
        {
            get { return this.m_LienContactList; }
            set
            {
                if (this.m_LienContactList != null)
                    this.m_LienContactList.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(LienContactList_PropertyChanged);

                this.m_LienContactList = value;

                if (this.m_LienContactList != null)
                    this.m_LienContactList.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(LienContactList_PropertyChanged);

                OnPropertyChanged("LienContactList");
            }
        }

        /// <summary>
        /// Relays list changes so that the LienContactList validation is read again.
        /// </summary>
        void LienContactList_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnPropertyChanged("LienContactList");
        }
        #endregion // LienContactList
        #endregion // ViewModel Properties

        #region Constructor
        /// <summary>
        /// Calls the base Reload; the members here dereference the payload and the child view
        /// models without null checks, so these must exist before any binding reads them.
        /// </summary>
        public VelralorCreationParticulierViewModel()
        {
            this.Reload();
        }
        #endregion // Constructor

        #region IDataErrorInfo
        /// <summary>
        /// Combines the errors of the three keys the indexer handles; the names must match its case
        /// labels exactly, because any other name throws there.
        /// </summary>
        public override string Error
        {
            get
            {
                return this.ConcatenatedColumnErrors(
                      "FormulaireParticulier"
                    , "AdresseTelecoordonnees"
                    , "LienContactList"
                    );
            }
        }

        public override string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "FormulaireParticulier":
                        return this.FormulaireParticulier.Error;
                    case "AdresseTelecoordonnees":
                        return this.AdresseTelecoordonnees.Error;
                    case "LienContactList":
                        // An empty list is invalid, which is the expected state until the
                        // automatic first contact has been added.
                        if (this.LienContactList.List.Count <= 0)
                            return "Au moins un contact est obligatoire";
                        break;
                    default :
                        // Unknown column names throw instead of reporting no error, so callers
                        // must ask only for these three names.
                        throw new NotImplementedException();
                }
                return null;
            }
        }
        #endregion // IDataErrorInfo

        #region IFicheEditViewModel implementation
        /// <summary>
        /// Single throws unless the service returns exactly one reference of the acteur juridique
        /// type, and that reference is returned as the created entity.
        /// </summary>
        protected override EventArgs SaveImplementation()
        {
            // Save
            ICollection<EntiteReference> result;
            // The service holder is disposed as soon as the call returns; only the returned
            // references are kept.
            using (ServiceHolder<ISocieteDomainService> holder = ServiceFactory.CreateService<ISocieteDomainService>())
                result = holder.Proxy.CreateVelralorParticulier(this.m_VelralorCreationParticulier);

            // Result
            return new FicheChangedExtraInfo() { Created = result.Where(er => er.IdTypeEntite == Constants.Global.TypeEntite.IdActeurJuridique).Single() };
        }

        /// <summary>
        /// Returns true without fetching anything.
        /// </summary>
        protected override bool ReloadImplementation()
        {
            return true;
        }

        /// <summary>
        /// Starts a new, empty creation by replacing the payload and its address data and then
        /// rebuilding the three child view models around the payload's parts.
        /// </summary>
        protected override void ClearImplementation()
        {
            this.m_VelralorCreationParticulier = new VelralorCreationParticulier();

            this.m_MoyenDeLiaisonData = new MoyenDeLiaisonData()
            {
                AdressesPropres = new List<Adresse>() { this.m_VelralorCreationParticulier.Adresse }
            };

            // ViewModels
            this.FormulaireParticulier = new FormulaireParticulierViewModel(this.m_VelralorCreationParticulier.Particulier);
            this.AdresseTelecoordonnees = new AdresseTelecoordonneesEditViewModel(this.m_VelralorCreationParticulier.Adresse, true);
            // GetContactable reads FormulaireParticulier, so the form must be assigned before this
            // line; the new list starts out empty.
            this.LienContactList = new LienContactListViewModel(this.GetContactable(), this.m_MoyenDeLiaisonData, this.m_VelralorCreationParticulier.ContactLienContactList, null, null, true);
            // Reset after the new list exists, so the next valid form or address change adds the
            // automatic first contact to that list.
            this.m_LienContactListInitialized = false;

            // Notifications
            this.OnAllPropertiesChanged();
        }
        #endregion // IFicheEditViewModel implementation
    }
}
