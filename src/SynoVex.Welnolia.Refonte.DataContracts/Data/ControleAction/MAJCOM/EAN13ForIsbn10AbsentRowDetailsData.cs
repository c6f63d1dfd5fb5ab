/*
 * Adds the Isbn10 value, kept as text, to the shared control-action row members.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.MAJCOM
{
	[DataContract]
    public class EAN13ForIsbn10AbsentRowDetailsData : ControleActionRowDetailsData
    {
        [DataMember]
        public string Isbn10 { get; set; }
    }
}
