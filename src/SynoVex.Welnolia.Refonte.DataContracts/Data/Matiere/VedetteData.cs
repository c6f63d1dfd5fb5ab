/*
 * Serialized group of Matiere rows with an optional id and a flag; Matieres is a public field left
 * null until assigned.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere
{
    [DataContract]
    public class VedetteData
    {
        [DataMember]
        public int? Id { get; set; }
        [DataMember]
        public bool Sujet { get; set; }
        [DataMember]
        public IList<MatiereListData> Matieres;
    }
}
