/*
 * Edits the LotNommage record of one lot and validates it before saving. The constructor keeps the
 * LotData, takes the pole lists from InstanceData and calls Reload. ReloadImplementation builds
 * the type and flux lists, fetches the record through ILotDomainService, fills in default poles,
 * narrows the three pole lists to match the values now held, and raises change notifications. The
 * bound properties read and write that record directly. SaveImplementation sends the record back,
 * reloads it and returns a LotChangedExtraInfo. The indexer and Error report the required fields
 * that are missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    public class LotNommageViewModel : FichePartEditViewModelBase
    {
        /// <summary>
        /// Record behind every bound property. ReloadImplementation replaces it with a fresh copy
        /// from the service, so unsaved edits do not survive a reload.
        /// </summary>
        private LotNommage m_Model;
        /// <summary>
        /// Lot passed to the constructor and never reassigned. Its Categorie, Type, Circuit,
        /// Nommage and Creation decide which poles apply, which type list is offered and the
        /// default delivery date.
        /// </summary>
        private LotData m_Data;
        
        /// <summary>
        /// Null when the category is neither document nor article panier. Otherwise it is a ToList
        /// copy, so inserting the current type at the top leaves the shared InstanceData list
        /// untouched.
        /// </summary>
        public IList<IdLibelle<byte>> TypeLotList { get; private set; }

        /// <summary>
        /// Liste des IDs et libellés à afficher
        /// Code nécessaire pour pouvoir mettre la couleur en gras au coureur poussé
        /// </summary>
        public IList<IdLibelleCoureur> FluxList { get; private set; }
        /// <summary>
        /// Each reload filters this list as it currently stands, not a fresh copy. Ids removed by
        /// one reload therefore stay removed on later reloads, except in the branch that reassigns
        /// the full shared list.
        /// </summary>
        public IList<IdLibelle<short>> PoleRedacteurList { get; private set; }
        /// <summary>
        /// This list and PoleSaisieList are assigned in the constructor only when the matching Have
        /// flag is true. ReloadImplementation may still reassign either one whatever the flag.
        /// </summary>
        public IList<IdLibelle<short>> PoleScanList { get; private set; }
        public IList<IdLibelle<short>> PoleSaisieList { get; private set; }

        /// <summary>
        /// Every editable property below follows the same pattern: compare with the model value,
        /// write it, then notify only when it changed.
        /// </summary>
        public short? IdPoleRedacteur
        {
            get { return m_Model.IdPoleRedacteur; }
            set
            {
                // Null equals null, so setting the same value again, null included, raises no
                // change notification.
                if (IdPoleRedacteur != value)
                {
                    m_Model.IdPoleRedacteur = value;
                    OnPropertyChanged("IdPoleRedacteur");
                }
            }
        }
        public short? IdPoleScan
        {
            get { return m_Model.IdPoleScan; }
            set
            {
                if (IdPoleScan != value)
                {
                    m_Model.IdPoleScan = value;
                    OnPropertyChanged("IdPoleScan");
                }
            }
        }
        public short? IdPoleSaisie
        {
            get { return m_Model.IdPoleSaisie; }
            set
            {
                if (IdPoleSaisie != value)
                {
                    m_Model.IdPoleSaisie = value;
                    OnPropertyChanged("IdPoleSaisie");
                }
            }
        }

        public string Emetteur
        {
            get { return m_Model.Emetteur; }
            set
            {
                if (Emetteur != value)
                {
                    m_Model.Emetteur = value;
                    OnPropertyChanged("Emetteur");
                }
            }
        }

        public string Consignes
        {
            get { return m_Model.Consignes; }
            set
            {
                if (Consignes != value)
                {
                    m_Model.Consignes = value;
                    OnPropertyChanged("Consignes");
                }
            }
        }

        public string Commentaire
        {
            get { return m_Model.Commentaire; }
            set
            {
                if (Commentaire != value)
                {
                    m_Model.Commentaire = value;
                    OnPropertyChanged("Commentaire");
                }
            }
        }

        public DateTime? DateLivraisonPrevue
        {
            get { return m_Model.DateLivraisonPrevue; }
            set
            {
                if (DateLivraisonPrevue != value)
                {
                    m_Model.DateLivraisonPrevue = value;
                    OnPropertyChanged("DateLivraisonPrevue");
                }
            }
        }
        /// <summary>
        /// Checked against the client's roles on every read. No change notification is raised for
        /// it in this class.
        /// </summary>
        public bool IsDateLivraisonPrevueEditable
        {
            get
            {
                return CustomPrincipal.ClientIsInRole("Lot.PostChangement");
            }
        }
        public DateTime? DateEmbargo
        {
            get { return m_Model.DateEmbargo; }
            set
            {
                if (DateEmbargo != value)
                {
                    m_Model.DateEmbargo = value;
                    OnPropertyChanged("DateEmbargo");
                }
            }
        }
        /// <summary>
        /// HasEmbargo depends on the type, so it is notified as well. DateEmbargo keeps its value
        /// when the type changes to one without an embargo.
        /// </summary>
        public byte IdTypeLot
        {
            get { return m_Model.IdType; }
            set
            {
                if (IdTypeLot != value)
                {
                    m_Model.IdType = value;
                    OnPropertyChanged("IdTypeLot");
                    OnPropertyChanged("HasEmbargo");
                }
            }
        }

        public byte IdFlux
        {
            get { return m_Model.IdFlux; }
            set
            {
                if (IdFlux != value)
                {
                    // The model is updated before the recalculation because GetJourOuvrable
                    // receives m_Model.IdFlux. Going through the DateLivraisonPrevue setter
                    // overwrites any date the user typed and notifies that property before IdFlux.
                    m_Model.IdFlux = value;

                    //Recalcul de la date de livraison prévue quand on change le coureur
                    DateLivraisonPrevue = LotTableData.GetJourOuvrable(m_Data.Creation.Quand, m_Model.IdFlux, m_Data.Categorie.Id);

                    OnPropertyChanged("IdFlux");
                }
            }
        }

        /// <summary>
        /// Certains types de lots n'ont pas de pôle Rédacteur (purge, délits, ...)
        /// </summary>
        public bool HavePoleRedacteur
        {
            // Reads the lot's stored type, not the editable IdTypeLot, so changing the type in the
            // form does not change this flag.
            get { return m_Data.Type.Id != Constants.Lot.Type.IdPurgeDefinitive; }
        }

        /// <summary>
        /// Certains circuits n'ont pas de pôle Scan (encart, supplément)
        /// </summary>
        public bool HavePoleScan
        {
            // False for the document or encart category, or for circuit "G". HavePoleSaisie tests
            // the same three conditions, so the two flags always agree.
            get { return m_Data.Categorie.Id != Constants.Lot.Categorie.IdDocument && m_Data.Categorie.Id != Constants.Lot.Categorie.IdEncart && m_Data.Circuit != "G"; }
        }

        /// <summary>
        /// Certains circuits n'ont pas de pôle Saisie (encart, supplément)
        /// </summary>
        public bool HavePoleSaisie
        {
            get { return m_Data.Categorie.Id != Constants.Lot.Categorie.IdDocument && m_Data.Categorie.Id != Constants.Lot.Categorie.IdEncart && m_Data.Circuit != "G"; }
        }

        /// <summary>
        /// Si le lot possède le champ date embargo
        /// </summary>
        public bool HasEmbargo
        {
            // Unlike the Have flags, this uses the edited IdTypeLot. It is true for exactly five
            // types.
            get { return IdTypeLot == Constants.Lot.Type.IdPartitionEmbargoDocument || IdTypeLot == Constants.Lot.Type.IdPartitionEmbargoLivre || 
                IdTypeLot == Constants.Lot.Type.IdLotDocumentEmbargo || IdTypeLot == Constants.Lot.Type.IdLotArticleEmbargo || IdTypeLot == Constants.Lot.Type.IdEmbargoEnvoiLivre; }
        }

        public LotNommageViewModel(LotData data)
        {
            m_Data = data;
            PoleRedacteurList = InstanceData.Instance.Lot.PoleRedacteurList;
            // HavePoleScan reads only m_Data, so it can be evaluated here before any record has
            // been fetched.
            if (HavePoleScan)
                PoleScanList = InstanceData.Instance.Lot.PoleScanList;
            if (HavePoleSaisie)
                PoleSaisieList = InstanceData.Instance.Lot.PoleSaisieList;
            Reload();
        }

        /// <summary>
        /// Order matters. The lists are built first, then the record is fetched, defaults are
        /// filled in, and the pole lists are filtered against those defaults. Notifications come
        /// last because the record is replaced without going through the setters.
        /// </summary>
        protected override bool ReloadImplementation()
        {
            //On initialise la liste des types de lot
            if(m_Data.Categorie.Id == Constants.Lot.Categorie.IdDocument)
                TypeLotList = InstanceData.Instance.Lot.TypeLotDocumentList.ToList();
            else if (m_Data.Categorie.Id == Constants.Lot.Categorie.IdArticlePanier)
                TypeLotList = InstanceData.Instance.Lot.TypeLotLivreList.ToList();
            else
                TypeLotList = null;

            // Rebuilt on every reload, pairing each flux with the colour from GetFluxColor so the
            // view can style each entry.
            FluxList = InstanceData.Instance.Lot.FluxList.Select(f => new IdLibelleCoureur{ Id = f.Id, Libelle = f.Libelle, Couleur = InstanceData.Instance.Lot.GetFluxColor(f.Id)}).ToList();

            using (var lot = ServiceFactory.CreateService<ILotDomainService>())
            {
                m_Model = lot.Proxy.GetLotNommage(m_Data.IdLot);
            }

            //Correction de la liste des types de lot
            if (m_Model.IdType != 0 && TypeLotList != null && !TypeLotList.Any(x => x.Id == m_Model.IdType))
            {
                // The current type is missing from the offered list, for example a type from
                // another category. It is looked up in the full type list and inserted first so
                // the selection can still be shown. If it is not found, the list is left
                // unchanged. Type 0 never gets here.
                var libelle = InstanceData.Instance.Lot.TypeLotList.FirstOrDefault(x => x.Id == m_Model.IdType);
                if (libelle != null)
                    TypeLotList.Insert(0, libelle);
            }

            //Pas de pôle rédacteur => On met Transfert
            if (m_Model.IdPoleRedacteur == null && m_Data.Type.Id != Constants.Lot.Type.IdPurgeDefinitive) //Sauf pour purge définitive
                m_Model.IdPoleRedacteur = Constants.Systeme.Pole.IdTransfert;

            //Si un seule pôle saisie et que la valeur dans IdPoleSaisie n'est pas renseignée => On met automatiquement le seul libellé
            if (HavePoleSaisie && m_Model.IdPoleSaisie == null && PoleSaisieList.Count == 1)
            {
                // On later reloads this Count is taken from the list as the previous reload
                // filtered it, not from the constructor's list.
                m_Model.IdPoleSaisie = PoleSaisieList[0].Id;
            }
            //Si un seule pôle scan et que la valeur dans IdPoleScan n'est pas renseignée => On met automatiquement le seul libellé
            if (HavePoleScan && m_Model.IdPoleScan == null && PoleScanList.Count == 1)
            {
                m_Model.IdPoleScan = PoleScanList[0].Id;
            }

            if (m_Data.Nommage == null)
            {
                // With no Nommage yet, ids 1, 2 and 3 are dropped. For example, {1,2,3,4,6}
                // becomes {4,6}.
                PoleRedacteurList = PoleRedacteurList.Where(o => o.Id != 1 && o.Id != 2 && o.Id != 3).ToList();
            }
            else if (m_Model.IdPoleRedacteur == 2 || m_Model.IdPoleRedacteur == 3)
            {
                // Current value 2 or 3: the full shared list is restored, undoing earlier
                // filtering.
                PoleRedacteurList = InstanceData.Instance.Lot.PoleRedacteurList; //Pour s'assurer que les editeurs sont bien à jour
            }
            else if (m_Model.IdPoleRedacteur != 1)
            {
                // Any value other than 1, null included, removes only id 1.
                PoleRedacteurList = PoleRedacteurList.Where(o => o.Id != 1).ToList();
            }
            else
            {
                // Value 1 keeps id 1 but removes ids 2 and 3.
                PoleRedacteurList = PoleRedacteurList.Where(o => o.Id != 2 && o.Id != 3).ToList();
            }

            if (m_Model.IdPoleSaisie == null)
            {
                //Un pôle saisie doit être saisi (pas de délit ou transfert)
                PoleSaisieList = InstanceData.Instance.Lot.PoleSaisieList.Where(o => o.Id != Constants.Systeme.Pole.IdDelict && o.Id != Constants.Systeme.Pole.IdTransfert).ToList();
            }
            else if (m_Model.IdPoleSaisie == Constants.Systeme.Pole.IdTransfert)
            {
                // Full shared list, assigned without copying.
                PoleSaisieList = InstanceData.Instance.Lot.PoleSaisieList; //Pour s'assurer que les editeurs sont bien à jour
            }
            else if (m_Model.IdPoleRedacteur == 6)
            {
                // This branch depends on the rédacteur value 6. When no branch matches,
                // PoleSaisieList keeps whatever the constructor or the previous reload left.
                PoleSaisieList = InstanceData.Instance.Lot.PoleSaisieList.Where(o => o.Id != Constants.Systeme.Pole.IdTransfert).ToList();
            }

            //Pôle Scan non renseigné ou différent de SST => On supprime le pôle SST de la liste
            if (m_Model.IdPoleScan != Constants.Systeme.Pole.IdSST)
            {
                // A null scan pole also lands here. When the value is SST, the list keeps its
                // previous contents.
                PoleScanList = InstanceData.Instance.Lot.PoleScanList.Where(o => o.Id != Constants.Systeme.Pole.IdSST).ToList();
            }

            // m_Model was replaced directly, so each bound value is announced here.
            // IsDateLivraisonPrevueEditable is not in this list.
            OnPropertyChanged("IdTypeLot");
            OnPropertyChanged("IdFlux");
            OnPropertyChanged("IdPoleRedacteur");
            OnPropertyChanged("IdPoleScan");
            OnPropertyChanged("IdPoleSaisie");
            OnPropertyChanged("Consignes");
            OnPropertyChanged("Commentaire");
            OnPropertyChanged("DateLivraisonPrevue");
            OnPropertyChanged("DateEmbargo");
            OnPropertyChanged("HavePoleRedacteur");
            OnPropertyChanged("HavePoleScan");
            OnPropertyChanged("HavePoleSaisie");
            OnPropertyChanged("HasEmbargo");
            OnPropertyChanged("Emetteur");
            return true;
        }

        /// <summary>
        /// Sends the whole record, then reloads so server-side values and the recomputed lists
        /// appear. The returned info is tagged as a Nommage change.
        /// </summary>
        protected override EventArgs SaveImplementation()
        {
            using (var lot = ServiceFactory.CreateService<ILotDomainService>())
            {
                lot.Proxy.UpdateLotNommage(m_Model);
            }
            Reload();
            return new LotChangedExtraInfo { Change = LotChangedExtraInfo.ChangeType.Nommage };
        }

        protected override void ClearImplementation()
        {
        }

        /// <summary>
        /// Built from the indexer's result for the four validated fields, in a fixed order.
        /// </summary>
        public override string Error
        {
            get 
            {
                var sb = new StringBuilder();
                sb.AppendLineIf(this["DateLivraisonPrevue"]);
                sb.AppendLineIf(this["IdPoleRedacteur"]);
                sb.AppendLineIf(this["IdPoleScan"]);
                sb.AppendLineIf(this["IdPoleSaisie"]);
                return sb.ToString(); 
            }
        }
        
        /// <summary>
        /// Returns null for a valid value or for any column not listed.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "DateLivraisonPrevue":
                        if (DateLivraisonPrevue == null) return "La date de livraison est obligatoire";
                        // Compared with today's date at midnight. A date earlier than today fails,
                        // while today at 00:00 or at 09:00 passes.
                        if (DateLivraisonPrevue.Value.CompareTo(DateTime.Now.Date) < 0) return "La date de livraison est passée";
                        break;

                    case "IdPoleRedacteur":
                        // Each pole is required only when its Have flag is true. Those flags come
                        // from m_Data, so they do not change while the user edits.
                        if (HavePoleRedacteur && IdPoleRedacteur == null) return "Le pôle rédacteur est obligatoire";
                        break;

                    case "IdPoleScan":
                        if (HavePoleScan && IdPoleScan == null) return "Le pôle scan est obligatoire";
                        break;

                    case "IdPoleSaisie":
                        if (HavePoleSaisie && IdPoleSaisie == null) return "Le pôle saisie est obligatoire";
                        break;
                }
                return null;
            }
        }
 

        /// <summary>
        /// One flux entry for FluxList. Id matches IdFlux, and Couleur holds the string from
        /// GetFluxColor.
        /// </summary>
        public class IdLibelleCoureur
        {
            public byte Id { get; set; }
            public string Libelle { get; set; }
            public string Couleur { get; set; }
        }
    }
}
