/*
 * Serializable series record shaped for the ObvoLio side. It repeats several SerieData fields (key
 * title, category, periodicity, numbering, language, ISSN, dates and links) but has no entity
 * reference and no IdSerie. Alongside the nullable ids it holds the separate strings Categorie,
 * Periodicite, Langue and TypeNumerotation, and nothing here keeps those strings in step with the
 * ids.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Serie
{
    [DataContract]
    public class SerieDataObvoLio
    {
        [DataMember]
        public string IdObvoLio { get; set; }
        [DataMember]
        public string TitreCleNorme { get; set; }
        [DataMember]
        public byte? IdCategorieSerie { get; set; }
        [DataMember]
        public short? IdPeriodicite { get; set; }
        [DataMember]
        public byte? IdTypeNumerotation { get; set; }
        [DataMember]
        public byte? IdStatut { get; set; }
        [DataMember]
        public XElement IdLangue { get; set; }
        [DataMember]
        public string ISSN { get; set; }
        /// <summary>
        /// These are plain strings, unlike SerieData.Marques. The private setter means callers add
        /// to the list created in the constructor.
        /// </summary>
        [DataMember]
        public IList<string> Marques { get; private set; }
        [DataMember]
        public string DateDebut { get; set; }
        [DataMember]
        public string DateFin { get; set; }
        [DataMember]
        public string TitreNorme { get; set; }
        /// <summary>
        /// Neither Mentions nor Liaisons is initialized, so both stay null until assigned.
        /// </summary>
        [DataMember]
        public ICollection<string> Mentions { get; set; }
        [DataMember]
        public ICollection<Liaison> Liaisons { get; set; }


        [DataMember]
        public string Categorie { get; set; }
        [DataMember]
        public string Periodicite { get; set; }
        [DataMember]
        public string Langue { get; set; }
        [DataMember]
        public string TypeNumerotation { get; set; }

        [DataMember]
        public string CreationObvoLioQuand { get; set; }

        public SerieDataObvoLio()
        {
            Marques = new List<string>();
        }

        [DataContract]
        public class Liaison
        {
            /// <summary>
            /// Not a DataMember, so it is dropped on serialization.
            /// </summary>
            public short IdTypeLiaison { get; set; }
            [DataMember]
            public string Libelle { get; set; }
            [DataMember]
            public ICollection<Item> Items { get; private set; }

            public Liaison()
            {
                Items = new List<Item>();
            }

            [DataContract]
            public class Item
            {
                [DataMember]
                public string TitreSerie { get; set; }
                [DataMember]
                public string ISSN { get; set; }
                [DataMember]
                public string IdObvoLio { get; set; }
            }
        }
    }
}
