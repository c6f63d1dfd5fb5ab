/*
 * Pairs a list of Thema ids with a list of Qualificatif ids. There is no constructor, so both
 * lists stay null until assigned.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Indexation
{
    [DataContract]
    public class LienThema
    {
        [DataMember]
        public List<int> IdsThema { get; set; }
        [DataMember]
        public List<int> IdsQualificatif { get; set; }
    }
}
