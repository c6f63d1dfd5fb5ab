/*
 * Data contract for a series that may sit under a parent series. Each instance links to its
 * Parent, and Parties walks that chain to count the levels. Every member except the TitleSeparator
 * constant and Parties is serialized.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Serie
{
    [DataContract]
    public class LocalSerieData
    {
        public const string TitleSeparator = ". ";

        [DataMember]
        public LocalSerieData Parent { get; set; }
        [DataMember]
        public int IdSerie { get; set; }
        [DataMember]
        public TitreDetails TitreDetails { get; set; }
        [DataMember]
        public bool IsTitreObvoLio { get; set; }

        [DataMember]
        public string ISSN { get; set; }
        [DataMember]
        public bool TitreSignificatif { get; set; }

        [DataMember]
        public byte? IdCategorie { get; set; }
        [DataMember]
        public IList<int> IdPublic { get; set; }
        [DataMember]
        public IList<Tuple<short, DescriptionPhysiqueData.PDD>> Modele { get; set; }

        [DataMember]
        public string Presentation { get; set; }
        [DataMember]
        public string DateDebut { get; set; }
        [DataMember]
        public string Directeur { get; set; }

        /// <summary>
        /// Not a DataMember, so it is recomputed from Parent after deserialization. It counts this
        /// instance plus every ancestor: a series whose parent has no parent gives 1 + 1 = 2.
        /// </summary>
        public int Parties
        {
            get
            {
                if (Parent == null)
                    return 1;
                return 1 + Parent.Parties;
            }
        }
    }
}
