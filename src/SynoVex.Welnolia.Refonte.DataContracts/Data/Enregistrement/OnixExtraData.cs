/*
 * Extra ONIX import details: rejection type, paper EAN, import time, distributor, platform and a
 * PNB flag. QuandImport is null when no import time is set.
 */
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement
{
    [DataContract]
    public class OnixExtraData
    {
        [DataMember]
        public IdLibelle<byte> TypeRejet { get; set; }
        [DataMember]
        public String EANPapier { get; set; }
        [DataMember]
        public DateTime? QuandImport { get; set; }
        [DataMember]
        public IdLibelle<int> Distributeur { get; set; }

        [DataMember]
        public String Plateforme { get; set; }

        [DataMember]
        public Boolean PNB { get; set; }
    }
}
