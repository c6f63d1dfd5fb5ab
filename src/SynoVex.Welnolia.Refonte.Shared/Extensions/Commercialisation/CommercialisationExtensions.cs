/*
 * Turns a commercialisation link into one readable targeting line such as "Zone …, Produits …".
 * One overload takes the flat data record, whose fields already hold text. The other takes the
 * domain link, whose included and excluded id lists are turned into labels through the table data
 * lookups. Both write each part as a labelled segment ending in ", " and cut the last separator at
 * the end.
 */
using System.Text;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Commercialisation;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;
using cld = SynoVex.Welnolia.Refonte.DataContracts.Domain.Commercialisation;

namespace SynoVex.Welnolia.Refonte.Shared.Extensions.Commercialisation
{
    public static class CommercialisationExtensions
    {
        /// <summary>
        /// Each non-blank field adds "Label value, " in a fixed order: zone, sales network,
        /// products, specialities, then Ingres target. Blank fields add nothing.
        /// </summary>
        public static string CompleteCibleAsString(this LienCommercialisation lienCommercialisation)
        {
            StringBuilder sb = new StringBuilder(64);
            if (!string.IsNullOrWhiteSpace(lienCommercialisation.Localites))
                sb.Append("Zone ").Append(lienCommercialisation.Localites).Append(", ");

            if (!string.IsNullOrWhiteSpace(lienCommercialisation.ReseauDeVente))
                sb.Append("Réseau de vente ").Append(lienCommercialisation.ReseauDeVente).Append(", ");

            if (!string.IsNullOrWhiteSpace(lienCommercialisation.Produits))
                sb.Append("Produits ").Append(lienCommercialisation.Produits).Append(", ");

            if (!string.IsNullOrWhiteSpace(lienCommercialisation.Specialites))
                sb.Append("Spécialités ").Append(lienCommercialisation.Specialites).Append(", ");

            if (!string.IsNullOrWhiteSpace(lienCommercialisation.Ingres_cg_ccible))
                sb.Append("Cible (Ingres) ").Append(lienCommercialisation.Ingres_cg_ccible).Append(", ");

            // Every segment ends with ", ", so when anything was written the last two characters
            // are that separator and are dropped. With no field set the builder is empty and "" is
            // returned. Example: Localites "Paris" and Produits "Livres" give "Zone Paris,
            // Produits Livres, ", which is returned as "Zone Paris, Produits Livres".
            if (sb.Length < 2)
                return "";

            return sb.ToString(0, sb.Length-2);
        }

        /// <summary>
        /// When either list of a category has entries, its label is printed once, followed by the
        /// included names, then "sauf " and the excluded names. Ids are resolved through the table
        /// data that matches the category.
        /// </summary>
        public static string CompleteCibleAsString(this cld::Lien cld, GlobalTableData globalTableData, CommercialisationTableData commercialisationTableData, SocieteTableData societeTableData)
        {
            StringBuilder sb = new StringBuilder(64);
            if (cld.IdLocaliteInclure.Count + cld.IdLocaliteExclure.Count > 0)
            {
                sb.Append("Zone ");
                foreach (var idLocalite in cld.IdLocaliteInclure)
                    sb.Append(globalTableData.GetLocalite(idLocalite)).Append(", ");
                // Example: included localities resolving to A and B, with an excluded one
                // resolving to C, give "Zone A, B, sauf C, ". With only exclusions, the label is
                // followed directly by "sauf ".
                if (cld.IdLocaliteExclure.Count > 0)
                    sb.Append("sauf ");
                foreach (var idLocalite in cld.IdLocaliteExclure)
                    sb.Append(globalTableData.GetLocalite(idLocalite)).Append(", ");
            }
            if (cld.IdReseauDeVenteInclure.Count + cld.IdReseauDeVenteExclure.Count > 0)
            {
                sb.Append("Réseau de vente ");
                foreach (var idReseauDevente in cld.IdReseauDeVenteInclure)
                    sb.Append(commercialisationTableData.GetReseauDeVente(idReseauDevente)).Append(", ");
                if (cld.IdReseauDeVenteExclure.Count > 0)
                    sb.Append("sauf ");
                foreach (var idReseauDevente in cld.IdReseauDeVenteExclure)
                    sb.Append(commercialisationTableData.GetReseauDeVente(idReseauDevente)).Append(", ");
            }
            if (cld.IdProduitInclure.Count + cld.IdProduitExclure.Count > 0)
            {
                sb.Append("Produits ");
                foreach (var idProduit in cld.IdProduitInclure)
                    sb.Append(societeTableData.GetProduit(idProduit)).Append(", ");
                if (cld.IdProduitExclure.Count > 0)
                    sb.Append("sauf ");
                foreach (var idProduit in cld.IdProduitExclure)
                    sb.Append(societeTableData.GetProduit(idProduit)).Append(", ");
            }
            if (cld.IdSpecialiteInclure.Count + cld.IdSpecialiteExclure.Count > 0)
            {
                sb.Append("Spécialités ");
                foreach (var idSpecialite in cld.IdSpecialiteInclure)
                    sb.Append(societeTableData.GetSpecialite(idSpecialite)).Append(", ");
                if (cld.IdSpecialiteExclure.Count > 0)
                    sb.Append("sauf ");
                foreach (var idSpecialite in cld.IdSpecialiteExclure)
                    sb.Append(societeTableData.GetSpecialite(idSpecialite)).Append(", ");
            }
            if (!cld.IngresCible.IsNullOrWhiteSpace())
                sb.Append("Cible (Ingres) ").Append(cld.IngresCible).Append(", ");

            if (sb.Length < 2)
                return "";

            return sb.ToString(0, sb.Length - 2);
        }
    }
}
