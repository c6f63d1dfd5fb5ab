///-------------------------------------------------------------------------------------------------
// file:	ViewModels\Velralor\VelralorCreationMarqueViewModel.cs
//
// summary:	Implements the velralor creation marque view model class
///-------------------------------------------------------------------------------------------------

using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Commercialisation;
using SynoVex.Welnolia.Refonte.DataContracts.Data.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Commercialisation;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Societe;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ViewModels.Commercialisation;
using SynoVex.Welnolia.Refonte.ViewModels.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.ViewModels.Societe;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace SynoVex.Welnolia.Refonte.ViewModels.Velralor
{
    /// <summary>   Velralor création marque view model. </summary>
    ///
    /// <seealso cref="T:System.ComponentModel.IDataErrorInfo"/>

    public class VelralorCreationMarqueViewModel : FichePartEditViewModelBase
    {
        /// <summary>   The acteur juridique. </summary>
        EntiteReferenceLibelle m_ActeurJuridique;
        /// <summary>   The formulaire marque. </summary>
        FormulaireMarqueViewModel m_FormulaireMarque;

        /// <summary>
        /// Command to select acteur juridique.
        /// </summary>
        public ICommand SelectActeurJuridiqueCommand { get; private set; }

        /// <summary>
        /// Gets or sets Acteur juridique.
        /// </summary>
        /// <value>
        /// Acteur juridique.
        /// </value>
        public EntiteReferenceLibelle ActeurJuridique
        {
            get
            {
                return this.m_ActeurJuridique;
            }
            set
            {
                // The comparison is by reference, so selecting another instance for the same
                // entity still notifies.
                if (value != this.m_ActeurJuridique)
                {
                    this.m_ActeurJuridique = value;
                    OnPropertyChanged("ActeurJuridique");
                    // The two properties derived from the acteur are notified here because they
                    // have no setters of their own.
                    OnPropertyChanged("IsActeurJuridiqueSelected");
                    OnPropertyChanged("SelectActeurJuridiqueCaption");
                }
            }
        }

        /// <summary>
        /// Gets whether or not Acteur Juridique has been selected.
        /// </summary>
        /// <value>
        /// Whether or not Acteur Juridique has been selected.
        /// </value>
        public Boolean IsActeurJuridiqueSelected
        {
            get
            {
                // This is true once a selection has passed the type check and its data has loaded.
                // ClearImplementation sets it back to false.
                return this.m_ActeurJuridique != null;
            }
        }

        /// <summary>
        /// Gets the caption to the select acteur juridique button.
        /// </summary>
        /// <value>
        /// The caption to the select acteur juridique button.
        /// </value>
        public String SelectActeurJuridiqueCaption
        {
            get
            {
                if (this.m_ActeurJuridique != null)
                {
                    return "Changer l'acteur juridique";
                }
                else
                {
                    return "Sélectionner l'acteur juridique";
                }
            }
        }

        /// <summary>
        /// Gets or sets marque édité.
        /// </summary>
        /// <value>
        /// Marque édité.
        /// </value>
        public FormulaireMarqueViewModel FormulaireMarque
        {
            get
            {
                return this.m_FormulaireMarque;
            }
            set
            {
                if (this.m_FormulaireMarque != null)
                {
                    // The old form is unsubscribed before it is replaced, so a discarded form can
                    // no longer raise changes on this view model. Setting null is allowed and only
                    // detaches.
                    this.m_FormulaireMarque.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(FormulaireMarque_PropertyChanged);
                }
                this.m_FormulaireMarque = value;
                if (this.m_FormulaireMarque != null)
                {
                    this.m_FormulaireMarque.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(FormulaireMarque_PropertyChanged);
                }

                OnPropertyChanged("FormulaireMarque");
            }
        }

        /// <summary>   Formulaire marque property changed. </summary>
        ///
        /// <param name="sender">   Source of the event. </param>
        /// <param name="e">        Property changed event information. </param>

        void FormulaireMarque_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any change inside the brand form is relayed as a change of FormulaireMarque.
            // Bindings and IDataErrorInfo then query that property again and pick up the form's
            // new Error.
            OnPropertyChanged("FormulaireMarque");
        }

        /// <summary>   The adresse telecoordonnee heritee list. </summary>
        IList<AdresseTelecoordonneeHeritee> m_AdresseTelecoordonneeHeriteeList;

        /// <summary>
        /// Gets or sets list of adresse telecoordonnee heritee.
        /// </summary>
        /// <value>
        /// List of adresse telecoordonnee heritee.
        /// </value>
        public IList<AdresseTelecoordonneeHeritee> AdresseTelecoordonneeHeriteeList
        {
            get
            {
                return this.m_AdresseTelecoordonneeHeriteeList;
            }
            set
            {
                if (value != this.m_AdresseTelecoordonneeHeriteeList)
                {
                    this.m_AdresseTelecoordonneeHeriteeList = value;
                    OnPropertyChanged("AdresseTelecoordonneeHeriteeList");
                }
            }
        }

        /// <summary>   The adresse telecoordonnees list. </summary>
        AdresseTelecoordonneesListViewModel m_AdresseTelecoordonneesList;

        /// <summary>
        /// Gets or sets list of adresse telecoordonnees.
        /// </summary>
        /// <value>
        /// List of adresse telecoordonnees.
        /// </value>
        public AdresseTelecoordonneesListViewModel AdresseTelecoordonneesList
        {
            get
            {
                return this.m_AdresseTelecoordonneesList;
            }
            set
            {
                if (this.m_AdresseTelecoordonneesList != null)
                {
                    // The old list is detached before the swap, so edits to a discarded list no
                    // longer rebuild AdressesPropres or set IsChanged.
                    this.m_AdresseTelecoordonneesList.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(AdresseTelecoordonneesList_PropertyChanged);
                }
                this.m_AdresseTelecoordonneesList = value;
                if (this.m_AdresseTelecoordonneesList != null)
                {
                    this.m_AdresseTelecoordonneesList.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(AdresseTelecoordonneesList_PropertyChanged);
                }

                OnPropertyChanged("AdresseTelecoordonneesList");
            }
        }

        /// <summary>   Adresse telecoordonnees list property changed. </summary>
        ///
        /// <param name="sender">   Source of the event. </param>
        /// <param name="e">        Property changed event information. </param>

        void AdresseTelecoordonneesList_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            /* Manual change tracking logic. */

            this.IsChanged = true;
            /* The AdressesPropres list is recreated from the edited list. */
            this.m_MoyenDeLiaisonData.AdressesPropres = this.m_AdresseTelecoordonneesList.List
                .Select(ivm => ivm.Content)
                .ToList();

            // This runs after AdressesPropres has been rebuilt from the edited list. Every
            // telecoordonnee of every own address is flagged _FromAdresse again on each change,
            // including addresses the user just added.
            foreach (var tc in this.m_MoyenDeLiaisonData.AdressesPropres.SelectMany(a => a.TelecoordonneeList.Select(tc => tc)))
            {
                tc._FromAdresse = true;
            }
        }

        /// <summary>   True to coordonnés personnelles enabled. </summary>
        bool m_CoordonnéesPersonnellesEnabled;

        /// <summary>
        /// Gets or sets whether or not Coordonnées Personnelles is
        /// enabled.
        /// </summary>
        /// <value>
        /// Whether or not Coordonnées Personnelles is enabled.
        /// </value>
        public bool CoordonnéesPersonnellesEnabled
        {
            get
            {
                return this.m_CoordonnéesPersonnellesEnabled;
            }
            set
            {
                if (value != this.m_CoordonnéesPersonnellesEnabled)
                {
                    this.m_CoordonnéesPersonnellesEnabled = value;
                    OnPropertyChanged("CoordonnéesPersonnellesEnabled");
                }
            }
        }

        /// <summary>
        /// Gets or sets whether or not Coordonnées Personnelles is checked.
        /// </summary>
        /// <value>
        /// Whether or not Coordonnées Personnelles is checked.
        /// </value>
        public bool CoordonnéesPersonnelles
        {
            get
            {
                return this.m_VelralorCreationMarque.CoordonnéesPersonnelles;
            }
            set
            {
                if (value != this.m_VelralorCreationMarque.CoordonnéesPersonnelles)
                {
                    this.m_VelralorCreationMarque.CoordonnéesPersonnelles = value;
                    OnPropertyChanged("CoordonnéesPersonnelles");
                }
            }
        }

        /// <summary>   List of lien commercialisation par heritees. </summary>
        IList<LienCommercialisationParHeriteViewModel> m_LienCommercialisationParHeriteViewModelList;

        /// <summary>
        /// Gets or sets list of lien commercialisation par heritees.
        /// </summary>
        /// <value>
        /// List of lien commercialisation par heritees.
        /// </value>
        public IList<LienCommercialisationParHeriteViewModel> LienCommercialisationParHeriteViewModelList
        {
            get
            {
                return this.m_LienCommercialisationParHeriteViewModelList;
            }
            set
            {
                if (value != this.m_LienCommercialisationParHeriteViewModelList)
                {
                    this.m_LienCommercialisationParHeriteViewModelList = value;
                    OnPropertyChanged("LienCommercialisationParHeriteViewModelList");
                }
            }
        }

        /// <summary>   The lien with c15n list. </summary>
        LienWithC15nListViewModel m_LienWithC15nList;

        /// <summary>
        /// Gets or sets list of lien with c15ns.
        /// </summary>
        /// <value>
        /// List of lien with c15ns.
        /// </value>
        public LienWithC15nListViewModel LienWithC15nList
        {
            get
            {
                return this.m_LienWithC15nList;
            }
            set
            {
                if (this.m_LienWithC15nList != null)
                {
                    // The old list is detached first, so a list from a previous acteur can no
                    // longer overwrite the model's LienWithC15nList.
                    this.m_LienWithC15nList.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(LienWithC15nList_PropertyChanged);
                }
                this.m_LienWithC15nList = value;
                if (this.m_LienWithC15nList != null)
                {
                    this.m_LienWithC15nList.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(LienWithC15nList_PropertyChanged);
                }

                OnPropertyChanged("LienWithC15nList");
            }
        }

        /// <summary>   Lien with c15n list property changed. </summary>
        ///
        /// <param name="sender">   Source of the event. </param>
        /// <param name="e">        Property changed event information. </param>

        void LienWithC15nList_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any change in the link list marks the screen as changed. The model's list is then
            // rebuilt from m_LienWithC15nViewModelList, the list handed to
            // LienWithC15nListViewModel when the acteur was chosen, not from the sender.
            this.IsChanged = true;
            // see AdresseTelecoordonneesList_PropertyChanged
            this.m_VelralorCreationMarque.LienWithC15nList = this.m_LienWithC15nViewModelList
                .Select(clcvm => clcvm.Model).ToList();
        }

        /// <summary>   The lien contact list. </summary>
        LienContactListViewModel m_LienContactList;

        /// <summary>
        /// Gets or sets list of lien contacts.
        /// </summary>
        /// <value>
        /// List of lien contacts.
        /// </value>
        public LienContactListViewModel LienContactList
        {
            get
            {
                return this.m_LienContactList;
            }
            set
            {
                if (this.m_LienContactList != null)
                {
                    // The old list is detached before the swap, and null is accepted while no
                    // acteur is chosen.
                    this.m_LienContactList.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(LienContactList_PropertyChanged);
                }
                this.m_LienContactList = value;
                if (this.m_LienContactList != null)
                {
                    this.m_LienContactList.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(LienContactList_PropertyChanged);
                }

                OnPropertyChanged("LienContactList");
            }
        
        }

        /// <summary>   Lien contact list property changed. </summary>
        ///
        /// <param name="sender">   Source of the event. </param>
        /// <param name="e">        Property changed event information. </param>

        void LienContactList_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A change inside the contact list is relayed so that its "LienContactList" error is
            // evaluated again.
            OnPropertyChanged("LienContactList");
        }
        
        /// <summary>   The velralor creation marque. </summary>
        VelralorCreationMarque m_VelralorCreationMarque;

        /// <summary>   Constructor. </summary>

        public VelralorCreationMarqueViewModel()
        {
            this.SelectActeurJuridiqueCommand = new DelegateCommand(this.SelectActeurJuridique);

            // This runs from the constructor, after the command exists, so the initial state is
            // built before any binding reads properties.
            Reload();
        }

        /// <summary>   The moyen de liaison data. </summary>
        MoyenDeLiaisonData m_MoyenDeLiaisonData;

        /// <summary>   The lien with c15n view model list. </summary>
        List<LienWithC15nViewModel> m_LienWithC15nViewModelList;

        /// <summary>   Gets an error message indicating what is wrong with this object. </summary>
        ///
        /// <value>
        /// An error message indicating what is wrong with this object. The
        /// default is an empty string ("").
        /// </value>

        public override string Error
        {
            get
            {
                // Every name listed here must also be handled by the indexer below, because an
                // unknown name throws NotImplementedException.
                return this.ConcatenatedColumnErrors(new string
                [] {
                    "ActeurJuridique",
                    "FormulaireMarque",
                    "AdresseTelecoordonneesList",
                    "LienWithC15nList",
                    "LienContactList"
                });
            }
        }

        /// <summary>   Gets the error message for the property with the given name. </summary>
        ///
        /// <value>  The error message for the property. The default is an empty string ("").</value>
        ///
        /// <param name="columnName">   The name of the property whose error message to get. </param>
        ///
        /// <returns>   The error message for the property. The default is an empty string ("").   </returns>

        public override string this[string columnName]
        {
            get
            {
                switch(columnName)
                {
                    case "ActeurJuridique":
                        if(this.m_ActeurJuridique != null)
                        {
                            return null;
                        }
                        else
                        {
                            return "Acteur juridique obligatiore";
                        }
                    case "FormulaireMarque":
                        // This assumes FormulaireMarque is never null. ClearImplementation always
                        // assigns it before bindings read errors.
                        return FormulaireMarque.Error;
                    case "AdresseTelecoordonneesList":
                        // Own addresses alone are enough. Without them, at least one inherited
                        // address must stay ticked. While no acteur is chosen, the inherited list
                        // is null and no error is raised here; the missing acteur is reported
                        // under ActeurJuridique instead.
                        if(this.AdresseTelecoordonneesList.List.Count > 0)
                        {
                            return null;
                        }
                        else
                        {
                            if(this.AdresseTelecoordonneeHeriteeList == null)
                            {
                                return null;
                            }
                            if(!this.AdresseTelecoordonneeHeriteeList
                                .SelectMany(ath => ath.CheckedAdresseTelecoordonneesList)
                                .Any(cat => cat.IsChecked))
                                return "Au moins une adresse propre ou héritée obligatoire";
                            else
                                return null;
                        }

                    case "LienWithC15nList":
                        // "LienWithC15nList" is better than LienWithC15nViewModelList 
                        // because the validation logic is inside.
                        return null;

                    case "LienContactList":
                        // A null list means no acteur has been chosen yet, and that case gives no
                        // error. Once an acteur is chosen, an empty contact list is rejected.
                        if (this.LienContactList == null || this.LienContactList.List.Count > 0)
                        {
                            return null;
                        }
                        else
                        {
                            return "Au moins un contact est obligatoire";
                        }

                    default:
                        // An unlisted column name throws rather than silently reporting no error.
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>   Saves the ViewModel (an implementation in inherited class).
        ///             This is where specific save logic can be implemented. </summary>
        ///
        /// <returns>    Extra information holding the created marque. </returns>
        protected override EventArgs SaveImplementation()
        {
            // Each inherited address the user left unticked becomes an exclusion. Its IdAdresse is
            // read through .Value, so every listed address must carry an id. The Where below
            // repeats the filter and removes nothing more.
            var adresseExclureCollection = m_AdresseTelecoordonneeHeriteeList
                .SelectMany(ath => ath.CheckedAdresseTelecoordonneesList.Where(catdvm => !catdvm.IsChecked), (ath, catdvm) => new { ath, catdvm })
                .Where(a => !a.catdvm.IsChecked)
                .Select(a => a.catdvm.AdresseTelecoordonnees.AdresseModel.IdAdresse.Value);
            // The HashSet collapses duplicate ids. An address id that appears under two heritages
            // and is unticked in both is sent once.
            m_VelralorCreationMarque.IdAdresseExclureCollection = new HashSet<int>(adresseExclureCollection);


            // Each unticked inherited sales link is sent as a pair: the entity reference it was
            // inherited from, then its IdLien. The list keeps duplicates and follows the display
            // order.
            var c14eIdLienExclureCollectionEnumerable = this.m_LienCommercialisationParHeriteViewModelList
                .SelectMany(lcphvm => lcphvm.CheckedLienCommercialisationParHeriteViewModelList, (lcphvm, clcphvm) => new { lcphvm, clcphvm })
                .Where(a => !a.clcphvm.IsChecked)
                .Select(a => Tuple.Create(a.lcphvm.Commercialisable.EntiteReference, a.clcphvm.LienCommercialisationPar.IdLien));
            m_VelralorCreationMarque.C14eIdLienExclureCollection = c14eIdLienExclureCollectionEnumerable.ToList();

            IEnumerable<EntiteReference> createdCollection;
            // The using block disposes the service host even when CreateVelralorMarque throws. Any
            // exception goes up to the caller of SaveImplementation, and nothing is rolled back
            // here.
            using (var host = ServiceFactory.CreateService<ISocieteDomainService>())
            {
                createdCollection = host.Proxy.CreateVelralorMarque(this.m_VelralorCreationMarque);
            }

            // Single() throws if the service returns no entry, or more than one, with IdTypeEntite
            // 7. That one entry is handed back to the caller as Created.
            return new FicheChangedExtraInfo { Created = createdCollection.Where(er => er.IdTypeEntite == Constants.Global.TypeEntite.IdMarque).Single() };
        }

        /// <summary>   Reloads ViewModel content from database. </summary>
        ///
        /// <returns>   'True' to update control with the new viewModel. </returns>

        protected override bool ReloadImplementation()
        {
            return true;
        }

        /// <summary>   Bring back the state of the ViewModel to its default value. </summary>

        protected override void ClearImplementation()
        {
            // The model is created first because the form at 535 and the address list at 538 wrap
            // its Marque and AdresseList. Building them earlier would bind them to an old model.
            this.m_VelralorCreationMarque = new VelralorCreationMarque(); ;
            // AdressesPropres starts as an empty list, not null, because the address handler
            // replaces it and the inherited-address code adds to the same data object.
            this.m_MoyenDeLiaisonData = new MoyenDeLiaisonData { AdressesPropres = new List<Adresse>() };
            this.m_LienWithC15nViewModelList = new List<LienWithC15nViewModel>();
            this.ActeurJuridique = null;

            FormulaireMarque = new FormulaireMarqueViewModel(this.m_VelralorCreationMarque.Marque);

            // The inherited and link lists stay null until an acteur is selected. The validation
            // rules above treat null as "nothing to check yet".
            this.AdresseTelecoordonneeHeriteeList = null;
            this.AdresseTelecoordonneesList = new AdresseTelecoordonneesListViewModel(m_VelralorCreationMarque.AdresseList, null, true);

            this.LienCommercialisationParHeriteViewModelList = null;
            this.LienWithC15nList = null;
            this.LienContactList = null;

            // One refresh after all assignments covers the derived properties, such as the caption
            // and IsActeurJuridiqueSelected, in a single pass.
            OnAllPropertiesChanged();
        }

        /// <summary>   Opens SelectActeurJuridiqueDialog. </summary>

        void SelectActeurJuridique()
        {
            // Wait for the selection.
            var ajpvm = new ActeurJuridiquePickerViewModel(null, true);
            // ExecuteDialog returns a nullable bool. Only an explicit true continues, so both
            // false and null count as a cancel.
            var result = ajpvm.ExecuteDialog("ActeurJuridiquePicker", "ExtendibleDialogWindow", "Sélection de l'acteur juridique");

            // If some selection occured and not cancelled.
            if (result != true)
            {
                return;
            }

            var sld = ajpvm.List.CheckedListData;

            // Nothing selected, or the selection is not an acteur juridique.
            if (sld == null)
            {
                return;
            }
            else
            {
                // Only a selection whose entity type id is 4 is accepted. Any other selection is
                // ignored without a message and the current acteur is kept.
                if (sld.EntiteReference.IdTypeEntite != Constants.Global.TypeEntite.IdActeurJuridique)
                {
                    return;
                }
            }

            ActeurJuridiqueData ajData;
            // If loading the acteur's data fails, the error is shown and the method returns before
            // any field is touched, so the previous acteur and its lists remain as they were.
            try
            {
                using (var host = ServiceFactory.CreateService<ISocieteService>())
                {
                    // The cast assumes that the service returns ActeurJuridiqueData for a type 4
                    // reference. Any other type would throw here and be shown by the catch below.
                    ajData = (ActeurJuridiqueData)host.Proxy.GetSocieteData(sld.EntiteReference);
                }
            }
            catch(Exception ex)
            {
                ExceptionDialogViewModel.ShowDialog(ex);
                return;
            }

            // The selection is committed only once its data has loaded, so the view never shows an
            // acteur whose lists were not rebuilt.
            this.ActeurJuridique = sld;
            m_VelralorCreationMarque.IdActeurJuridique = sld.EntiteReference.Id;
            // Heritages from an acteur chosen earlier are cleared so that changing the acteur does
            // not pile up addresses.
            this.m_MoyenDeLiaisonData.AdressesHeritees.Clear();

            // Each inherited heritage is copied into the contact data and also wrapped as one
            // checkbox group, in the same order.
            var athList = new List<AdresseTelecoordonneeHeritee>();
            foreach(var pair in ajData.MoyenDeLiaisonData.AdressesHeritees)
            {
                m_MoyenDeLiaisonData.AdressesHeritees.Add(pair);
                var adresseTelecoordonneeHeritee = new AdresseTelecoordonneeHeritee(pair.Key, pair.Value);
                athList.Add(adresseTelecoordonneeHeritee);
            }

            // The acteur's own addresses are shown as one more heritage owned by the acteur
            // itself, only when there is at least one. They can then be unticked like any
            // inherited address.
            if(ajData.MoyenDeLiaisonData.AdressesPropres.Count > 0)
            {
                m_MoyenDeLiaisonData.AdressesHeritees.Add(
                    new KeyValuePair<EntiteReferenceLibelle, IList<Adresse>>(this.ActeurJuridique, ajData.MoyenDeLiaisonData.AdressesPropres)
                );
                var adresseTelecoordonneeHeritee = new AdresseTelecoordonneeHeritee(this.ActeurJuridique, ajData.MoyenDeLiaisonData.AdressesPropres);
                athList.Add(adresseTelecoordonneeHeritee);
            }
            this.AdresseTelecoordonneeHeriteeList = athList;

            // The category is read from the acteur's loaded data, not from the picker's selection.
            CoordonnéesPersonnellesEnabled = ajData.IdCategorieJuridique == Constants.Societe.CategorieJuridique.IdPersonnesPhysiques; // personne.

            // When personal details are disabled, the flag is forced off so that a value ticked
            // for an earlier acteur is not sent.
            if(!CoordonnéesPersonnellesEnabled)
            {
                CoordonnéesPersonnelles = false;
            }


            var lcphvmList = new List<LienCommercialisationParHeriteViewModel>();
            foreach (var pair in ajData.CommercialisationParData.LiensHerites)
            {
                // An inherited group is shown only if at least one of its links has Inclure set.
                // Once shown, it lists all of that group's links, including those without Inclure.
                // For example, a group with links A (Inclure) and B (not Inclure) shows both A and
                // B.
                if(pair.Item2.Where(lcp => lcp.Inclure).ToList().Count > 0)
                {
                    var lcphvm = new LienCommercialisationParHeriteViewModel(pair.Item1, pair.Item2);
                    lcphvmList.Add(lcphvm);
                }
            }
            // The acteur's own links are added under the acteur when there is at least one, with
            // no Inclure filter.
            if (ajData.CommercialisationParData.LiensPropres.Count > 0)
            {
                var lcphvm = new LienCommercialisationParHeriteViewModel(
                    this.ActeurJuridique,
                    ajData.CommercialisationParData.LiensPropres
                );
                lcphvmList.Add(lcphvm);
            }
            LienCommercialisationParHeriteViewModelList = lcphvmList;

            // A fresh list view model is built for each selection, and the setter rewires the
            // change handler. It edits m_LienWithC15nViewModelList, which the handler at 336
            // reads.
            LienWithC15nList = new LienWithC15nListViewModel(
                m_ActeurJuridique,
                m_LienWithC15nViewModelList,
                null,
                true
            );

            // Contacts are built over the same MoyenDeLiaisonData that was filled above, so the
            // addresses offered for contacts include the acteur's own addresses and the inherited
            // ones.
            LienContactList = new LienContactListViewModel(
                m_ActeurJuridique,
                this.m_MoyenDeLiaisonData,
                m_VelralorCreationMarque.ContactLienContactList,
                null,
                null,
                true
            );
        }

        /// <summary>   Adresse telecoordonnee heritee.
        ///             An AdresseTelecoordonneeHeritee is a set of Adresses from a same heritage. </summary>
        public class AdresseTelecoordonneeHeritee : ViewModelBase
        {
            /// <summary>   Gets the adressable. </summary>
            ///
            /// <value> The adressable. </value>
            public EntiteReferenceLibelle Adressable { get; private set; }


            /// <summary>   Gets the checked adresse telecoordonnees list. </summary>
            ///
            /// <value> The checked adresse telecoordonnees list. </value>
            public IList<CheckedAdresseTelecoordonneesDisplayViewModel> CheckedAdresseTelecoordonneesList { get; private set; }

            /// <summary>   Constructor. </summary>
            ///
            /// <param name="adressable">       The adressable. </param>
            /// <param name="adresseList">      List of adresses. </param>
            public AdresseTelecoordonneeHeritee(EntiteReferenceLibelle adressable, IList<Adresse> adresseList)
            {
                this.Adressable = adressable;
                // There is one checkbox per address, in the given order. Each starts ticked, so
                // every inherited address is kept unless the user unticks it.
                this.CheckedAdresseTelecoordonneesList = adresseList.Select(adresse =>
                    new CheckedAdresseTelecoordonneesDisplayViewModel(adresse)
                ).ToList();
            }


        }

        /// <summary>   Checked adresse telecoordonnees display view model. </summary>

        public class CheckedAdresseTelecoordonneesDisplayViewModel : ViewModelBase
        {
            /// <summary>   True if this object is checked. </summary>
            Boolean m_IsChecked;

            /// <summary>
            /// Gets or sets a value indicating whether this object is checked.
            /// </summary>
            /// <value>  True if this object is checked, false if not. </value>
            public Boolean IsChecked
            {
                get
                {
                    return this.m_IsChecked;
                }
                set
                {
                    if (value != this.m_IsChecked)
                    {
                        this.m_IsChecked = value;
                        OnPropertyChanged("IsChecked");
                    }
                }
            }


            /// <summary>   Gets the adresse telecoordonnees. </summary>
            ///
            /// <value> The adresse telecoordonnees. </value>
            public AdresseTelecoordonneesDisplayViewModel AdresseTelecoordonnees { get; private set; }

            /// <summary>   Constructor. </summary>
            ///
            /// <param name="adresse">  The adresse. </param>
            internal CheckedAdresseTelecoordonneesDisplayViewModel(Adresse adresse)
            {
                // The field is set directly, so no change notification is raised during
                // construction. The default is ticked, so the address is kept.
                this.m_IsChecked = true;
                this.AdresseTelecoordonnees = new AdresseTelecoordonneesDisplayViewModel(adresse);
            }
        }

        /// <summary>   Checked lien commercialisation par heritee view model. </summary>

        public class CheckedLienCommercialisationParHeriteViewModel : ViewModelBase
        {
            /// <summary>   True if this object is checked. </summary>
            Boolean m_IsChecked;

            /// <summary>
            /// Gets or sets a value indicating whether this object is checked.
            /// </summary>
            /// <value>  True if this object is checked, false if not. </value>
            public Boolean IsChecked
            {
                get
                {
                    return this.m_IsChecked;
                }
                set
                {
                    if (value != this.m_IsChecked)
                    {
                        this.m_IsChecked = value;
                        OnPropertyChanged("IsChecked");
                    }
                }
            }


            /// <summary>   Gets the lien commercialisation par. </summary>
            ///
            /// <value> The lien commercialisation par. </value>
            public LienCommercialisationPar LienCommercialisationPar { get; private set; }

            /// <summary>   Gets the localites prompt. </summary>
            ///
            /// <value> The localites prompt. </value>
            public string LocalitesPrompt
            {
                get
                {
                    // An empty string hides the label when the field is blank or whitespace, so
                    // the displayed line shows only the parts that are filled.
                    if (!String.IsNullOrWhiteSpace(LienCommercialisationPar.Localites))
                        return ", Zone ";
                    else
                        return "";
                }
            }

            /// <summary>   Gets the réseau de vente prompt. </summary>
            ///
            /// <value> The réseau de vente prompt. </value>
            public string ReseauDeVentePrompt
            {
                get
                {
                    if (!String.IsNullOrWhiteSpace(LienCommercialisationPar.ReseauDeVente))
                        return ", Réseau ";
                    else
                        return "";
                }
            }

            /// <summary>   Gets the produits prompt. </summary>
            ///
            /// <value> The produits prompt. </value>
            public string ProduitsPrompt
            {
                get
                {
                    if (!String.IsNullOrWhiteSpace(LienCommercialisationPar.Produits))
                        return ", Produits ";
                    else
                        return "";
                }
            }

            /// <summary>   Gets the specialites prompt. </summary>
            ///
            /// <value> The specialites prompt. </value>
            public string SpecialitesPrompt
            {
                get
                {
                    if (!String.IsNullOrWhiteSpace(LienCommercialisationPar.Specialites))
                        return ", Spécialites ";
                    else
                        return "";
                }
            }

            /// <summary>   Gets the ciblé ingres prompt. </summary>
            ///
            /// <value> The ciblé ingres prompt. </value>
            public string CiblePrompt
            {
                get
                {
                    if (!String.IsNullOrWhiteSpace(LienCommercialisationPar.Ingres_cg_ccible))
                        return ", Cible (Ingres) ";
                    else
                        return "";
                }
            }


            /// <summary>   Constructor. </summary>
            ///
            /// <param name="lienCommercialisationPar">     The lien commercialisation par. </param>
            internal CheckedLienCommercialisationParHeriteViewModel(LienCommercialisationPar lienCommercialisationPar)
            {
                // Links start ticked, so saving without user action excludes none of them.
                this.IsChecked = true;
                this.LienCommercialisationPar = lienCommercialisationPar;
            }
        }

        /// <summary>   Lien commercialisation par heritee view model. </summary>

        public class LienCommercialisationParHeriteViewModel : ViewModelBase
        {
            /// <summary>   Gets the commercialisable. </summary>
            ///
            /// <value> The commercialisable. </value>
            public EntiteReferenceLibelle Commercialisable { get; private set; }


            /// <summary>   Gets the checked lien commercialisation par heritee view model list. </summary>
            ///
            /// <value> The checked lien commercialisation par heritee view model list. </value>
            public IList<CheckedLienCommercialisationParHeriteViewModel> CheckedLienCommercialisationParHeriteViewModelList { get; private set; }

            /// <summary>   Constructor. </summary>
            ///
            /// <param name="commercialisable">                 The commercialisable. </param>
            /// <param name="lienCommercialisationParHeriteList">   List of lien commercialisation par
            ///                                                     heritees. </param>
            public LienCommercialisationParHeriteViewModel(EntiteReferenceLibelle commercialisable, IList<LienCommercialisationPar> lienCommercialisationParHeriteList)
            {
                this.Commercialisable = commercialisable;
                // There is one checkbox per link, in the given order. Only unticked entries end up
                // in C14eIdLienExclureCollection.
                this.CheckedLienCommercialisationParHeriteViewModelList = lienCommercialisationParHeriteList
                    .Select(lcp =>
                        new CheckedLienCommercialisationParHeriteViewModel(lcp)
                    ).ToList();
            }



        }
    }
}
