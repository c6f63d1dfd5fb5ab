/*
 * One link between a series and a marque, with a Coéditeur flag and a start and end date, either
 * of which may be null.
 */
namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie {
    using SynoVex.Welnolia.Refonte.DataContracts.Data;
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class SerieMarqueLiaisonData {
        [DataMember]
        public EntiteReferenceLibelle Marque { get; set; }
        [DataMember]
        public DateTime? DateDebut { get; set; }
        [DataMember]
        public DateTime? DateFin { get; set; }
        [DataMember]
        public bool Coéditeur { get; set; }
    }
}
