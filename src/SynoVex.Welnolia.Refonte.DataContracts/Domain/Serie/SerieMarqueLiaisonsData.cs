/*
 * Splits a series' marque links into Actives and Historiques. Neither list is initialised here, so
 * both are null until assigned.
 */
namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie {
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract]
    public class SerieMarqueLiaisonsData : DomainBase {
        [DataMember]
        public IList<SerieMarqueLiaisonData> Actives { get; set; }
        [DataMember]
        public IList<SerieMarqueLiaisonData> Historiques { get; set; }
    }
}
