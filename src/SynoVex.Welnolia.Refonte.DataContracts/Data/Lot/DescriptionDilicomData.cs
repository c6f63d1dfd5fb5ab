/*
 * Groups three text fields: publication date, price and expected delivery date. They are kept as
 * strings, so no date or number parsing happens here.
 */
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Lot
{
    [DataContract]
    public class DescriptionDilicomData
    {
        [DataMember]
        public String DateParution { get; set; }
        [DataMember]
        public String Prix { get; set; }
        [DataMember]
        public String DateLivraisonPrevue { get; set; }
    }
}
