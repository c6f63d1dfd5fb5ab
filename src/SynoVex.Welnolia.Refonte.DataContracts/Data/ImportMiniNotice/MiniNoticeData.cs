/*
 * Holds one notice as a tree of data contracts: the root carries distributor, ISBN, link and text
 * fields plus lists of Marches, SousProducts and Usages, each Marche owns a Prix list, and each
 * SousProduct owns its own Usages. Every level has an IsEqual method, and the root IsEqual walks
 * the tree by calling the child versions, so comparing two roots compares everything it covers.
 * Lists are compared by position, not as sets. The nested classes are declared inside
 * MiniNoticeData, so outside code names them as MiniNoticeData.MiniNoticeMarcheData and so on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ImportMiniNotice
{
    [DataContract]
    public class MiniNoticeData
    {
        [DataMember]
        public MiniNoticeProductInfo ProductInfo { get; set; }

        [DataMember]
        public TitreAuteurs TitreAuteurs { get; set; }

        [DataMember]
        public int? IdDistributeur { get; set; }

        [DataMember]
        public string CodeDistributeur { get; set; }

        [DataMember]
        public string Distributeur { get; set; }

        [DataMember]
        public int? IdOrigineContenu { get; set; }

        [DataMember]
        public string Diffuseur { get; set; }

        [DataMember]
        public string CNUFDiffuseur { get; set; }

        [DataMember]
        public string Plateforme { get; set; }

        [DataMember]
        public string ISBN13 { get; set; }

        [DataMember]
        public string ISBN10 { get; set; }

        [DataMember]
        public string ImageLink { get; set; }

        [DataMember]
        public bool CouverturePourPapier { get; set; }

        [DataMember]
        public List<string> FeuilletageLink { get; set; }

        [DataMember]
        public string Résumé { get; set; }

        [DataMember]
        public string CLIL { get; set; }

        [DataMember]
        public string MentionEdition { get; set; }

        /// <summary>
        /// Non-nullable, so an unset weight is 0m and cannot be told apart from an explicit zero in
        /// IsEqual.
        /// </summary>
        [DataMember]
        public decimal Poids { get; set; }

        [DataMember]
        public string Pagination { get; set; }

        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// This top-level Protection is not compared by IsEqual, while the Protection on each
        /// SousProduct is.
        /// </summary>
        [DataMember]
        public byte? Protection { get; set; }

        [DataMember]
        public List<MiniNoticeUsageData> Usages { get; set; }

        [DataMember]
        public List<MiniNoticeMarcheData> Marches { get; set; }

        [DataMember]
        public List<MiniNoticeSousProductData> SousProducts { get; set; }

        /// <summary>
        /// Creates empty Marches and SousProducts lists only; ProductInfo, Usages and
        /// FeuilletageLink are not set here and must be assigned before IsEqual, which dereferences
        /// them. DataContractSerializer builds instances without running constructors, so after
        /// such deserialization even these two lists exist only if present in the data.
        /// </summary>
        public MiniNoticeData()
        {
            Marches = new List<MiniNoticeMarcheData>();
            SousProducts = new List<MiniNoticeSousProductData>();
        }

        /// <summary>
        /// Returns true only when every compared member matches, returning false at the first
        /// mismatch. Both objects need non-null ProductInfo, Marches, SousProducts, Usages and
        /// FeuilletageLink, and a null compare throws. TitreAuteurs, ISBN13, ISBN10, CLIL,
        /// Protection, XML and HistoriqueXML are not compared, so two notices that differ only in
        /// those count as equal.
        /// </summary>
        public bool IsEqual(MiniNoticeData compare)
        {
            // ProductInfo is compared first through MiniNoticeProductInfo's own IsEqual, whose
            // rules are defined there.
            if (!ProductInfo.IsEqual(compare.ProductInfo))
            {
                return false;
            }

            // The count check comes before the loop so that compare.Marches[i] is always in range.
            if (Marches.Count != compare.Marches.Count)
            {
                return false;
            }

            // Positional: Marches [A, B] against [B, A] returns false even though each element has
            // an equal match in the other list.
            for (int i = 0; i < Marches.Count; i++)
            {
                if (!Marches[i].IsEqual(compare.Marches[i]))
                {
                    return false;
                }
            }

            if (SousProducts.Count != compare.SousProducts.Count)
            {
                return false;
            }

            for (int i = 0; i < SousProducts.Count; i++)
            {
                if (!SousProducts[i].IsEqual(compare.SousProducts[i]))
                {
                    return false;
                }
            }

            // This is the notice-level Usages list, separate from each SousProduct's Usages
            // already compared above.
            if (Usages.Count != compare.Usages.Count)
            {
                return false;
            }

            for (int i = 0; i < Usages.Count; i++)
            {
                if (!Usages[i].IsEqual(compare.Usages[i]))
                {
                    return false;
                }
            }

            // String members use ordinal, case-sensitive ==, where null equals null; Poids
            // compares decimals by value, so 1.5m equals 1.50m. SequenceEqual needs the same links
            // in the same order and throws ArgumentNullException if either FeuilletageLink is
            // null.
            return IdDistributeur == compare.IdDistributeur
                    && CodeDistributeur == compare.CodeDistributeur
                    && Distributeur == compare.Distributeur
                    && IdOrigineContenu == compare.IdOrigineContenu
                    && Plateforme == compare.Plateforme
                    && ImageLink == compare.ImageLink
                    && CouverturePourPapier == compare.CouverturePourPapier
                    && FeuilletageLink.SequenceEqual(compare.FeuilletageLink)
                    && Résumé == compare.Résumé
                    && MentionEdition == compare.MentionEdition
                    && Poids == compare.Poids
                    && Pagination == compare.Pagination
                    && Description == compare.Description
                    && Diffuseur == compare.Diffuseur
                    && CNUFDiffuseur == compare.CNUFDiffuseur;
        }

        /// <summary>
        /// XML and HistoriqueXML are serialized but left out of IsEqual, so differences in them
        /// never affect equality.
        /// </summary>
        [DataMember]
        public string XML { get; set; }

        [DataMember]
        public string HistoriqueXML { get; set; }

        /// <summary>
        /// One price entry in a Marche's Prix list; IsEqual compares all five members.
        /// </summary>
        [DataContract]
        public class MiniNoticePrixData
        {
            [DataMember]
            public byte IdTypePrix { get; set; }

            [DataMember]
            public decimal PrixTTC { get; set; }

            [DataMember]
            public decimal? TVA { get; set; }

            [DataMember]
            public DateTime? PrixDateDebut { get; set; }

            [DataMember]
            public DateTime? PrixDateFin { get; set; }

            /// <summary>
            /// Nullable members use lifted ==: a null TVA against 0m is unequal, two nulls are
            /// equal, and two DateTime values compare by ticks regardless of DateTimeKind.
            /// </summary>
            public bool IsEqual(MiniNoticePrixData compare)
            {
                return IdTypePrix == compare.IdTypePrix
                    && PrixTTC == compare.PrixTTC
                    && TVA == compare.TVA
                    && PrixDateDebut == compare.PrixDateDebut
                    && PrixDateFin == compare.PrixDateFin;
            }
        }

        /// <summary>
        /// One market entry; the constructor gives Prix an empty list, so a newly built Marche has
        /// a non-null Prix.
        /// </summary>
        [DataContract]
        public class MiniNoticeMarcheData
        {
            [DataMember]
            public int? IdPays { get; set; }

            [DataMember]
            public int? IdDevise { get; set; }

            [DataMember]
            public DateTime? DateParution { get; set; }

            [DataMember]
            public byte? IdDisponibilite { get; set; }

            [DataMember]
            public string Url { get; set; }

            [DataMember]
            public List<MiniNoticePrixData> Prix { get; set; }

            public MiniNoticeMarcheData()
            {
                Prix = new List<MiniNoticePrixData>();
            }

            /// <summary>
            /// Compares Prix element by element in order after a count check that keeps
            /// compare.Prix[i] in range, then the five scalar members; compare and its Prix must be
            /// non-null.
            /// </summary>
            public bool IsEqual(MiniNoticeMarcheData compare)
            {
                if (Prix.Count != compare.Prix.Count)
                {
                    return false;
                }
                for (int i = 0; i < Prix.Count; i++)
                {
                    if (!Prix[i].IsEqual(compare.Prix[i]))
                    {
                        return false;
                    }
                }

                return IdPays == compare.IdPays
                    && IdDevise == compare.IdDevise
                    && DateParution == compare.DateParution
                    && IdDisponibilite == compare.IdDisponibilite
                    && Url == compare.Url;
            }
        }

        /// <summary>
        /// With no constructor, Usages starts null, and IsEqual reads Usages.Count on both sides,
        /// so it must be assigned before comparing.
        /// </summary>
        [DataContract]
        public class MiniNoticeSousProductData
        {
            [DataMember]
            public string IdSousProduct { get; set; }

            [DataMember]
            public string EANNumerique { get; set; }

            [DataMember]
            public short? IdCategorie { get; set; }

            [DataMember]
            public short? IdFormatFichier { get; set; }

            [DataMember]
            public byte? Protection { get; set; }

            [DataMember]
            public List<MiniNoticeUsageData> Usages { get; set; }

            [DataMember]
            public bool NonVenduSeul { get; set; }

            [DataMember]
            public string Description { get; set; }

            /// <summary>
            /// Compares all eight members: Usages in order first, then the seven scalars, with
            /// IdSousProduct and EANNumerique compared as strings with ==.
            /// </summary>
            public bool IsEqual(MiniNoticeSousProductData compare)
            {
                if (Usages.Count != compare.Usages.Count)
                {
                    return false;
                }

                for (int i = 0; i < Usages.Count; i++)
                {
                    if (!Usages[i].IsEqual(compare.Usages[i]))
                    {
                        return false;
                    }
                }

                return IdSousProduct == compare.IdSousProduct
                && EANNumerique == compare.EANNumerique
                && IdCategorie == compare.IdCategorie
                && IdFormatFichier == compare.IdFormatFichier
                && Protection == compare.Protection
                && NonVenduSeul == compare.NonVenduSeul
                && Description == compare.Description;
            }
        }

        /// <summary>
        /// The leaf of the tree, with four nullable members and no lists.
        /// </summary>
        [DataContract]
        public class MiniNoticeUsageData
        {
            [DataMember]
            public byte? Utilisation { get; set; }

            [DataMember]
            public byte? Limitation { get; set; }

            [DataMember]
            public int? Quantité { get; set; }

            [DataMember]
            public byte? Unité { get; set; }

            /// <summary>
            /// Each member uses lifted ==, so a null Quantité against 0 is unequal while null
            /// against null is equal.
            /// </summary>
            public bool IsEqual(MiniNoticeUsageData compare)
            {
                return Utilisation == compare.Utilisation
                    && Limitation == compare.Limitation
                    && Quantité == compare.Quantité
                    && Unité == compare.Unité;
            }
        }
    }
}
