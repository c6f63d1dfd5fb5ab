/*
 * Converts company activity, product and advertiser-type enums to numeric ids and maps those ids
 * to text codes. The activity and product ids are short, while TypeAnnonceurLH uses byte. Each
 * dictionary's key type matches its GetId return type. A value read at another width has to be
 * converted before it can index the map.
 */
using System.Collections.Generic;

using SynoVex.Welnolia.Refonte.Constants.Societe;

namespace SynoVex.Welnolia.Refonte.Constants.Extensions
{
    public static class SocieteExtensions
    {
        public static short GetId(this ActivitéDépartementCommercial activiteDepartementCommercial)
        {
            return (short) activiteDepartementCommercial;
        }

        public static short GetId(this ActiviteEdition activiteEdition)
        {
            return (short) activiteEdition;
        }

        public static short GetId(this ActivitePrincipale activitePrincipale)
        {
            return (short) activitePrincipale;
        }

        public static short GetId(this Societe.Produit produit)
        {
            return (short) produit;
        }

        public static byte GetId(this TypeAnnonceurLH typeAnnonceurLH)
        {
            return (byte) typeAnnonceurLH;
        }
        
        /// <summary>
        /// Only the four commercial activities are listed; the indexer throws KeyNotFoundException
        /// for any id outside them.
        /// </summary>
        public static readonly IDictionary<short, string> ActiviteDepartementCommercialDict =
            new Dictionary<short, string>
                {
                    {ActivitéDépartementCommercial.Inconnu.GetId(), "inconnu"},
                    {ActivitéDépartementCommercial.Diffusion.GetId(), "diffusion"},
                    {ActivitéDépartementCommercial.Distribution.GetId(), "distribution"},
                    {ActivitéDépartementCommercial.DiffusionDistribution.GetId(), "diffusionDistribution"}
                };
        /// <summary>
        /// ActiviteEdition and ActivitePrincipale map to the same seven codes, so a code string
        /// alone does not tell which enum it came from.
        /// </summary>
        public static readonly IDictionary<short, string> ActiviteEditionDict =
            new Dictionary<short, string>
                {
                    {ActiviteEdition.Inconnu.GetId(), "inconnu"},
                    {ActiviteEdition.Edition.GetId(), "edition"},
                    {ActiviteEdition.AutoEdition.GetId(), "autoEdition"},
                    {ActiviteEdition.Commercialisation.GetId(), "commercialisation"},
                    {ActiviteEdition.Diffusion.GetId(), "diffusion"},
                    {ActiviteEdition.Distribution.GetId(), "distribution"},
                    {ActiviteEdition.DiffusionDistribution.GetId(), "diffusionDistribution"}
                };
        public static readonly IDictionary<short, string> ActivitePrincipaleDict =
            new Dictionary<short, string>
                {
                    {ActivitePrincipale.Inconnu.GetId(), "inconnu"},
                    {ActivitePrincipale.Edition.GetId(), "edition"},
                    {ActivitePrincipale.AutoEdition.GetId(), "autoEdition"},
                    {ActivitePrincipale.Commercialisation.GetId(), "commercialisation"},
                    {ActivitePrincipale.Diffusion.GetId(), "diffusion"},
                    {ActivitePrincipale.Distribution.GetId(), "distribution"},
                    {ActivitePrincipale.DiffusionDistribution.GetId(), "diffusionDistribution"}
                };
        /// <summary>
        /// Only Livres is listed, so any other product value has no code here and needs
        /// TryGetValue.
        /// </summary>
        public static readonly IDictionary<short, string> ProduitDict =
            new Dictionary<short, string>
                {
                    {Societe.Produit.Livres.GetId(), "livres"},
                };
        /// <summary>
        /// Keyed by byte to match the byte id of TypeAnnonceurLH. Indetermine and Aucun stay
        /// separate codes.
        /// </summary>
        public static readonly IDictionary<byte, string> TypeAnnonceurLHDict =
            new Dictionary<byte, string>
                {
                    {TypeAnnonceurLH.Indetermine.GetId(), "indetermine"},
                    {TypeAnnonceurLH.Aucun.GetId(), "aucun"},
                    {TypeAnnonceurLH.Partiel.GetId(), "partiel"},
                    {TypeAnnonceurLH.Complet.GetId(), "complet"}
                };
    }
}
