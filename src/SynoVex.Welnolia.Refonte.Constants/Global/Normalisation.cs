/*
 * Declares ids for the coding standards a code can follow, 0 to 5, and maps each to its code
 * string.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Global
{
    public static class Normalisation 
    {
        public const byte IdWelnolia = 0;
        public const byte IdIso3166_1 = 1;
        public const byte IdIso3166_2 = 2;
        public const byte IdUnLocodeSub = 3;
        public const byte IdUnLocode = 4;
        public const byte IdIso639_2 = 5;
        
        /// <summary>
        /// Codes keep the standard's punctuation, for example "iso3166-1" and "iso639-2". Id 0 is
        /// the application's own scheme.
        /// </summary>
        public static IDictionary<byte, string> GetKnownIdCodePairs()
        {
            IDictionary<byte, string> dict = new Dictionary<byte, string>();
            dict[IdWelnolia] = "welnolia";
            dict[IdIso3166_1] = "iso3166-1";     // libellés de paysParId.txt
            dict[IdIso3166_2] = "iso3166-2";
            dict[IdUnLocodeSub] = "unLocodeSub";  //UN/LOCODE "subdivision"
            dict[IdUnLocode] = "unLocode";      //UN/LOCODE "locations"
            dict[IdIso639_2] = "iso639-2";
            return dict;
        }
    }
}
