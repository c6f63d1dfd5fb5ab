/*
 * Declares sex ids and maps each to a one-character code.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Global
{
    public static class Sexe
    {
        public const byte IdInconnu = 0;
        public const byte IdFeminin = 1;
        public const byte IdMasculin = 2;
        
        /// <summary>
        /// Unknown (0) maps to a single space, not the empty string, so every code has length 1.
        /// </summary>
        public static IDictionary<byte, string> GetKnownIdCodePairs()
        {
            IDictionary<byte, string> dict = new Dictionary<byte, string>();
            dict[IdInconnu] = " ";
            dict[IdFeminin] = "F";
            dict[IdMasculin] = "M";
            return dict;
        }
    }
}
