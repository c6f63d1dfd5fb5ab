/*
 * Describes one brand as an id-label pair with an optional follower user id. It also holds the
 * same three text fields as DescriptionDilicomData, flattened in under DilicomData_ prefixes.
 */
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Lot
{
    [DataContract]
    public class DescriptionMarqueData
    {
        [DataMember]
        public IdLibelle<Int32> Marque { get; set; }
        [DataMember]
        public Int32? IdUtilisateurSuiviPar { get; set; }
        [DataMember]
        public String DilicomData_DateParution { get; set; }
        [DataMember]
        public String DilicomData_Prix { get; set; }
        [DataMember]
        public String DateLivraisonPrevue { get; set; }
    }
}
