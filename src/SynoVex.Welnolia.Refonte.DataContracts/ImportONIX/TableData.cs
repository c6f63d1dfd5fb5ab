/*
 * Serializable carrier for two lookup lists of byte-keyed id and label pairs. Both start null
 * because no constructor fills them.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.ImportONIX
{
    [DataContract]
    public class TableData
    {
        [DataMember]
        public IList<IdLibelle<byte>> EtatMouvementList { get; set; }
        [DataMember]
        public IList<IdLibelle<byte>> TypeRejetList { get; set; }
    }
}
