/*
 * Describes one main activity entry with the same members as ActiviteEditionData: a short id,
 * code, label, a nullable short parent id, and flags separating natural-person from other
 * applicability.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ActeurJuridique
{
    [DataContract]
    public class ActivitePrincipaleData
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
