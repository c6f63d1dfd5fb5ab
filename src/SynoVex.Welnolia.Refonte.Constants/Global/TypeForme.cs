/*
 * Declares the three form types, 1 to 3, with `MaxId` equal to the highest.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Global
{
    public static class TypeForme
    {
        public const byte IdAutorite = 1;
        public const byte IdRejetee = 2;
        public const byte IdParallele = 3;
        public const byte MaxId = 3;

        /// <summary>
        /// No entry exists for 0. `MaxId` shares the value 3 with `IdParallele`, so it adds no key.
        /// </summary>
        public static IDictionary<byte, string> GetKnownIdCodePairs()
        {
            IDictionary<byte, string> dict = new Dictionary<byte, string>();
            dict[IdAutorite] = "autorite";
            dict[IdRejetee] = "rejetee";
            dict[IdParallele] = "parallele";
            return dict;
        }
    }
}
