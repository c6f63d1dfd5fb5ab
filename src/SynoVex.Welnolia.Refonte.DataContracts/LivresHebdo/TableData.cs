/*
 * Single lookup list of rubric types, each a byte id with a label; null until set.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo
{
    [DataContract]
    public class TableData
    {
        [DataMember]
        public IList<IdLibelle<byte>> TypeRubriqueList { get; set; }
    }
}
