/*
 * Status and classification block for one ObvoLio entity, carried in ObvoLioData.EntiteInfo: type
 * and notice identifiers, Rameau usage fields, a geographic subdivision and an ambiguity flag.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ObvoLio
{
    [DataContract]
    public class ObvoLioEntiteInfo
    {
        [DataMember]
        public string Statut { get; set; }

        [DataMember]
        public string TypeNotice { get; set; }

        /// <summary>
        /// The entity type is sent twice, as the string TypeEntite and as the byte IdTypeEntite,
        /// and nothing here keeps the two in step.
        /// </summary>
        [DataMember]
        public string TypeEntite { get; set; }

        /// <summary>
        /// Identificateur holds the ARK, as noted, while ObvoLioData also has its own ARK member.
        /// </summary>
        [DataMember]
        public string Identificateur { get; set; } // ARK

        [DataMember]
        public string IdNotice { get; set; }

        [DataMember]
        public byte IdTypeEntite { get; set; }

        [DataMember]
        public string EmploiRameau { get; set; }

        [DataMember]
        public string TypeEmploiRameau { get; set; }

        [DataMember]
        public string SubGeo { get; set; }

        /// <summary>
        /// A nullable byte, so null is distinct from 0.
        /// </summary>
        [DataMember]
        public byte? HasGenreForme { get; set; }

        [DataMember]
        public byte IdEmploiMatiere { get; set; }

        [DataMember]
        public bool Ambigu { get; set; }
    }
}
