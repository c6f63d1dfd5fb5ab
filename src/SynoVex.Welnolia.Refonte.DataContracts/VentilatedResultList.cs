using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts
{
    /// <summary>
    /// Liste complémentée d'informations de ventilation
    /// </summary>
    [DataContract]
    public class VentilatedResultList<TListData, TVentilator>
    {
        /// <summary>
        /// Pairs a paged result list with a separate ventilator value of any type, serialized
        /// together as one contract.
        /// </summary>
        [DataMember]
        public ResultList<TListData> ResultList { set;get;}

        [DataMember]
        public TVentilator Ventilator { set;get;}
    }
}
