/*
 * Builds the creation form for a company applicant from five sub-view-models: company identity,
 * addresses, brand, linked entities and contacts. Each one edits a part of a single
 * VelralorCreationSociete record. ClearImplementation creates that record with its imposed legal
 * defaults and builds the sub-view-models over it. Their change handlers copy screen-side lists
 * back into the record or into the contact data. They then re-raise their own property name, so
 * the Error columns are read again. SaveImplementation sends the record to the domain service and
 * returns the reference of the created legal actor.
 */
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.WCF;
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Societe;
using SynoVex.Welnolia.Refonte.ViewModels.Commercialisation;
using SynoVex.Welnolia.Refonte.DataContracts.Data.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.ViewModels.Societe;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Commercialisation;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.Constants.Extensions;

namespace SynoVex.Welnolia.Refonte.ViewModels.Velralor
{
    /// <summary>
    /// Creation form for a company applicant, with addresses, brand, linked entities and contacts.
    /// </summary>
    public class VelralorCreationSocieteViewModel : FichePartEditViewModelBase
    {
        /// <summary>
        /// Record sent on save. ClearImplementation replaces it with a new one and rebuilds every
        /// sub-view-model, so they edit the new record and not the old one.
        /// </summary>
        private VelralorCreationSociete m_VelralorCreationSociete;
        /// <summary>
        /// Owning reference given to both link lists at construction. It carries no real id until
        /// the company is saved.
        /// </summary>
        private EntiteReferenceLibelle m_ActeurJuridique;
        /// <summary>
        /// Passed to the contact list. Its AdressesPropres is replaced from the address list on
        /// each change, so the contact list reads the current addresses through this shared object.
        /// </summary>
        private MoyenDeLiaisonData m_MoyenDeLiaisonData;
        /// <summary>
        /// Item view models shared with LienWithC15nList, which adds and removes entries in this
        /// very list. The change handler projects them into the record.
        /// </summary>
        private List<LienWithC15nViewModel> m_LienWithC15nViewModelList;

        #region FormulaireSociete
        private FormulaireSocieteViewModel m_FormulaireSociete;
        /// <summary>
        /// Like the other sub-view-model properties, the setter moves the handler from the old
        /// instance to the new one, so a replaced form stops sending notices here.
        /// </summary>
        public FormulaireSocieteViewModel FormulaireSociete
        {
            get { return this.m_FormulaireSociete; }
            set
            {
                if (this.m_FormulaireSociete != null)
                    this.m_FormulaireSociete.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(FormulaireSociete_PropertyChanged);

                this.m_FormulaireSociete = value;

                if (this.m_FormulaireSociete != null)
                    this.m_FormulaireSociete.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(FormulaireSociete_PropertyChanged);

                OnPropertyChanged("FormulaireSociete");
            }
        }

        void FormulaireSociete_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Re-raising FormulaireSociete makes the Error column for the company form be read
            // again.
            OnPropertyChanged("FormulaireSociete");
            // Enablement depends on the legal category held in the company form, so it is
            // re-evaluated on every change there.
            OnPropertyChanged("CoordonnéesPersonnellesEnabled");
            // Leaving the liberal-profession category forces personal details off, so a hidden
            // true value is never sent.
            if (!CoordonnéesPersonnellesEnabled)
                this.CoordonnéesPersonnelles = false;
        }
        #endregion // FormulaireSociete

        #region AdresseTelecoordonneesList
        private AdresseTelecoordonneesListViewModel m_AdresseTelecoordonneesList;
        public AdresseTelecoordonneesListViewModel AdresseTelecoordonneesList
        {
            get { return this.m_AdresseTelecoordonneesList; }
            set
            {
                if (this.m_AdresseTelecoordonneesList != null)
                    this.m_AdresseTelecoordonneesList.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(AdresseTelecoordonneesList_PropertyChanged);

                this.m_AdresseTelecoordonneesList = value;

                if (this.m_AdresseTelecoordonneesList != null)
                    this.m_AdresseTelecoordonneesList.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(AdresseTelecoordonneesList_PropertyChanged);

                OnPropertyChanged("AdresseTelecoordonneesList");
            }
        }

        void AdresseTelecoordonneesList_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // NB : la mise à jour de la valeur est à faire à réception de la notification de changement et non à chaque demande de l'accesseur pour éviter la réinitialisation des objets (perte du focus)
            this.m_MoyenDeLiaisonData.AdressesPropres = this.m_AdresseTelecoordonneesList.List.Select(ivm => ivm.Content).ToList();

            // Runs after the list is rebuilt so entries from newly added addresses are flagged
            // too.
            foreach (Telecoordonnee tc in this.m_MoyenDeLiaisonData.AdressesPropres.SelectMany(a => a.TelecoordonneeList.Select(tc => tc)))
                tc._FromAdresse = true;
            // Raised only after the data has been copied, so validation sees the new address
            // count.
            OnPropertyChanged("AdresseTelecoordonneesList");
        }
        #endregion // AdresseTelecoordonneesList

        #region CoordonnéesPersonnellesEnabled
        /// <summary>
        /// Reads through FormulaireSociete, so it needs ClearImplementation to have built that form
        /// before any binding asks for it.
        /// </summary>
        public bool CoordonnéesPersonnellesEnabled
        {
            // Personal details are only allowed for the liberal-profession legal category.
            get { return this.FormulaireSociete.ActeurJuridiqueActivitéCommon.IdCategorieJuridique == Constants.Societe.CategorieJuridique.IdPersonnesPhysiques; }
        }
        #endregion // CoordonnéesPersonnellesEnabled

        #region CoordonnéesPersonnelles
        /// <summary>
        /// Stored in the record, not in this view model. The company form handler may set it back
        /// to false behind the user's choice.
        /// </summary>
        public bool CoordonnéesPersonnelles
        {
            get { return this.m_VelralorCreationSociete.CoordonnéesPersonnelles; }
            set
            {
                if (value != this.m_VelralorCreationSociete.CoordonnéesPersonnelles)
                {
                    this.m_VelralorCreationSociete.CoordonnéesPersonnelles = value;
                    OnPropertyChanged("CoordonnéesPersonnelles");
                }
            }
        }
        #endregion // CoordonnéesPersonnelles

        #region FormulaireMarque
        private FormulaireMarqueViewModel m_FormulaireMarque;
        public FormulaireMarqueViewModel FormulaireMarque
        {
            get { return this.m_FormulaireMarque; }
            set
            {
                if (this.m_FormulaireMarque != null)
                    this.m_FormulaireMarque.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(FormulaireMarque_PropertyChanged);

                this.m_FormulaireMarque = value;

                if (this.m_FormulaireMarque != null)
                    this.m_FormulaireMarque.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(FormulaireMarque_PropertyChanged);

                OnPropertyChanged("FormulaireMarque");
            }
        }

        void FormulaireMarque_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only re-raised. The brand form writes straight into the record's Marque it was
            // given.
            OnPropertyChanged("FormulaireMarque");
        }
        #endregion // FormulaireMarque

        #region LienWithC15nList
        private LienWithC15nListViewModel m_LienWithC15nList;
        public LienWithC15nListViewModel LienWithC15nList
        {
            get { return this.m_LienWithC15nList; }
            set
            {
                if (this.m_LienWithC15nList != null)
                    this.m_LienWithC15nList.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(LienWithC15nList_PropertyChanged);

                this.m_LienWithC15nList = value;

                if (this.m_LienWithC15nList != null)
                    this.m_LienWithC15nList.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(LienWithC15nList_PropertyChanged);

                OnPropertyChanged("LienWithC15nList");
            }
        }

        void LienWithC15nList_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The model list is copied from the item view models on each change; edits not
            // followed by a notification are not saved.
            this.m_VelralorCreationSociete.LienWithC15nList = this.m_LienWithC15nViewModelList.Select(clcvm => clcvm.Model).ToList();
            // Raised after the copy, so validation reads the updated list.
            OnPropertyChanged("LienWithC15nList");
        }
        #endregion // LienWithC15nList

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

        void LienContactList_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The contact list was given the record's ContactLienContactList, so nothing is copied
            // here; the notice only refreshes validation.
            OnPropertyChanged("LienContactList");
        }
        #endregion // LienContactList

        #region Constructor
        /// <summary>
        /// No state is set here. Error, the indexer and CoordonnéesPersonnellesEnabled all read the
        /// sub-view-models, so these must exist before anything binds.
        /// </summary>
        public VelralorCreationSocieteViewModel()
        {
            this.Reload();
        }
        #endregion // Constructor

        #region IDataErrorInfo
        public override string Error
        {
            get
            {
                // Each name is passed to the indexer and the non-empty messages are joined. Every
                // name here needs a case below, or the default branch throws.
                return this.ConcatenatedColumnErrors(
                      "FormulaireSociete"
                    , "AdresseTelecoordonneesList"
                    , "FormulaireMarque"
                    , "LienWithC15nList"
                    , "LienContactList"
                    );
            }
        }

        public override string this[string columnName]
        {
            get
            {
                // Sub-forms give their own joined Error. The two lists are checked here only for
                // being empty.
                switch (columnName)
                {
                    case "FormulaireSociete":
                        return this.FormulaireSociete.Error;
                    // For example, with zero addresses Count is 0, so the message is returned.
                    // With one address the check passes.
                    case "AdresseTelecoordonneesList":
                        // At least one address is required for a company.
                        if (this.AdresseTelecoordonneesList.List.Count <= 0)
                            return "Au moins une adresse est obligatoire";
                        break;
                    case "FormulaireMarque":
                        return this.FormulaireMarque.Error;
                    case "LienWithC15nList":
                        // Linked entities are optional, so this column never reports an error.
                        break;
                    case "LienContactList":
                        // The same rule holds for contacts: an empty list gives the message, one
                        // entry is enough.
                        if (this.LienContactList.List.Count <= 0)
                            return "Au moins un contact est obligatoire";
                        break;
                    default:
                        // Any column name not handled above throws, so a new bound property needs
                        // a case here and in Error.
                        throw new NotImplementedException();
                }
                return null;
            }
        }
        #endregion // IDataErrorInfo

        #region IFicheEditViewModel implementation
        /// <summary>
        /// Single throws unless exactly one returned reference is a legal actor.
        /// </summary>
        protected override EventArgs SaveImplementation()
        {
            // Save
            ICollection<EntiteReference> result;
            // The service holder is disposed when the using block ends, right after the one call.
            // A failing call throws before the result is read.
            using (ServiceHolder<ISocieteDomainService> holder = ServiceFactory.CreateService<ISocieteDomainService>())
                result = holder.Proxy.CreateVelralorSociete(this.m_VelralorCreationSociete);

            // Result
            return new FicheChangedExtraInfo() { Created = result.Where(er => er.IdTypeEntite == Constants.Global.TypeEntite.IdActeurJuridique).Single() };
        }

        /// <summary>
        /// A company being created has nothing stored to fetch, so this returns true without doing
        /// any work.
        /// </summary>
        protected override bool ReloadImplementation()
        {
            return true;
        }

        protected override void ClearImplementation()
        {
            // A fresh record is made each time, so anything typed before a clear is dropped.
            this.m_VelralorCreationSociete = new VelralorCreationSociete();

            // Initialisations imposées légalement
            this.m_VelralorCreationSociete.ActeurJuridique.IdCategorieJuridique = Constants.Societe.CategorieJuridique.IdStructureCommercialePrive; // 1-1 / VAL_5_1_60 - société commerciale
            // Legal form id 1 is imposed together with the category above.
            this.m_VelralorCreationSociete.ActeurJuridique.IdFormeJuridique = Constants.Societe.FormeJuridique.IdSA;
            // These defaults are written before FormulaireSociete is built, so the company form
            // and its shared activity model open with them already set.
            this.m_VelralorCreationSociete.ActeurJuridique.IdLocaliteNationalite = Constants.Global.Localite.IdFrance; // France 74
            this.m_VelralorCreationSociete.ActeurJuridique.IdActivitePrincipale = Constants.Societe.ActivitePrincipale.Commercialisation.GetId(); // I - Commerce [1]
            this.m_VelralorCreationSociete.ActeurJuridique.IdActiviteEdition = Constants.Societe.ActiviteEdition.Liste_d_adresses.GetId(); // C - Liste d'adresses [1]
            // Empty start date rather than null.
            this.m_VelralorCreationSociete.ActeurJuridique.DateDebut = "";

            // Placeholder reference with id 0, shared by both link lists, because the company does
            // not exist until saved.
            this.m_ActeurJuridique = new EntiteReferenceLibelle(EntiteReference.NewForActeurJuridique(0),string.Empty);

            // Starts empty; it is filled from the address list whenever that list raises a change.
            this.m_MoyenDeLiaisonData = new MoyenDeLiaisonData()
            {
                AdressesPropres = new List<Adresse>()
            };

            // Starts empty. The record's LienWithC15nList is overwritten from it on each change
            // notice of the link list.
            this.m_LienWithC15nViewModelList = new List<LienWithC15nViewModel>();

            // ViewModels
            this.FormulaireSociete = new FormulaireSocieteViewModel(this.m_VelralorCreationSociete.ActeurJuridique);
            // The address list edits the record's AdresseList. Its handler also copies the entries
            // into m_MoyenDeLiaisonData for the contact list.
            this.AdresseTelecoordonneesList = new AdresseTelecoordonneesListViewModel(this.m_VelralorCreationSociete.AdresseList, null, true);
            this.FormulaireMarque = new FormulaireMarqueViewModel(this.m_VelralorCreationSociete.Marque);
            // The link list view model edits this very list, which the change handler reads back.
            this.LienWithC15nList = new LienWithC15nListViewModel(this.m_ActeurJuridique, this.m_LienWithC15nViewModelList, null, true);
            // Built last because it needs both the placeholder reference and m_MoyenDeLiaisonData
            // created above. It is also handed the record's contact list to edit.
            this.LienContactList = new LienContactListViewModel(this.m_ActeurJuridique, this.m_MoyenDeLiaisonData, this.m_VelralorCreationSociete.ContactLienContactList, null, null, true);

            // Notifications
            this.OnAllPropertiesChanged();
        }
        #endregion // IFicheEditViewModel implementation
    }
}
