/*
 * Lookup lists for works. Categories and types carry a byte id, code and label; genres and media
 * carry a short id and label.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Oeuvre
{
    [DataContract]
    public class TableData
    {
        [DataMember]
        public IList<IdCodeLibelle<byte>> CategorieAndCodeList { get; set; }

        [DataMember]
        public IList<IdLibelle<short>> GenreList { get; set; }

        [DataMember]
        public IList<IdCodeLibelle<byte>> TypeAndCodeList { get; set; }

        [DataMember]
        public IList<IdLibelle<short>> MediaList { get; set; }
    }
}
