/*
 * Pairs one EntiteReference with an array of PortefeuilleCounters. With no constructor, both
 * members stay null until assigned.
 */
using System.Runtime.Serialization;
namespace SynoVex.Welnolia.Refonte.Search.Portefeuille
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data.Portefeuille;
    using SynoVex.Welnolia.Refonte.DataContracts.Data;
    [DataContract()]
    public class MarquePortefeuilleCounters
    {
        [DataMember]
        public EntiteReference IdMarque { get; set; }

        [DataMember]
        public PortefeuilleCounters[] Count { get; set; }

    }

}
