/*
 * Serializable holder of bin dates, a total count, a start index and a list of per-reference
 * counter entries.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Portefeuille;

namespace SynoVex.Welnolia.Refonte.Search.Portefeuille
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data;

    /// <summary>
    /// Represents a page worth of results in the database
    /// </summary>
    [DataContract()]
    public class MarqueResult
    {
        /// <summary>
        /// No constructor initializes this array or Results, so both are null on a new instance
        /// until a caller assigns them.
        /// </summary>
        [DataMember()]
        public YearMonth[] BinDates
        {
            get;
            set;
        }
        [DataMember()]
        public Int32 TotalCount { get; set; }

        [DataMember()]
        public Int32 StartIndex { get; set; }

        [DataMember()]
        public IList<MarquePortefeuilleCounters> Results { get; set; }

    }
}
