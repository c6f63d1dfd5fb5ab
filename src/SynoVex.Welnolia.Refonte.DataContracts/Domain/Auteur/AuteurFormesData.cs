/*
 * Extends MatiereFormesData with an optional IdCollectivite data member.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Auteur
{
    public class AuteurFormesData : Matiere.MatiereFormesData
    {
        [DataMember]
        public int? IdCollectivite { get; set; }
    }
}
