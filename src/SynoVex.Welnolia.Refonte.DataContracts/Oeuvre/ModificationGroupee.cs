/*
 * Batch state change for works: one Etat value applied to the listed ids.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants;

namespace SynoVex.Welnolia.Refonte.DataContracts.Oeuvre
{
    [DataContract]
    public class ModificationGroupee
    {
        [DataMember]
        public Etat IdEtat { get; set; }

        [DataMember]
        public ICollection<int> IdsOeuvre { get; set; }
    }
}
