/*
 * Defines byte ids for author categories and builds a map from the ids 0 to 3 to their text codes.
 * IdInconnuExport has no entry in that map.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Auteur
{
    public static class Categorie
    {
        public const byte IdInconnu = 0;
        public const byte IdPersonnePhysique = 1;
        public const byte IdCollectivite = 2;
        public const byte IdCongres = 3;
        public const byte IdInconnuExport = 9;
        /// <summary>
        /// Builds a fresh dictionary on every call, so a caller may add or remove entries without
        /// affecting other callers. Looking up 9 through the indexer throws KeyNotFoundException.
        /// </summary>
        public static IDictionary<byte, string> GetKnownIdCodePairs()
        {
            return new Dictionary<byte, string>
                       {
                           {IdInconnu, "inconnu"},
                           {IdPersonnePhysique, "personnePhysique"},
                           {IdCollectivite, "collectivite"},
                           {IdCongres, "congres"}
                       };
        }
        public const byte IdSanction = 4; // value guessed: the sanction category, left out of new authors' choices
    }
}
