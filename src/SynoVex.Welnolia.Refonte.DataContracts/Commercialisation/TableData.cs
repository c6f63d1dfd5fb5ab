/*
 * Carries two serializable lists: ReseauDeVenteList, keyed by short, and TypeList, keyed by byte.
 * Neither is initialized, so both start null.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;


namespace SynoVex.Welnolia.Refonte.DataContracts.Commercialisation
{
    [DataContract]
    public class TableData
    {
        [DataMember]
        public IList<IdLibelle<short>> ReseauDeVenteList { get; set; }
        [DataMember]
        public IList<IdLibelle<byte>> TypeList { get; set; }

    }
}
