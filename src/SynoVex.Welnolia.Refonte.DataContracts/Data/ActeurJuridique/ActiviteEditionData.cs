/*
 * Describes one publishing activity entry with a short id, code and label, a parent id that is
 * null when there is no parent, and two flags for natural-person and other applicability.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ActeurJuridique
{
    [DataContract]
    public class ActiviteEditionData
    {
        [DataMember]
        public short Id { get; set; }

        [DataMember]
        public string CodeCalipse { get; set; }

        [DataMember]
        public string Libelle { get; set; }

        [DataMember]
        public short? IdParent { get; set; }

        [DataMember]
        public bool IsActiviteNonPersonnePhysique { get; set; }

        [DataMember]
        public bool IsActivitePersonnePhysique { get; set; }
    }
}
