/*
 * Carries the facet counts that come with a movement search: a total count plus CountedId lists by
 * state, file, entity type and N039 flag.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts;

namespace SynoVex.Welnolia.Refonte.Search.ObvoLio
{
    [DataContract]
    public class MouvementVentilateur
    {
        public MouvementVentilateur()
        {
            Etat = new List<CountedId<byte>>();
            Fichier = new List<CountedId<int>>();
            TypeEntite = new List<CountedId<byte>>();
            N039 = new List<CountedId<bool>>();
        }

        /// <summary>
        /// This constructor does not chain to the parameterless one, so the four lists stay null
        /// until assigned.
        /// </summary>
        public MouvementVentilateur(int totalCount)
        {
            TotalCount = totalCount;
        }

        /// <summary>
        /// Private setter: set only by the counting constructor or by deserialization.
        /// </summary>
        [DataMember] public int TotalCount { get; private set; }
        [DataMember] public IList<CountedId<byte>> Etat { get; set; }
        [DataMember] public IList<CountedId<int>> Fichier { get; set; }
        [DataMember] public IList<CountedId<byte>> TypeEntite { get; set; }
        [DataMember] public IList<CountedId<bool>> N039 { get; set; }
    }
}
