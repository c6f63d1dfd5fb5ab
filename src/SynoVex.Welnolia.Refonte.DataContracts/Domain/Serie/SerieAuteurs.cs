/*
 * Wraps the author list of a series as a DomainBase object; Auteurs is null until it is assigned.
 */
namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie {
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract]
    public class SerieAuteurs : DomainBase {
        [DataMember]
        public IList<SerieAuteurData> Auteurs { get; set; }
    }
}
