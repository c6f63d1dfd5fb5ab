/*
 * Adds NoNotice as a decimal, which defaults to 0 when unset, to the shared row members.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.MAJCOM
{
	[DataContract]
    public class NoNoticeAmbiguRowDetailsData : ControleActionRowDetailsData
    {
        [DataMember]
        public decimal NoNotice { get; set; }
    }
}
