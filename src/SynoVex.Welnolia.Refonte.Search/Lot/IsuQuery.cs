/*
 * Holds the criteria and the selected Ventilation values for an Isu search as a data contract.
 * Unlike the other queries, it implements IQueryBase directly instead of deriving from QueryBase,
 * so its copy constructor copies every field itself and Clone is a plain interface method, not an
 * override. The Query members pick lots, a panier and a user. Each Ventilation member holds one
 * chosen value, except VentilationRaisonInaccessibilité, which holds a set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts;

namespace SynoVex.Welnolia.Refonte.Search.Lot
{

    [DataContract]
    public class IsuQuery : IQueryBase
    {
        #region Constructeurs

        public IsuQuery()
        {
            this.VentilationRaisonInaccessibilité = new HashSet<RaisonInaccessibilité>();
        }

        public IsuQuery(IsuQuery isuQuery)
        {
            this.IdLot = isuQuery.IdLot;
            // IdsLot is assigned by reference, so the copy and the original share one list
            // instance and a change made through either is seen by both; only
            // VentilationRaisonInaccessibilité is rebuilt as a new set.
            this.IdsLot = isuQuery.IdsLot;
            this.IdPanier = isuQuery.IdPanier;
            this.ForScanneriste = isuQuery.ForScanneriste;
            this.IdUtilisateur = isuQuery.IdUtilisateur;

            this.VentilationIdLot = isuQuery.VentilationIdLot;
            this.VentilationIdDisponibilite = isuQuery.VentilationIdDisponibilite;
            this.VentilationDateParution = isuQuery.VentilationDateParution;
            this.VentilationHasTDM = isuQuery.VentilationHasTDM;
            this.VentilationHasCouverture = isuQuery.VentilationHasCouverture;
            this.VentilationHasCommunication = isuQuery.VentilationHasCommunication;
            this.VentilationIdMarque = isuQuery.VentilationIdMarque;
            this.VentilationIdFlux = isuQuery.VentilationIdFlux;
            this.VentilationIdFormatFichier = isuQuery.VentilationIdFormatFichier;
            this.VentilationDistributeur = isuQuery.VentilationDistributeur;
            this.VentilationDateLivraison = isuQuery.VentilationDateLivraison;
            // The HashSet constructor throws ArgumentNullException on null, so the source's
            // VentilationRaisonInaccessibilité must be set, as the parameterless constructor does.
            this.VentilationRaisonInaccessibilité = new HashSet<RaisonInaccessibilité>(isuQuery.VentilationRaisonInaccessibilité);
        }

        #endregion


        #region Query

        [DataMember]
        public int? IdLot { get; set; }

        /// <summary>
        /// No constructor creates IdsLot, so it stays null unless a caller or the serializer
        /// assigns it.
        /// </summary>
        [DataMember]
        public IList<int> IdsLot { get; set; }

        [DataMember]
        public int? IdPanier { get; set; }

        /// <summary>
        /// IdUtilisateur is a non-nullable int, so an unset value reads as 0 rather than null.
        /// </summary>
        [DataMember]
        public int IdUtilisateur { get; set; }

        [DataMember]
        public bool ForScanneriste { get; set; }

        #endregion

        #region Ventilation

        [DataMember]
        public int? VentilationIdLot { get; set; }

        [DataMember]
        public Byte? VentilationIdDisponibilite { get; set; }

        [DataMember]
        public string VentilationDateParution { get; set; }

        [DataMember]
        public bool? VentilationHasTDM { get; set; }

        [DataMember]
        public bool? VentilationHasCouverture { get; set; }

        [DataMember]
        public bool? VentilationHasCommunication { get; set; }

        [DataMember]
        public int? VentilationIdMarque { get; set; }

        [DataMember]
        public byte? VentilationIdFlux { get; set; }

        [DataMember]
        public short? VentilationIdFormatFichier { get; set; }

        [DataMember]
        public string VentilationDistributeur { get; set; }

        [DataMember]
        public string VentilationDateLivraison { get; set; }

        [DataMember]
        public ICollection<RaisonInaccessibilité> VentilationRaisonInaccessibilité { get; private set; }

        #endregion


        public IQueryBase Clone()
        {
            return new IsuQuery(this);
        }
    }
}
