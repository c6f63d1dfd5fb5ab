/*
 * Wraps a Lien model for editing. IdType and IngresCible read and write the model directly. Eight
 * include and exclude checked-id collections cover sales networks, localities, products and
 * specialities; they are built over the model's id collections, with choice lists from the shared
 * InstanceData. Each collection's "IdCollection" change is relayed as a change of that collection
 * property and of CompleteCibleAsString, which recomputes the full target text from the model on
 * each read. Through IEditableObject, BeginEdit saves the two scalar values and asks every
 * collection to back itself up, CancelEdit restores them and EndEdit commits the collections.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Commercialisation;
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Commercialisation;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.ViewModels.Commercialisation
{
    /// <summary>
    /// Permet de gérer les restrictions du lien
    /// </summary>
    /// <remarks>
    /// cf WelnoliaUtil/ViewModels/Order/LienGenerique.cs
    /// </remarks>
    public class LienViewModel : ViewModelBase, IEditableObject
    {
        #region Private variables

        /// <summary>
        /// The wrapped model: every property reads and writes it on each access, so this class
        /// keeps no separate copy of IdType or IngresCible.
        /// </summary>
        private readonly Lien m_LienC15n;
        /// <summary>
        /// Hold IdType and IngresCible between BeginEdit and CancelEdit; the
        /// collections keep their own backups.
        /// </summary>
        private byte m_BackupIdType;     // Pour annuler en cas de problème
        private string m_BackupIngresCible;

        #endregion
        
        /// <summary>
        /// Le type de lien (0 = Classique, 1 = Publipostage)
        /// </summary>
        /// <remarks>Cf Côté serveur [dbo].[udf_Order_GetLienOrderListBase]'opLiaisonP</remarks>
        public byte IdType
        {
            get { return m_LienC15n.IdType; }
            set 
            { 
                // Comparing first means that assigning the current value raises no
                // PropertyChanged, so CancelEdit on an unchanged value notifies nothing for this
                // property.
                if (value != m_LienC15n.IdType)
                {
                    m_LienC15n.IdType = value;
                    OnPropertyChanged("IdType");
                }
            }
        }

        /// <summary>
        /// Assigned once in the constructor from the shared instance data, so every LienViewModel
        /// built from the same instance offers the same type choices.
        /// </summary>
        public IList<IdLibelle<byte>> TypeList { get; private set; }

        #region Réseau de vente

        /// <summary>
        /// Each of the eight collection properties is assigned only in the constructor, since the
        /// setters are private, so subscriptions made there stay attached to the objects the view
        /// binds to.
        /// </summary>
        public CheckedIdCollectionViewModelShort IdReseauDeVenteInclure { get; private set; }
        public CheckedIdCollectionViewModelShort IdReseauDeVenteExclure { get; private set; }

        #endregion

        #region Localité

        public CheckedIdCollectionViewModelInt IdLocaliteInclure { get; private set; }
        public CheckedIdCollectionViewModelInt IdLocaliteExclure { get; private set; }

        #endregion

        #region Produits

        public CheckedIdCollectionViewModelShort IdProduitInclure { get; private set; }
        public CheckedIdCollectionViewModelShort IdProduitExclure { get; private set; }

        #endregion

        #region Specialites

        public CheckedIdCollectionViewModelShort IdSpecialiteInclure { get; private set; }
        public CheckedIdCollectionViewModelShort IdSpecialiteExclure { get; private set; }

        #endregion

        /// <summary>
        /// Cible additionnelle
        /// </summary>
        public string IngresCible
        {
            get { return m_LienC15n.IngresCible; }
            set
            {
                if (value != m_LienC15n.IngresCible)
                {
                    m_LienC15n.IngresCible = value;
                    OnPropertyChanged("IngresCible");
                }
            }
        }

        /// <summary>
        /// Permet d'obtenir la cible complète sous forme d'une chaine de caractères
        /// </summary>
        /// <remarks>Cf [PN].[udf_Order_GetLienOrderListComplete]</remarks>
        public string CompleteCibleAsString
        {
            get
            {
                var iData = InstanceData.Instance;
                // The text is computed on every read from the model and three reference sets of
                // the instance data. A bound view only refreshes it when CompleteCibleAsString is
                // raised, which the collection handlers, CancelEdit and EndEdit do; the IdType and
                // IngresCible setters raise only their own names.
                return m_LienC15n.CompleteCibleAsString(iData.Global, iData.Commercialisation, iData.Societe);
            }
        }

        /// <summary>
        /// The model is used right away, so a null argument throws NullReferenceException at the
        /// first collection's construction.
        /// </summary>
        public LienViewModel(Lien commercialisationLienData)
        {
            m_LienC15n = commercialisationLienData;
            var iData = InstanceData.Instance;
            TypeList = iData.Commercialisation.TypeList;
            // All eight collections are built the same way: the model's matching id collection, a
            // choice list, true as the third argument, and MaxContentLibelles set to int.MaxValue.
            IdReseauDeVenteInclure = new CheckedIdCollectionViewModelShort(m_LienC15n.IdReseauDeVenteInclure, iData.Commercialisation.ReseauDeVenteList, true)
            {
                MaxContentLibelles = int.MaxValue
            };
            // The subscription is made once per collection; the handler ignores every property
            // except "IdCollection".
            IdReseauDeVenteInclure.PropertyChanged += IdReseauDeVenteInclure_PropertyChanged;

            IdReseauDeVenteExclure = new CheckedIdCollectionViewModelShort(m_LienC15n.IdReseauDeVenteExclure, iData.Commercialisation.ReseauDeVenteList, true)
            {
                MaxContentLibelles = int.MaxValue
            };
            IdReseauDeVenteExclure.PropertyChanged += IdReseauDeVenteExclure_PropertyChanged;

            // Localites
            var localiteList = iData.Global.LocaliteList.Where(il => il.Id != 0).ToList();
            // The locality choices leave out the entry with Id 0 and are computed once for both
            // locality lists. For example, source ids 0, 12 and 40 offer only 12 and 40. The
            // product and speciality lists are passed unfiltered.
            IdLocaliteInclure = new CheckedIdCollectionViewModelInt(m_LienC15n.IdLocaliteInclure, localiteList, true)
            {
                MaxContentLibelles = int.MaxValue
            };
            IdLocaliteInclure.PropertyChanged += IdLocaliteInclure_PropertyChanged;

            IdLocaliteExclure = new CheckedIdCollectionViewModelInt(m_LienC15n.IdLocaliteExclure, localiteList, true)
            {
                MaxContentLibelles = int.MaxValue
            };
            IdLocaliteExclure.PropertyChanged += IdLocaliteExclure_PropertyChanged;

            // Produits
            var produitList = iData.Societe.ProduitList;
            IdProduitInclure = new CheckedIdCollectionViewModelShort(m_LienC15n.IdProduitInclure, produitList, true)
            {
                MaxContentLibelles = int.MaxValue
            };
            IdProduitInclure.PropertyChanged += IdProduitInclure_PropertyChanged;

            // Include and exclude receive the same produitList object, as they do for specialities
            // below.
            IdProduitExclure = new CheckedIdCollectionViewModelShort(m_LienC15n.IdProduitExclure, produitList, true)
            {
                MaxContentLibelles = int.MaxValue
            };
            IdProduitExclure.PropertyChanged += IdProduitExclure_PropertyChanged;

            // Specialites
            var specialiteList = iData.Societe.SpecialiteList;
            IdSpecialiteInclure = new CheckedIdCollectionViewModelShort(m_LienC15n.IdSpecialiteInclure, specialiteList, true)
            {
                MaxContentLibelles = int.MaxValue
            };
            IdSpecialiteInclure.PropertyChanged += IdSpecialiteInclure_PropertyChanged;

            IdSpecialiteExclure = new CheckedIdCollectionViewModelShort(m_LienC15n.IdSpecialiteExclure, specialiteList, true)
            {
                MaxContentLibelles = int.MaxValue
            };
            IdSpecialiteExclure.PropertyChanged += IdSpecialiteExclure_PropertyChanged;
        }

        #region Events

        /// <summary>
        /// On an "IdCollection" change this raises the derived text first, then the collection
        /// property itself. The seven handlers below follow the same pattern for their own
        /// collection.
        /// </summary>
        private void IdReseauDeVenteInclure_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IdCollection")
            {
                OnPropertyChanged("CompleteCibleAsString");
                OnPropertyChanged("IdReseauDeVenteInclure");
            }
        }

        private void IdReseauDeVenteExclure_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IdCollection")
            {
                OnPropertyChanged("CompleteCibleAsString");
                OnPropertyChanged("IdReseauDeVenteExclure");
            }
        }

        private void IdLocaliteInclure_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IdCollection")
            {
                OnPropertyChanged("CompleteCibleAsString");
                OnPropertyChanged("IdLocaliteInclure");
            }
        }

        private void IdLocaliteExclure_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IdCollection")
            {
                OnPropertyChanged("CompleteCibleAsString");
                OnPropertyChanged("IdLocaliteExclure");
            }
        }
        
        private void IdProduitInclure_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IdCollection")
            {
                OnPropertyChanged("CompleteCibleAsString");
                OnPropertyChanged("IdProduitInclure");
            }
        }

        private void IdProduitExclure_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IdCollection")
            {
                OnPropertyChanged("CompleteCibleAsString");
                OnPropertyChanged("IdProduitExclure");
            }
        }

        private void IdSpecialiteInclure_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IdCollection")
            {
                OnPropertyChanged("CompleteCibleAsString");
                OnPropertyChanged("IdSpecialiteInclure");
            }
        }

        private void IdSpecialiteExclure_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IdCollection")
            {
                OnPropertyChanged("CompleteCibleAsString");
                OnPropertyChanged("IdSpecialiteExclure");
            }
        }

        #endregion

        #region IEditableObject

        /// <summary>
        /// The scalars are read through the properties, so the backup is the model's value at this
        /// moment; each collection takes its own backup.
        /// </summary>
        public void BeginEdit()
        {
            this.m_BackupIdType = this.IdType;
            this.m_BackupIngresCible = this.IngresCible;
            this.IdReseauDeVenteInclure.BeginEdit();
            this.IdReseauDeVenteExclure.BeginEdit();
            this.IdLocaliteInclure.BeginEdit();
            this.IdLocaliteExclure.BeginEdit();
            this.IdProduitInclure.BeginEdit();
            this.IdProduitExclure.BeginEdit();
            this.IdSpecialiteInclure.BeginEdit();
            this.IdSpecialiteExclure.BeginEdit();
        }

        /// <summary>
        /// If BeginEdit was never called, the backups still hold their field defaults, so IdType
        /// becomes 0 and IngresCible null.
        /// </summary>
        public void CancelEdit()
        {
            // Restoring through the setters raises IdType and IngresCible only when the value
            // really changes.
            this.IdType = this.m_BackupIdType;
            this.IngresCible = this.m_BackupIngresCible;
            this.IdReseauDeVenteInclure.CancelEdit();
            this.IdReseauDeVenteExclure.CancelEdit();
            this.IdLocaliteInclure.CancelEdit();
            this.IdLocaliteExclure.CancelEdit();
            this.IdProduitInclure.CancelEdit();
            this.IdProduitExclure.CancelEdit();
            this.IdSpecialiteInclure.CancelEdit();
            this.IdSpecialiteExclure.CancelEdit();
            // Raised once after every collection is restored, whatever notifications the restores
            // raised themselves.
            OnPropertyChanged("CompleteCibleAsString");
        }
        /// <summary>
        /// The scalars need no commit step because their edits already live in the model; their
        /// backups stay until the next BeginEdit overwrites them.
        /// </summary>
        public void EndEdit()
        {
            this.IdReseauDeVenteInclure.EndEdit();
            this.IdReseauDeVenteExclure.EndEdit();
            this.IdLocaliteInclure.EndEdit();
            this.IdLocaliteExclure.EndEdit();
            this.IdProduitInclure.EndEdit();
            this.IdProduitExclure.EndEdit();
            this.IdSpecialiteInclure.EndEdit();
            this.IdSpecialiteExclure.EndEdit();
            OnPropertyChanged("CompleteCibleAsString");
        }
        #endregion
    }
}
