/*
 * Reports how one notice id is used. It has two flags, UtilisationAuteur and UtilisationAutorite,
 * next to nullable IdAuteur and IdAutorite, plus an entity type, an IdEmploiMatiere and an
 * EntiteReference. Nothing in this class links a flag to its id, so the sender must set both
 * consistently.
 */
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ObvoLio
{
    [DataContract]
    public class ObvoLioUsageData
    {
        [DataMember]
        public string IdNotice { get; set; }

        [DataMember]
        public byte IdTypeEntite { get; set; }

        [DataMember]
        public byte IdEmploiMatiere { get; set; }

        [DataMember]
        public bool UtilisationAuteur { get; set; }

        [DataMember]
        public bool UtilisationAutorite { get; set; }

        [DataMember]
        public int? IdAuteur { get; set; }

        [DataMember]
        public int? IdAutorite { get; set; }

        [DataMember]
        public bool AutoriteWelnolia { get; set; }

        [DataMember]
        public EntiteReference EntiteReference { get; set; }
    }
}
