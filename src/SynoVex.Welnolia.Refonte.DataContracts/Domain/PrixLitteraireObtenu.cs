/*
 * Holds the serializable fields of a prize record. The internal constructor gives every member a
 * default: null ids, zero codes and empty strings. The protected constructor chains to it and then
 * sets Id, which has no public setter.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain
{
    [DataContract]
    public class PrixLitteraireObtenu
    {
        internal PrixLitteraireObtenu()
        {
            // Id stays null unless the protected constructor assigns it.
            Id = null;
            IdPrixLitteraire = null;
            IdPrixLitteraireCode = 0;
            Nom = string.Empty;
            DateAttribution = string.Empty;
            IdPays = 0;
        }

        protected PrixLitteraireObtenu(int id)
            : this()
        {
            Id = id;

        }

        [DataMember]
        public int? Id { get; private set; }
        [DataMember]
        public short? IdPrixLitteraire { get; set; }
        [DataMember]
        public byte IdPrixLitteraireCode { get; set; }
        [DataMember]
        public string Nom { get; set; }
        [DataMember]
        public string DateAttribution { get; set; }
        [DataMember]
        public int IdPays { get; set; }
    }
}
