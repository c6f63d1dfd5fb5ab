/*
 * Pairs a target Etat with separate int id collections for authors, persons, collectivities and
 * congresses, so one serializable contract describes a change spanning several groups.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Auteur
{
    [DataContract]
    public class ModificationGroupee
    {
        [DataMember]
        public Etat IdEtat { get; set; }

        [DataMember]
        public ICollection<int> IdsAuteur { get; set; }

        [DataMember]
        public ICollection<int> IdsPersonne { get; set; }

        [DataMember]
        public ICollection<int> IdsCollectivite { get; set; }

        [DataMember]
        public ICollection<int> IdsCongres { get; set; }
    }
}
