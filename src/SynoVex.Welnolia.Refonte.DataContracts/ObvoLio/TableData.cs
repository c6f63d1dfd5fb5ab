/*
 * Holds two ObvoLio reference lists, movement states and entity types, each as byte-keyed id-label
 * pairs for serialization.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.ObvoLio
{
    [DataContract]
    public class TableData
    {
        [DataMember]
        public IList<IdLibelle<byte>> EtatMouvementList { get; set; }

        [DataMember]
        public IList<IdLibelle<byte>> TypeEntiteList { get; set; }
    }
}
