/*
 * Serializable contract for one received mini-notice: the notice itself as an XML tree, sender
 * identity and contact details, an optional distributor id and send time, and an Error string
 * slot.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ImportMiniNotice
{
    [DataContract]
    public class MiniNoticeFichierInfo
    {
        [DataMember]
        public string SenderIdentifier { get; set; }
        [DataMember]
        public int? IdDistributeur { get; set; }
        [DataMember]
        public XElement MiniNotice { get; set; }

        [DataMember]
        public string SenderName { get; set; }
        [DataMember]
        public string ContactName { get; set; }
        [DataMember]
        public string EmailAddress { get; set; }
        [DataMember]
        public DateTime? SentDateTime { get; set; }

        [DataMember]
        public string Error { get; set; }
    }
}
