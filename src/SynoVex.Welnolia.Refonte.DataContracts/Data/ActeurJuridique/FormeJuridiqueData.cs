/*
 * Describes one legal form with a short id, a byte legal category id, an int IdLocalitePays, an
 * abbreviation and a label, all serialized as data members.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ActeurJuridique
{
    [DataContract]
    public class FormeJuridiqueData
    {
        [DataMember]
        public short Id { get; set; }

        [DataMember]
        public byte IdCategorieJuridique { get; set; }

        [DataMember]
        public int IdLocalitePays { get; set; }

        [DataMember]
        public string Abbreviation { get; set; }

        [DataMember]
        public string Libelle { get; set; }
    }
}
