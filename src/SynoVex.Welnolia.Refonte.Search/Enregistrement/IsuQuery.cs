/*
 * Describes the filter state for an ISU search: an EAN, an optional lot, and one optional selected
 * value per facet. A null nullable field means that facet is not filtered. Clone goes through the
 * copy constructor, so a query can be duplicated and then changed without affecting the source.
 */
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Lot;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.Search.Enregistrement
{
    [DataContract]
    public class IsuQuery : IQueryBase
    {
        public IsuQuery()
        {
            // Ean starts as an empty string instead of null, and the reason set starts empty so
            // callers can add to it without a null check.
            Ean = "";
            VentilationRaisonInaccessibilité = new HashSet<RaisonInaccessibilité>();
        }

        /// <summary>
        /// Scalar and string fields are copied directly. The reason collection is rebuilt as a new
        /// HashSet, so adding a reason to the copy leaves the source unchanged. The source's
        /// collection must be non-null, because the HashSet constructor rejects null.
        /// </summary>
        public IsuQuery(IsuQuery isuQuery)
        {
            Ean = isuQuery.Ean;
            IdLot = isuQuery.IdLot;
            VentilationIdTypeLot = isuQuery.VentilationIdTypeLot;
            VentilationIdCategorieLot = isuQuery.VentilationIdCategorieLot;
            VentilationIdUtilisateurCreationLot = isuQuery.VentilationIdUtilisateurCreationLot;
            VentilationIdUtilisateurRedacteur = isuQuery.VentilationIdUtilisateurRedacteur;
            VentilationIdUtilisateurScan = isuQuery.VentilationIdUtilisateurScan;
            VentilationDateLivraisonPrevu = isuQuery.VentilationDateLivraisonPrevu;
            VentilationIdIndicateurAvancement = isuQuery.VentilationIdIndicateurAvancement;
            VentilationRaisonInaccessibilité = new HashSet<RaisonInaccessibilité>(isuQuery.VentilationRaisonInaccessibilité);
        }

        [DataMember]
        public string Ean { get; set; }

        [DataMember]
        public int? IdLot { get; set; }

        [DataMember]
        public byte? VentilationIdTypeLot { get; set; }

        [DataMember]
        public byte? VentilationIdCategorieLot { get; set; }

        [DataMember]
        public int? VentilationIdUtilisateurCreationLot { get; set; }

        [DataMember]
        public int? VentilationIdUtilisateurRedacteur { get; set; }

        [DataMember]
        public int? VentilationIdUtilisateurScan { get; set; }

        [DataMember]
        public DateTime? VentilationDateLivraisonPrevu { get; set; }

        [DataMember]
        public int? VentilationIdIndicateurAvancement { get; set; }

        /// <summary>
        /// The setter is private, so callers change the contents rather than swapping the
        /// collection. Built as a HashSet, a reason added twice is stored once.
        /// </summary>
        [DataMember]
        public ICollection<RaisonInaccessibilité> VentilationRaisonInaccessibilité { get; private set; }

        public IQueryBase Clone()
        {
            return new IsuQuery(this);
        }
    }
}
