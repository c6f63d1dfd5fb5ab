/*
 * Holds two collections of integer identifiers, for titres-formes and expositions, as a search
 * result; both stay null until set.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.Search.TitreForme
{
    [DataContract]
    public class TitreFormeResult
    {
        [DataMember]
        public ICollection<int> IdTitreFormeSet { get; set; }
        [DataMember]
        public ICollection<int> IdExpositionSet { get; set; }
    }
}
