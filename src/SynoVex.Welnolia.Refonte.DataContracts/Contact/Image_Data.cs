/*
 * Pairs a file name with its raw bytes; the explicit DataMember names fix the serialized member
 * names.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Contact
{
    [DataContract]
    public class Image_Data
    {
        [DataMember(Name = "FileName")]
        public string FileName { get; set; }
        [DataMember(Name = "Data")]
        public byte[] Data { get; set; }
    }
}
