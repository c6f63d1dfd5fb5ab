/*
 * Serialized result of a planning export: an optional export time plus three integer id
 * collections, all of which stay null until the caller assigns them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.LivresHebdo
{
    [DataContract]
    public class PlanningDossierExportData
    {
        [DataMember]
        public DateTime? DateExport { get; set; }
        [DataMember]
        public ICollection<int> IdEnregistrementSet { get; set; }
        [DataMember]
        public ICollection<int> IdEnregistrementDeltaSet { get; set; }
        [DataMember]
        public ICollection<int> IdEnregistrementInaccessibleSet { get; set; }
    }
}
