/*
 * A note made of one label and a list of text lines, both sent as public serialized fields.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ObvoLio
{
    [DataContract]
    public class ObvoLioNote
    {
        [DataMember]
        public string Libelle;

        [DataMember]
        public List<string> Texte;
    }
}
