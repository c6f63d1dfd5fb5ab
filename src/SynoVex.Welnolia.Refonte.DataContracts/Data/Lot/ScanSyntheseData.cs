/*
 * Wraps a list of PanierListData items into one serializable result; the list is null until
 * assigned.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Lot;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Lot
{
    [DataContract]
    public class ScanSyntheseData
    {
        [DataMember]
        public IList<PanierListData> Paniers { get; set; }
    }
}
