/*
 * Serializable pair of a record id and its exported XML, carried as one string.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement
{
    [DataContract]
    public class XMLExportData
    {
        [DataMember]
        public int IdEnregistrement { get; set; }

        [DataMember]
        public string XML { get; set; }
    }
}
