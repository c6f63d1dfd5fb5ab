/*
 * Sends the shared control-action row members plus Original, a summary of the record this case
 * applies to.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.DILICOM
{
    [DataContract]
    public class DistributeurAbsentRowDetailsData : ControleActionRowDetailsData
    {
        [DataMember]
        public EnregistrementSummaryData Original { get; set; }
    }
}
