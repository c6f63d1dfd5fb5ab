/*
 * Holds CountedId<int> lists for two criteria and a TotalCount that can be set only through a
 * constructor.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts;

namespace SynoVex.Welnolia.Refonte.Search.RechercheControle
{
    [DataContract()]
    public class RechercheControleVentilator
    {
        public RechercheControleVentilator()
        {
            this.IdMarque = new List<CountedId<int>>();
            this.IdSerie = new List<CountedId<int>>();
        }

        /// <summary>
        /// This constructor does not call the parameterless one, so IdMarque and IdSerie stay null.
        /// The other constructor leaves TotalCount at 0.
        /// </summary>
        public RechercheControleVentilator(int totalCount)
        {
            this.TotalCount = totalCount;
        }

        [DataMember()]
        public int TotalCount { get; private set; }

        [DataMember()]
        public IList<CountedId<int>> IdMarque { get; set; }

        [DataMember()]
        public IList<CountedId<int>> IdSerie { get; set; }
    }
}
