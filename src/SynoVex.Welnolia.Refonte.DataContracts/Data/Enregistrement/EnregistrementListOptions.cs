/*
 * Options passed when listing enregistrements; they carry only IdPaysMarche.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement
{
    [DataContract]
    public class EnregistrementListOptions
    {
        [DataMember]
        public int IdPaysMarche { get; set; }
    }
}
