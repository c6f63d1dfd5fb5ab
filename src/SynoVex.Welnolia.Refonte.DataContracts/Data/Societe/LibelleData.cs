/*
 * Plain serializable record of four strings: TypeLibelle, FormeLongue, FormeNormee and Pays. The
 * empty constructor sets nothing, so all four start null.
 */
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Societe
{
    [DataContract]
    public class LibelleData
    {
        [DataMember]
        public string TypeLibelle { get; set; }
        [DataMember]
        public string FormeLongue { get; set; }
        [DataMember]
        public string FormeNormee { get; set; }
        [DataMember]
        public string Pays { get; set; }

        public LibelleData()
        {
        }
    }
}
