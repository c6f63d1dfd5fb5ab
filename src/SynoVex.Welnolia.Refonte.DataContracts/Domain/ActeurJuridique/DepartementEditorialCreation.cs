/*
 * Plain input with the fields for creating an item under a given IdActeurJuridique; it has no id
 * of its own and no logic.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.ActeurJuridique
{
    [DataContract]
    public class DepartementEditorialCreation
    {
        [DataMember]
        public int IdActeurJuridique { get; set; }
        [DataMember]
        public string FormeLongue { get; set; }
        [DataMember]
        public string FormeClassement { get; set; }
        [DataMember]
        public string DateDebut { get; set; }
        [DataMember]
        public string CnufEditeur { get; set; }
    }
}
