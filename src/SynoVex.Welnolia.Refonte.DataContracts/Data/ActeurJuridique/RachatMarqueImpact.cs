/*
 * Reports the effect of a brand buyout: the ActeurJuridiqueRachatMarque record, the brand and the
 * selling actor as int id-label pairs, the ISBN segments involved, a message text, and the
 * contacts found to conflict.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Domain.ActeurJuridique;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ActeurJuridique
{
    [DataContract]
    public class RachatMarqueImpact
    {
        [DataMember]
        public ActeurJuridiqueRachatMarque ActeurJuridiqueRachatMarque { get; set; }

        [DataMember]
        public IdLibelle<int> Marque { get; set; }

        [DataMember]
        public IdLibelle<int> ActeurJuridiqueVendeur { get; set; }

        [DataMember]
        public List<string> SegmentISBNList { get; set; }

        [DataMember]
        public string ImpactMessage { get; set; }

        [DataMember]
        public List<IdLibelle<int>> ConflictingContactList { get; set; }
    }
}
