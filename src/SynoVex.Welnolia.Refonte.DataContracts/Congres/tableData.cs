/*
 * Holds two serializable lists of byte-keyed IdLibelle entries, GenreList and
 * TypeQualificatifList, which stay null until a caller assigns them.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.DataContracts.Congres
{
    [DataContract]
    public class TableData
    {
        [DataMember]
        public IList<IdLibelle<byte>> GenreList { get; set; }
        [DataMember]
        public IList<IdLibelle<byte>> TypeQualificatifList { get; set; }
    }
}
