/*
 * Describes a brand buyout. The source actor, the destination actor and the brand each come as an
 * int id-label pair with a flag saying whether it exists. ISBN segment strings and a date complete
 * the contract.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ActeurJuridique
{
    [DataContract]
    public class RachatMarqueData
    {
        [DataMember]
        public IdLibelle<int> ActeurJuridiqueSrc { get; set; }

        [DataMember]
        public bool ActeurJuridiqueSrcExists { get; set; }

        [DataMember]
        public IdLibelle<int> ActeurJuridiqueDst { get; set; }

        [DataMember]
        public bool ActeurJuridiqueDstExists { get; set; }

        [DataMember]
        public IdLibelle<int> Marque { get; set; }

        [DataMember]
        public bool MarqueExists { get; set; }

        [DataMember]
        public List<string> SegmentISBNList { get; set; }

        [DataMember]
        public DateTime Date { get; set; }
    }
}
