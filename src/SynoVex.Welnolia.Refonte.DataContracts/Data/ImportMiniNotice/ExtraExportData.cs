/*
 * A plain data contract with a title, an Argumentaire string and five string lists; with no
 * constructor, each list is null until assigned, so callers must check before iterating.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ImportMiniNotice
{
    [DataContract]
    public class ExtraExportData
    {
        [DataMember]
        public string Titre { get; set; }

        [DataMember]
        public List<string> Auteurs { get; set; }

        [DataMember]
        public List<string> Series { get; set; }

        [DataMember]
        public List<string> Collections { get; set; }

        [DataMember]
        public List<string> Editeurs { get; set; }

        [DataMember]
        public List<string> Marques { get; set; }

        [DataMember]
        public string Argumentaire { get; set; }
    }
}
