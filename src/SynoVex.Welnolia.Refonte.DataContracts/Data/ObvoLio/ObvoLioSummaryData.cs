/*
 * Short form of one ObvoLio entity for lists: notice id, type, referral flags, usage and
 * subdivision codes, optional author and authority ids, a record count, an entity reference and
 * form strings.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ObvoLio
{
    [DataContract]
    public class ObvoLioSummaryData
    {
        [DataMember]
        public string IdNotice { get; set; }

        [DataMember]
        public byte IdTypeEntite { get; set; }

        /// <summary>
        /// Fields and properties are mixed in this class, and both serialize alike when marked
        /// DataMember.
        /// </summary>
        [DataMember]
        public bool RenvoiEquivalence;

        [DataMember]
        public bool RenvoiOrientation;

        [DataMember]
        public byte IdEmploiMatiere { get; set; }

        [DataMember]
        public byte? IdTypeSubGeo;

        [DataMember]
        public byte? IdTypeEmploi;

        [DataMember]
        public int? IdAuteur { get; set; }

        [DataMember]
        public int? IdAutorite { get; set; }

        [DataMember]
        public int NbEnregistrementSurAutorite;

        [DataMember]
        public EntiteReference EntiteReference { get; set; }

        [DataMember]
        public IList<string> Formes { get; set; }
    }
}
