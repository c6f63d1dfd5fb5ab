/*
 * Data contract describing what to do with one import movement: Purge and Retraiter flags,
 * corrected paper and digital EANs, and a corrected record id. The constructor sets only the
 * movement id, so the flags start false and the corrections null.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.ImportONIX
{
    [DataContract]
    public class MouvementAction
    {

        public MouvementAction(int idMouvement)
        {
            IdMouvement = idMouvement;
        }

        [DataMember]
        public int IdMouvement { get; set; }

        [DataMember]
        public bool Purge { get; set; }

        [DataMember]
        public string EANPapierRectifie { get; set; }

        [DataMember]
        public int? IdEnregistrementRectifie { get; set; }

        [DataMember]
        public string EANNumeriqueRectifie { get; set; }

        [DataMember]
        public bool Retraiter { get; set; }
    }
}
