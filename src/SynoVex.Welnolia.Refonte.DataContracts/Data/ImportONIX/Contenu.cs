/*
 * Serializable data contracts describe one ONIX import item. ONIXData holds product-level fields
 * plus lists of markets with their prices, sub-products, usage rules and accessibility entries,
 * and it nests the types for those lists. Each nested type has an IsEqual method, and
 * ONIXData.IsEqual calls them in turn, walking the lists index by index before it compares its own
 * scalar fields. Because lists are matched by position, the same entries in another order count as
 * different. ExtraExportData stands apart as a plain set of title and contributor strings with no
 * comparison.
 */
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportMiniNotice;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX
{
    /// <summary>
    /// Classe de base des données d'un contenu avec les informations du produit
    /// </summary>
    [DataContract]
    public class ONIXData
    {
        /// <summary>
        /// Only Marches and SousProducts start as empty lists; Usages, Accessibilites and
        /// FeuilletageLink stay null until a caller assigns them.
        /// </summary>
        public ONIXData()
        {
            Marches = new List<ONIXMarcheData>();
            SousProducts = new List<ONIXSousProductData>();
        }

        /// <summary>
        /// Informations du produit
        /// </summary>
        [DataMember]
        public ONIXProductInfo ProductInfo { get; set; }
        
        /// <summary>
        /// Titre et Auteurs
        /// </summary>
        [DataMember]
        public TitreAuteurs TitreAuteurs { get; set; }

        /// <summary>
        /// id distributeur
        /// </summary>
        [DataMember]
        public int? IdDistributeur { get; set; }

        /// <summary>
        /// Code distributeur
        /// </summary>
        [DataMember]
        public string CodeDistributeur { get; set; }

        /// <summary>
        /// Distributeur
        /// </summary>
        [DataMember]
        public string Distributeur { get; set; }

        /// <summary>
        /// id origine contenu
        /// </summary>
        [DataMember]
        public int? IdOrigineContenu { get; set; }

        /// <summary>
        /// Diffuseur
        /// </summary>
        [DataMember]
        public string Diffuseur { get; set; }

        /// <summary>
        /// CNUF Diffuseur
        /// </summary>
        [DataMember]
        public string CNUFDiffuseur { get; set; }

        /// <summary>
        /// Id Marque Alternative
        /// </summary>
        [DataMember]
        public int? IdMarqueAlternative { get; set; }

        /// <summary>
        /// Code Plateforme
        /// </summary>
        [DataMember]
        public string Plateforme { get; set; }
        
        /// <summary>
        /// ISBN13
        /// </summary>
        [DataMember]
        public string ISBN13 { get; set; }

        /// <summary>
        /// ISBN10
        /// </summary>
        [DataMember]
        public string ISBN10 { get; set; }
        
        /// <summary>
        /// Image Link
        /// </summary>
        [DataMember]
        public string ImageLink { get; set; }

        /// <summary>
        /// Couverture
        /// </summary>
        [DataMember]
        public bool CouverturePourPapier { get; set; }

        /// <summary>
        /// Feuilletage Link
        /// </summary>
        [DataMember]
        public List<string> FeuilletageLink { get; set; }
        
        /// <summary>
        /// Resume
        /// </summary>
        [DataMember]
        public string Résumé { get; set; }

        /// <summary>
        /// Classification CLIL
        /// </summary>
        [DataMember]
        public string CLIL { get; set; }

        /// <summary>
        /// Note Edition
        /// </summary>
        [DataMember]
        public string NoteEdition { get; set; }

        /// <summary>
        /// Mention Edition
        /// </summary>
        [DataMember]
        public string MentionEdition { get; set; }
        
        /// <summary>
        /// Poids Produit
        /// </summary>
        [DataMember]
        public decimal Poids { get; set; }

        /// <summary>
        /// Nbr de pages
        /// </summary>
        [DataMember]
        public string Pagination { get; set; }

        /// <summary>
        /// Description Offre
        /// </summary>
        [DataMember]
        public string Description { get; set; }
        
        /// <summary>
        /// Protection Offre
        /// </summary>
        [DataMember]
        public byte? Protection { get; set; }

        /// <summary>
        /// Usages
        /// </summary>
        [DataMember]
        public List<ONIXUsageData> Usages { get; set; }

        /// <summary>
        /// IsAccessible
        /// </summary>
        [DataMember]
        public bool IsAccessible { get; set; }

        /// <summary>
        /// Accessibilites
        /// </summary>
        [DataMember]
        public List<ONIXAccessData> Accessibilites { get; set; }

        /// <summary>
        /// Marchés
        /// </summary>
        [DataMember]
        public List<ONIXMarcheData> Marches { get; set; }

        /// <summary>
        /// SousProducts
        /// </summary>
        [DataMember]
        public List<ONIXSousProductData> SousProducts { get; set; }

        /// <summary>
        /// Returns true only when the product info, the lists and the listed scalar fields all
        /// match, and returns false at the first mismatch. ProductInfo, Usages and FeuilletageLink
        /// are dereferenced directly, so both objects need them non-null, while Accessibilites may
        /// be null. TitreAuteurs, ISBN13, ISBN10, CLIL, NoteEdition, Protection, XML and
        /// HistoriqueXML are not read here, so two items that differ only in those members compare
        /// equal.
        /// </summary>
        public bool IsEqual(ONIXData compare)
        {
            if (!ProductInfo.IsEqual(compare.ProductInfo))
                return false;
            // The count check comes before the loop so that compare.Marches[i] cannot run past the
            // end of the shorter list.
            if(Marches.Count != compare.Marches.Count)
                return false;
            for (int i = 0; i < Marches.Count; i++)
            {
                if (!Marches[i].IsEqual(compare.Marches[i]))
                    return false;
            }
            // Sub-products go through the same count-then-index check as markets, so an extra or
            // reordered sub-product makes the items unequal.
            if (SousProducts.Count != compare.SousProducts.Count)
                return false;
            for (int i = 0; i < SousProducts.Count; i++)
            {
                if (!SousProducts[i].IsEqual(compare.SousProducts[i]))
                    return false;
            }
            if(Usages.Count != compare.Usages.Count)
                return false;
            for (int i = 0; i < Usages.Count; i++)
            {
                if (!Usages[i].IsEqual(compare.Usages[i]))
                    return false;
            }
            if (IsAccessible != compare.IsAccessible)
                return false;
            // Here != is reference inequality on the lists: the same instance, or null on both
            // sides, skips the element walk and counts as equal. For example, null versus null
            // passes, null versus an empty list fails at the next check, and two separate lists
            // holding equal entries in the same order pass the loop.
            if (Accessibilites != compare.Accessibilites)
            {
                if (Accessibilites == null || compare.Accessibilites == null)
                    return false;
                if (Accessibilites.Count != compare.Accessibilites.Count)
                    return false;
                for (int i = 0; i < Accessibilites.Count; i++)
                {
                    if (!Accessibilites[i].IsEqual(compare.Accessibilites[i]))
                        return false;
                }
            }
            // Scalar comparisons use value semantics: strings by content, nullable ids equal when
            // both are null, and the decimal Poids by numeric value, so 1.0m equals 1.00m.
            // FeuilletageLink.SequenceEqual compares the link lists in order with string equality,
            // so ["a","b"] and ["b","a"] differ.
            if (IdDistributeur == compare.IdDistributeur && CodeDistributeur == compare.CodeDistributeur && Distributeur == compare.Distributeur
                && IdOrigineContenu == compare.IdOrigineContenu && Plateforme == compare.Plateforme && ImageLink == compare.ImageLink
                && CouverturePourPapier == compare.CouverturePourPapier && FeuilletageLink.SequenceEqual(compare.FeuilletageLink)
                && Résumé == compare.Résumé && MentionEdition == compare.MentionEdition && Poids == compare.Poids
                && Pagination == compare.Pagination && Description == compare.Description && Diffuseur == compare.Diffuseur
                && CNUFDiffuseur == compare.CNUFDiffuseur && IdMarqueAlternative == compare.IdMarqueAlternative)
                return true;
            return false;
        }
        /// <summary>
        /// XML and HistoriqueXML travel with the serialized item as plain strings; neither is
        /// parsed or compared in this class.
        /// </summary>
        [DataMember]
        public string XML { get; set; }
        [DataMember]
        public string HistoriqueXML { get; set; }

        /// <summary>
        /// One price entry within a market: a market's Prix list holds these, and IsEqual compares
        /// all six members.
        /// </summary>
        [DataContract]
        public class ONIXPrixData
        {
            [DataMember]
            public byte IdTypePrix { get; set; }
            [DataMember]
            public decimal PrixTTC { get; set; }
            [DataMember]
            public decimal PrixHTC { get; set; }
            [DataMember]
            public decimal? TVA { get; set; }
            [DataMember]
            public DateTime? PrixDateDebut { get; set; }
            [DataMember]
            public DateTime? PrixDateFin { get; set; }

            /// <summary>
            /// TVA and both dates are nullable, so two nulls match and null against any value does
            /// not; dates compare by their ticks, because DateTime equality ignores the Kind.
            /// </summary>
            public bool IsEqual(ONIXPrixData compare)
            {
                if (IdTypePrix == compare.IdTypePrix && PrixTTC == compare.PrixTTC && PrixHTC == compare.PrixHTC
                    && TVA == compare.TVA && PrixDateDebut == compare.PrixDateDebut && PrixDateFin == compare.PrixDateFin)
                    return true;
                return false;
            }
        }

        [DataContract]
        public class ONIXMarcheData
        {
            /// <summary>
            /// Prix starts empty so that IsEqual can read Prix.Count on a freshly built market
            /// without a null check.
            /// </summary>
            public ONIXMarcheData()
            {
                Prix = new List<ONIXPrixData>();
            }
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
            public List<ONIXPrixData> Prix { get; set; }

            /// <summary>
            /// Prices are compared first, position by position, and then the scalar fields. A
            /// market with prices [A, B] differs from one with [B, A] even when every other field
            /// matches.
            /// </summary>
            public bool IsEqual(ONIXMarcheData compare)
            {
                if (Prix.Count != compare.Prix.Count) return false;
                for (int i = 0; i < Prix.Count; i++)
                {
                    if (!Prix[i].IsEqual(compare.Prix[i])) return false;
                }
                if (IdPays == compare.IdPays && IdDevise == compare.IdDevise && DateParution == compare.DateParution
                    && IdDisponibilite == compare.IdDisponibilite && Url == compare.Url)
                    return true;
                return false;
            }
        }
        /// <summary>
        /// A sub-product of an ONIXData, held in SousProducts. Unlike ONIXMarcheData it has no
        /// constructor, so Usages must be assigned before IsEqual reads its Count.
        /// </summary>
        [DataContract]
        public class ONIXSousProductData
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
            public List<ONIXUsageData> Usages { get; set; }
            [DataMember]
            public bool NonVenduSeul { get; set; }
            [DataMember]
            public string Description { get; set; }
            [DataMember]
            public decimal Poids { get; set; }

            /// <summary>
            /// Usages are matched index by index through ONIXUsageData.IsEqual, then every
            /// remaining member is compared, with Poids compared as a decimal value.
            /// </summary>
            public bool IsEqual(ONIXSousProductData compare)
            {
                if (Usages.Count != compare.Usages.Count) return false;
                for (int i = 0; i < Usages.Count; i++)
                {
                    if (!Usages[i].IsEqual(compare.Usages[i])) return false;
                }
                if (IdSousProduct == compare.IdSousProduct && EANNumerique == compare.EANNumerique && IdCategorie == compare.IdCategorie
                    && IdFormatFichier == compare.IdFormatFichier && Protection == compare.Protection && NonVenduSeul == compare.NonVenduSeul
                    && Description == compare.Description && Poids == compare.Poids)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// A usage rule attached either to the whole item or to a sub-product, since both ONIXData
        /// and ONIXSousProductData hold lists of it.
        /// </summary>
        [DataContract]
        public class ONIXUsageData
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
            /// The byte? fields compare with null handling: two nulls are equal, null versus 0 is
            /// not.
            /// </summary>
            public bool IsEqual(ONIXUsageData compare)
            {
                if (Utilisation == compare.Utilisation && Limitation == compare.Limitation
                    && Quantité == compare.Quantité && Unité == compare.Unité)
                    return true;
                return false;
            }
        }

        [DataContract]
        public class ONIXAccessData
        {
            [DataMember]
            public int IdGroupe { get; set; }
            [DataMember]
            public string LibelleGroupe { get; set; }
            [DataMember]
            public string CodeONIX { get; set; }
            [DataMember]
            public int IdLibelle { get; set; }
            [DataMember]
            public string Libelle { get; set; }
            [DataMember]
            public string ComplementLibelle { get; set; }
            [DataMember]
            public int RangGroupe { get; set; }
            [DataMember]
            public int RangLibelle { get; set; }

            /// <summary>
            /// RangGroupe and RangLibelle are left out, so two entries that differ only in those
            /// ranks compare equal. The position of each entry within Accessibilites still matters,
            /// because ONIXData walks that list by index.
            /// </summary>
            public bool IsEqual(ONIXAccessData compare)
            {
                if (IdGroupe == compare.IdGroupe && LibelleGroupe == compare.LibelleGroupe && CodeONIX == compare.CodeONIX
                    && IdLibelle == compare.IdLibelle && Libelle == compare.Libelle && ComplementLibelle == compare.ComplementLibelle)
                    return true;
                return false;
            }
        }
    }

    /// <summary>
    /// A standalone contract of display strings. Nothing in this file fills or compares it, and its
    /// list members have no default value, so each stays null until assigned.
    /// </summary>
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
