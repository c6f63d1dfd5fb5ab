using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Global
{
    /// <summary>
    /// Locality types, covering French and Belgian administrative levels, UN/LOCODE subdivisions
    /// and locations, and two internal region groupings (11 and 12).
    /// </summary>
    public static class TypeLocalite
    {
        public const byte IdInconnu = 0;
        public const byte IdPays = 1;
        public const byte IdRegionFr = 2;
        public const byte IdDomFr = 3;
        public const byte IdDepartementFr = 4;
        public const byte IdCollectiviteFr = 5;
        public const byte IdTomFr = 6;
        public const byte IdRegionBe = 7;
        public const byte IdProvinceBe = 8;
        public const byte IdSubdivLoCode = 9;
        public const byte IdLocationLoCode = 10;
        public const byte IdRegionFrWelnolia = 11;
        public const byte IdRegionMoWelnolia = 12;

        /// <summary>
        /// Each call builds a new dictionary. Labels are camelCase identifiers.
        /// </summary>
        public static IDictionary<byte, string> GetKnownIdCodePairs()
        {
            IDictionary<byte, string> dict = new Dictionary<byte, string>();
            dict[IdInconnu] = "inconnu";
            dict[IdPays] = "pays";
            dict[IdRegionFr] = "regionFr";     // regions françaises
            dict[IdDomFr] = "domFr";         // depeartement d'outre mers françaises
            dict[IdDepartementFr] = "departementFr";
            dict[IdCollectiviteFr] = "collectiviteFr"; // St-Pierre-et-Miquelon
            dict[IdTomFr] = "tomFr";             // territoire d'outre mers français
            dict[IdRegionBe] = "regionBe";      // régions belges
            dict[IdProvinceBe] = "provinceBe";    // provinces belges
            dict[IdSubdivLoCode] = "subdivLoCode";  // autres subdivisions hors germanphones et suisses romandes, mais présents dans les subdivisions des location
            dict[IdLocationLoCode] = "locationLoCode";  // villes rencencés dans les locations
            dict[IdRegionFrWelnolia] = "regionFrWelnolia";
            dict[IdRegionMoWelnolia] = "regionMoWelnolia";
            return dict;
        }
    }
}
