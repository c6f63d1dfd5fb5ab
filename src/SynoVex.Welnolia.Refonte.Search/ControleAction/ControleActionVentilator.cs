/*
 * Carries the facet counts that come with a control-action search: a total count plus CountedId
 * lists for type, priority, blocking flag and entry pole.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts;

namespace SynoVex.Welnolia.Refonte.Search.ControleAction
{
    [DataContract]
    public class ControleActionVentilator
    {
        public ControleActionVentilator()
        {
            IdType = new List<CountedId<short>>();
            Priorite = new List<CountedId<byte>>();
            Bloquant = new List<CountedId<bool>>();
            IdPoleSaisie = new List<CountedId<short>>();
        }

        /// <summary>
        /// This constructor does not chain to the parameterless one, so the four lists stay null
        /// until assigned.
        /// </summary>
        public ControleActionVentilator(int totalCount)
        {
            TotalCount = totalCount;
        }

        /// <summary>
        /// Private setter: set only by the counting constructor or by deserialization.
        /// </summary>
        [DataMember]
        public int TotalCount { get; private set; }

        [DataMember]
        public IList<CountedId<short>> IdType { get; set; }

        [DataMember]
        public IList<CountedId<byte>> Priorite { get; set; }

        [DataMember]
        public IList<CountedId<bool>> Bloquant { get; set; }

        [DataMember]
        public IList<CountedId<short>> IdPoleSaisie { get; set; }
    }
}
