/*
 * Returns three collections of int ids plus a RechercheControleVentilator. No constructor sets
 * them, so each is null until the producer assigns it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.Search.RechercheControle
{
    [DataContract()]
    public class RechercheControleResult
    {
        [DataMember()]
        public ICollection<int> IdsOeuvre { get; set; }

        [DataMember()]
        public ICollection<int> IdsSerieRevue { get; set; }

        [DataMember()]
        public ICollection<int> IdsEnregistrement { get; set; }

        [DataMember()]
        public RechercheControleVentilator RechercheControleVentilator { get; set; }
    }
}
