/*
 * Lists action check types as id-code-label entries, alongside a set of the short ids marked as
 * blocking.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.ControleAction
{
    [DataContract]
    public class TableData
    {
        [DataMember]
        public IList<IdCodeLibelle<short>> TypeControleAction { get; set; }

        [DataMember]
        public ISet<short> TypeControleActionBloquant { get; set; }
    }
}
