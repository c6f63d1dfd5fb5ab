/*
 * Data contracts for an EAN and the blob files attached to it. EanEntry holds the identifier, the
 * code text and a type; EanAttachment extends it with a list of BlobEntry records, each naming a
 * file, its source table, supplier, delivery time and blob category.
 */
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement
{
    [DataContract]
    public class EanEntry
    {
        [DataMember]
        public int IdEan { get; set; }

        [DataMember]
        public string Ean { get; set; }

        [DataMember]
        public string Type { get; set; }
    }

    [DataContract]
    public class EanAttachment : EanEntry
    {
        /// <summary>
        /// Id and both dates are nullable, so a null means the value is absent; IdTable is a plain
        /// int and reads 0 when never set.
        /// </summary>
        [DataContract]
        public class BlobEntry
        {
            [DataMember]
            public int? Id { get; set; }           

            [DataMember]
            public DateTime? DateDebut { get; set; }

            [DataMember]
            public string ValiseFilename { get; set; }

            [DataMember]
            public string Filename { get; set; }

            [DataMember]
            public int IdTable { get; set; }

            [DataMember]
            public Fournisseur Fournisseur { get; set; }

            [DataMember]
            public DateTime? QuandLivraison { get; set; }

            [DataMember]
            public CategorieBlob CategorieBlob { get; set; }
        }

        [DataMember]
        public IList<BlobEntry> Entries { get; set; }
    }
}
