/*
 * Lookup lists for contact means, each a short id with a label; every list is null until set.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.MoyenDeLiaison
{
    [DataContract]
    public class TableData
    {
        [DataMember]
        public IList<IdLibelle<short>> TypeAdresseList { get; set; }

        [DataMember]
        public IList<IdLibelle<short>> TypeServiceList { get; set; }

        [DataMember]
        public IList<IdLibelle<short>> TypeTelecoordonneeList { get; set; }

        [DataMember]
        public IList<IdLibelle<short>> TypeVoieList { get; set; }
    }
}
