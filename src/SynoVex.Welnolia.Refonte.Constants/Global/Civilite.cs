/*
 * Declares only the unknown civility id, 0, and its code "inconnu".
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Global
{
    public static class Civilite
    {
        public const byte IdInconnu = 0;

        public static IDictionary<byte, string> GetKnownIdCodePairs()
        {
            IDictionary<byte, string> dict = new Dictionary<byte, string>();
            dict[IdInconnu] = "inconnu";
            return dict;
        }
    }
}
