/*
 * Wraps a shared list of telecoordinates (email, phone, fax, mobile, website and other types) in
 * an editable, ranked list view model and checks the format of each entry. The outer class holds
 * the model list, takes a copy in BeginEdit and writes it back in CancelEdit, and reports the list
 * as invalid when any item has an error. The nested list view model creates one item view model
 * per model entry and subscribes to each item's changes. It also writes additions, swaps and
 * deletions straight onto the same model list the outer class holds. Each item exposes the model
 * fields and validates Valeur against a pattern chosen by the item's type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.ServiceInterfaces;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
    /// <summary>
    /// Version éditable de la classe <see cref="TelecoordonneeListViewModel"/> pour les modifications.
    /// </summary>
    public class TelecoordonneeListEditViewModel : ViewModelBase, IDataErrorInfo, IEditableObject
    {
        /// <summary>
        /// Liste de backup pour pouvoir annuler les changements
        /// </summary>
        private IList<Telecoordonnee> m_TelecoordonneeListBackup = null;

        /// <summary>
        /// Liste des télécoordonnées sous-jacente
        /// </summary>
        private readonly IList<Telecoordonnee> m_TelecoordonneeList;

        /// <summary>
        /// Télé-coordonnées éditables.
        /// </summary>
        private TelecoordonneeListViewModel m_TelecoordonneeListViewModel;

        /// <summary>
        /// Commande pour ajouter une télécoordonnée depuis l'adresse du contact
        /// </summary>
        public ICommand AddFromAdresseCommand { get; private set; }

        /// <summary>
        /// Télé-coordonnées éditables.
        /// </summary>
        public TelecoordonneeListViewModel TelecoordonneeList
        {
            get
            {
                return m_TelecoordonneeListViewModel;
            }
            set
            {
                // The handler is removed from the old instance first, so a replaced list no longer
                // raises TelecoordonneeList on this object.
                if (m_TelecoordonneeListViewModel != null)
                {
                    m_TelecoordonneeListViewModel.PropertyChanged -= TelecoordonneeList_PropertyChanged;
                }
                m_TelecoordonneeListViewModel = value;
                if (m_TelecoordonneeListViewModel != null)
                {
                    m_TelecoordonneeListViewModel.PropertyChanged += TelecoordonneeList_PropertyChanged;
                }
                // This is also raised by the constructor's assignment.
                OnPropertyChanged("TelecoordonneeList");
            }
        }

        /// <summary>
        /// Indique si ce TelecoordonneeListEditViewModel a été créée pour une edition de contact Velralor  
        /// </summary>
        public bool ForVelralor { get; private set; }

        /// <summary>
        /// Message d'erreur
        /// </summary>
        public string Error
        {
            get
            {
                // On peut obtenir directement le message voulu avec une méthode d'extension
                return this.ConcatenatedColumnErrors("TelecoordonneeList");
            }
        }

        /// <summary>
        /// Message d'erreur (pour valeur non valide)
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                // The list is invalid as soon as one item reports an error. An empty list, or one
                // where every item's Error is null, gives null.
                if (columnName == "TelecoordonneeList")
                {
                    // Each item's Error is its Valeur check, so an item with an empty Valeur or a
                    // badly formatted email makes the whole list invalid.
                    if (!TelecoordonneeList.List.Any(item => item.Error != null))
                    {
                        return null;
                    }
                    return "Télécoordonnées invalides";
                }

                return null;
            }
        }

        #region IEditableObject Members

        /// <summary>
        /// Backup for cancelling the edit
        /// </summary>
        public void BeginEdit()
        {
            // Each entry is copied with CreateCopy, so later edits to the live entries do not
            // reach the backup.
            m_TelecoordonneeListBackup = m_TelecoordonneeList.
                Select(tc => Telecoordonnee.CreateCopy(tc)).
                ToList();
        }

        /// <summary>
        /// Cancel the edit
        /// </summary>
        public void CancelEdit()
        {
            // The backup is written into the existing list object rather than replacing the field,
            // which is readonly and shared with the nested list view model.
            m_TelecoordonneeListBackup.AssignTo(m_TelecoordonneeList);
        }

        /// <summary>
        /// End the edit (no op)
        /// </summary>
        public void EndEdit()
        {
            // NoOp
        }

        #endregion

        /// <summary>
        /// Constructeur
        /// </summary>
        public TelecoordonneeListEditViewModel(IList<Telecoordonnee> telecoordonneeList, bool forVelralor)
            : this(telecoordonneeList, null, forVelralor)
        {
        }
        
        /// <summary>
        /// The nested list's forContact flag comes from whether an add-from-address command was
        /// given, not from forVelralor. The two-argument constructor therefore always builds a list
        /// with forContact false.
        /// </summary>
        public TelecoordonneeListEditViewModel(IList<Telecoordonnee> telecoordonneeList, ICommand addFromAdresseCommand, bool forVelralor)
        {
            this.ForVelralor = forVelralor;
            m_TelecoordonneeList = telecoordonneeList;
            AddFromAdresseCommand = addFromAdresseCommand;
            TelecoordonneeList = new TelecoordonneeListViewModel(telecoordonneeList, AddFromAdresseCommand != null);
        }

        /// <summary>
        /// Ajouter une télé-coordonnée
        /// </summary>
        internal void Add(Telecoordonnee telecoordonnee)
        {
            TelecoordonneeList.Add(telecoordonnee);
        }

        internal void ClearFromAdresse()
        {
            // Only entries marked _FromAdresse are removed, and each one goes through the nested
            // Delete, which may refuse it.
            TelecoordonneeList.ClearFromAdresse();
        }

        /// <summary>
        /// A property has changed in the list
        /// </summary>
        private void TelecoordonneeList_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a "List" change is forwarded. Re-raising TelecoordonneeList makes bindings
            // query this object's error indexer again.
            if (e.PropertyName == "List")
            {
                OnPropertyChanged("TelecoordonneeList");
            }
        }

        #region Sub classes

        /// <summary>
        /// Liste des télé-coordonnées de la société
        /// </summary>
        public class TelecoordonneeListViewModel : RankedListViewModel<TelecoordonneeListViewModel.ItemViewModel>
        {
            /// <summary>
            /// Les télécoordonnées en entrée
            /// </summary>
            private readonly IList<Telecoordonnee> m_TelecoordonneeList;
            
            /// <summary>
            /// Indique si ce TelecoordonneeListViewModel a été créée pour l'edition d'un contact  
            /// </summary>
            private readonly bool m_ForContact;

            /// <summary>
            /// Liste des types de télécoordonnées
            /// </summary>
            private readonly IList<IdLibelle<Int16>> m_TypeTelecoordonneeList;

            /// <summary>
            /// Liste des types de services de télécoordonnées
            /// </summary>
            private readonly IList<IdLibelle<Int16>> m_TypeServiceList;

            /// <summary>
            /// Constructeur
            /// </summary>
            public TelecoordonneeListViewModel(IList<Telecoordonnee> telecoordonneeList, bool forContact)
            {
                // The model list is kept by reference so the Model* overrides below can change it
                // in place.
                m_TelecoordonneeList = telecoordonneeList;
                m_ForContact = forContact;
                // These entries already exist in the model list, so they are attached with
                // AddToListOnly instead of the Add path used for new entries. Each item is
                // subscribed so its edits reach ItemViewModel_PropertyChanged.
                foreach (Telecoordonnee telecoordonnee in telecoordonneeList)
                {
                    ItemViewModel item = new ItemViewModel(this, telecoordonnee);
                    item.PropertyChanged += ItemViewModel_PropertyChanged;
                    AddToListOnly(item);
                }
                // The type lists are read after the items are built. Items only read them through
                // their getters, so the order does not matter.
                m_TypeTelecoordonneeList = InstanceData.Instance.MoyenDeLiaison.TypeTelecoordonneeList;
                m_TypeServiceList = InstanceData.Instance.MoyenDeLiaison.TypeServiceList;
            }

            /// <summary>
            /// Ajouter une télé-coordonnée
            /// </summary>
            internal void Add(Telecoordonnee telecoordonnee)
            {
                // New entries get the same change subscription as the ones built in the
                // constructor, then go through the base Add.
                ItemViewModel item = new ItemViewModel(this, telecoordonnee);
                item.PropertyChanged += ItemViewModel_PropertyChanged;
                base.Add(item);
            }

            internal void ClearFromAdresse()
            {
                // ToList takes a snapshot first, so Delete can change List while the loop runs.
                foreach (ItemViewModel item in List.Where(ivm => ivm.Content._FromAdresse).ToList())
                {
                    Delete(item);
                }
            }
 
            #region Implementation of RankedListViewModel

            /// <summary>
            /// Can we add an item ?
            /// </summary>
            public override bool CanAdd
            {
                get
                {
                    return true;
                }
            }

            /// <summary>
            /// Add a new edition item
            /// </summary>
            protected override void Add()
            {
                // Creates a blank entry. Its Valeur is then checked by the item's validation like
                // any other entry.
                Telecoordonnee telecoordonnee = new Telecoordonnee();
                Add(telecoordonnee);
            }

            /// <summary>
            /// Delete an item
            /// </summary>
            protected override void Delete(ItemViewModel item)
            {
                // Outside contact editing, an entry still linked to contacts cannot be removed; an
                // error box is shown instead and the list is left unchanged. In contact editing,
                // deletion is always passed to the base.
                if (!item.ForContact && item.Content._EstLié)
                {
                    UIVisualizerService.Show(MessageBoxKind.Error, MessageBoxReply.OK, "Action impossible car cette télé-coordonnée a encore des liens actifs sur un ou plusieurs contacts.", null);
                }
                else
                {
                    base.Delete(item);
                }
            }

            /// <summary>
            /// Add to model
            /// </summary>
            protected override void ModelAdd(ItemViewModel item)
            {
                // Appends the item's own Telecoordonnee, the same object the item edits, to the
                // model list.
                m_TelecoordonneeList.Add(item.Content);
            }

            /// <summary>
            /// Swap the rank of the items
            /// </summary>
            protected override void ModelSwap(int index1, int index2)
            {
                // Exchanges the two model entries in place through a temporary, so the model order
                // can follow a rank change. Both indexes must be inside the model list.
                Telecoordonnee tmp = m_TelecoordonneeList[index1];
                m_TelecoordonneeList[index1] = m_TelecoordonneeList[index2];
                m_TelecoordonneeList[index2] = tmp;
            }

            /// <summary>
            /// Delete item from model
            /// </summary>
            protected override void ModelDelete(int index)
            {
                // Removes by position, so the model list must be in the same order as the item
                // list for the right entry to go.
                m_TelecoordonneeList.RemoveAt(index);
            }

            #endregion

            /// <summary>
            /// Property changed handler
            /// </summary>
            private void ItemViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                // Every property change on any item, whatever its name, is passed on through
                // SignalChanged.
                SignalChanged();
            }

            #region Sub-classes

            /// <summary>
            /// Editable z-ranked item
            /// </summary>
            public class ItemViewModel : RankedListItemViewModel<TelecoordonneeListViewModel, Telecoordonnee>, IDataErrorInfo
            {
                /// <summary>
                /// Id type télécoordonnée
                /// </summary>
                public Int16 IdTypeTelecoordonnee
                {
                    get { return Content.IdTypeTelecoordonnee; }
                    set
                    {
                        if (value != Content.IdTypeTelecoordonnee)
                        {
                            // Valeur is also raised because its validation pattern depends on this
                            // type. Without it, a type change would leave a stale error shown on
                            // Valeur.
                            Content.IdTypeTelecoordonnee = value;
                            OnPropertyChanged("IdTypeTelecoordonnee");
                            OnPropertyChanged("Valeur");
                        }
                    }
                }

                /// <summary>
                /// Liste de types de télécoordonnées
                /// </summary>
                public IList<IdLibelle<Int16>> TypeTelecoordonneeList
                {
                    get
                    {
                        // Every item shares the parent's list, loaded once per list view model.
                        return ParentViewModel.m_TypeTelecoordonneeList;
                    }
                }
               
                /// <summary>
                /// Valeur
                /// </summary>
                public string Valeur
                {
                    get { return Content.Valeur; }
                    set
                    {
                        // Value is compared with the current Content.Valeur through the getter, so
                        // setting the same text raises nothing.
                        if (value != Valeur)
                        {
                            Content.Valeur = value;
                            OnPropertyChanged("Valeur");
                        }
                    }
                }

                /// <summary>
                /// Indicatif
                /// </summary>
                public String Indicatif
                {
                    get { return Content.Indicatif; }
                    set
                    {
                        if (value != Content.Indicatif)
                        {
                            Content.Indicatif = value;
                            OnPropertyChanged("Indicatif");
                        }
                    }
                }

                /// <summary>
                /// Id type service
                /// </summary>
                public Int16 IdTypeService
                {
                    get { return Content.IdTypeService; }
                    set
                    {
                        if (value != Content.IdTypeService)
                        {
                            Content.IdTypeService = value;
                            OnPropertyChanged("IdTypeService");
                        }
                    }
                }

                /// <summary>
                /// Liste de types de service
                /// </summary>
                public IList<IdLibelle<Int16>> TypeServiceList
                {
                    get
                    {
                        return ParentViewModel.m_TypeServiceList;
                    }
                }

                /// <summary>
                /// Date de début
                /// </summary>
                public DateTime? DateValiditeDebut
                {
                    get
                    {
                        return Content.DateValiditeDebut;
                    }
                    set
                    {
                        if (value != Content.DateValiditeDebut)
                        {
                            Content.DateValiditeDebut = value;
                            OnPropertyChanged("DateValiditeDebut");
                        }
                    }
                }

                /// <summary>
                /// Date de fin
                /// </summary>
                public DateTime? DateValiditeFin
                {
                    get
                    {
                        return Content.DateValiditeFin;
                    }
                    set
                    {
                        if (value != Content.DateValiditeFin)
                        {
                            Content.DateValiditeFin = value;
                            OnPropertyChanged("DateValiditeFin");
                        }
                    }
                }

                /// <summary>
                /// Indique que l'on peut modifier cette ligne
                /// </summary>
                public bool IsEditable { get; private set; }

                /// <summary>
                /// Indique si ce ItemViewModel a été créée pour l'edition d'un contact  
                /// </summary>
                public bool ForContact { get; private set; }

                /// <summary>
                /// Contructeur
                /// </summary>
                public ItemViewModel(TelecoordonneeListViewModel parentViewModel, Telecoordonnee item)
                    : base(parentViewModel, item)
                {
                    // An entry is read-only only when editing a contact and the entry came from
                    // the address. For example, forContact true with _FromAdresse true gives
                    // false, and any other combination gives true.
                    IsEditable = !parentViewModel.m_ForContact || !item._FromAdresse;
                    // Copied from the parent so Delete can check it per item.
                    ForContact = parentViewModel.m_ForContact;
                }

                #region Contact's télécoordonnée validations
              

                /// <summary>
                /// Error property
                /// </summary>
                public string Error
                {
                    get
                    {
                        // redirect towards the specific implementation
                        return this["Valeur"];
                    }
                }

                /// <summary>
                ///  Alimentation du telephone obligatoire
                ///  Validation des différents format des télécoordonnées
                /// </summary>
                /// <param name="columnName"></param>
                /// <returns></returns>
                public string this[string columnName]
                {
                    get
                    {
                        if (columnName == "Valeur")
                        {
                            // An empty or whitespace Valeur is rejected before the type check,
                            // whatever the type.
                            if (StringUtils.IsNullOrWhiteSpace(Valeur))
                            {
                                return "Champ Valeur obligatoire";
                            }
                            bool validationOK = false;
                            String msg = "";
                            // The pattern depends on the item's type. Types not listed in the
                            // cases below accept any non-empty value.
                            switch (this.IdTypeTelecoordonnee)
                            {
                                case Constants.MoyenDeLiaison.TypeTelecoordonnee.IdEmail:

                                    validationOK = Regex.IsMatch(Valeur, 
                                        @"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z",
                                         RegexOptions.IgnoreCase);
                                    msg = "Format de l'email non valide !";
                                    break;
                                case Constants.MoyenDeLiaison.TypeTelecoordonnee.IdTelephone:
                                case Constants.MoyenDeLiaison.TypeTelecoordonnee.IdFax:
                                case Constants.MoyenDeLiaison.TypeTelecoordonnee.IdGsm:
                                    // An optional leading "+" is followed by one or more digits,
                                    // dots or spaces. For example, "+33 1.23.45" passes, while
                                    // "01-23-45" fails because "-" is not in the set.
                                    validationOK = Regex.IsMatch(Valeur, @"^[+]?([0-9. ])+$", RegexOptions.IgnoreCase);
                                    // The type matches exactly one of the three conditions, so
                                    // only one placeholder is filled. For example, a mobile entry
                                    // gives "Format du téléphone portable non valide !".
                                    msg = string.Format("Format du {0}{1}{2} non valide !", Constants.MoyenDeLiaison.TypeTelecoordonnee.IdFax == IdTypeTelecoordonnee?"fax":"", Constants.MoyenDeLiaison.TypeTelecoordonnee.IdTelephone == IdTypeTelecoordonnee ? "téléphone" : "", Constants.MoyenDeLiaison.TypeTelecoordonnee.IdGsm == IdTypeTelecoordonnee ? "téléphone portable" : "");
                                    break;

                                case Constants.MoyenDeLiaison.TypeTelecoordonnee.IdInternet:

                                    validationOK = Regex.IsMatch(Valeur, @"^(http(s)?://)?(([a-z0-9-])+(\.))*([a-z])+(([a-z0-9-/\?\=\&]))*$", RegexOptions.IgnoreCase);
                                    msg = "Format du site internet non valide !";
                                    break;
                                default:
                                    validationOK = true;
                                    msg = "";
                                    break;
                            }
                            // A failed match returns the message picked in the switch, and a
                            // passing value falls through to null.
                            if (!validationOK) return msg;

                        }
                        // Column names other than Valeur have no rule and always give null.
                        return null;
                    }
                }
                #endregion
            }

            #endregion
        }
        #endregion
    }
}
