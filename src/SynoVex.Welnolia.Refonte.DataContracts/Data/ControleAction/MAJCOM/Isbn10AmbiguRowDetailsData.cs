/*
 * Adds the Isbn10 string to the shared control-action row members and nothing else.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction.MAJCOM
{
	[DataContract]
    public class Isbn10AmbiguRowDetailsData : ControleActionRowDetailsData
    {
        [DataMember]
        public string Isbn10 { get; set; }
    }
}
