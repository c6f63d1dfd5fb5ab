/*
 * Adds the Isbn10 value as a string, unparsed, to the shared control-action row members.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.MAJCOM
{
	[DataContract]
    public class EAN13ForIsbn10AmbiguRowDetailsData : ControleActionRowDetailsData
    {
        [DataMember]
        public string Isbn10 { get; set; }
    }
}
