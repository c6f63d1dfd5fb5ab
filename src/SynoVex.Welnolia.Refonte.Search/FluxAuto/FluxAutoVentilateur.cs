/*
 * Holds a total count and a per-supplier count breakdown for automatic feed results.
 */
namespace SynoVex.Welnolia.Refonte.Search.FluxAuto
{
    using SynoVex.Welnolia.Refonte.DataContracts;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContractAttribute]
    public class FluxAutoVentilateur
    {

        public FluxAutoVentilateur()
        {
            this.Fournisseur = new List<CountedId<Constants.Systeme.Fournisseur>>();
        }

        /// <summary>
        /// Sets only TotalCount; Fournisseur stays null here, unlike after the parameterless
        /// constructor.
        /// </summary>
        public FluxAutoVentilateur(int totalCount)
        {
            this.TotalCount = totalCount;
        }

        [DataMember()]
        public int TotalCount { get; private set; }

        [DataMember()]
        public IList<CountedId<Constants.Systeme.Fournisseur>> Fournisseur { get; set; }

    }
}
