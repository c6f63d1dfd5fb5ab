/*
 * Breakdown of deleted record results into counts per supplier, brand and format, plus a total
 * count.
 */
namespace SynoVex.Welnolia.Refonte.Search.ImportONIX
{
    using SynoVex.Welnolia.Refonte.DataContracts;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContractAttribute]
    public class SuppressionVentilateur
    {

        /// <summary>
        /// Creates all three lists but leaves TotalCount at 0.
        /// </summary>
        public SuppressionVentilateur()
        {
            this.Fournisseur = new List<CountedId<Constants.Systeme.Fournisseur>>();
            this.Marque = new List<CountedId<string>>();
            this.Format = new List<CountedId<short>>();
        }

        /// <summary>
        /// Sets TotalCount only; all three lists stay null until assigned.
        /// </summary>
        public SuppressionVentilateur(int totalCount)
        {
            this.TotalCount = totalCount;
        }

        [DataMember()]
        public int TotalCount { get; private set; }

        [DataMember()]
        public IList<CountedId<Constants.Systeme.Fournisseur>> Fournisseur { get; set; }

        [DataMember()]
        public IList<CountedId<string>> Marque { get; set; }

        [DataMember()]
        public IList<CountedId<short>> Format { get; set; }

    }
}
