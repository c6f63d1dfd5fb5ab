/*
 * Lookup lists for subject headings, each a byte id with a label; every list is null until set.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Matiere
{
    [DataContract]
    public class TableData
    {
        [DataMember]
        public IList<IdLibelle<byte>> CategorieList { get; set; }

        [DataMember]
        public IList<IdLibelle<byte>> TypeAutoriteList { get; set; }

        [DataMember]
        public IList<IdLibelle<byte>> TypeEmploiList { get; set; }

        [DataMember]
        public IList<IdLibelle<byte>> TypeSubGeoList { get; set; }
    }
}
