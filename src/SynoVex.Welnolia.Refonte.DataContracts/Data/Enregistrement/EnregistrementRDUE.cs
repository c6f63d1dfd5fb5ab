/*
 * Serializable record pairing an ONIX id with a local label and description and the matching ONIX
 * label.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement
{
    [DataContract]
    public class EnregistrementRDUE
    {
        [DataMember]
        public int IdONIX { get; set; }

        [DataMember]
        public string Libelle { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string ONIXLibelle { get; set; }
    }
}
