/*
 * Declares byte ids for a record's completeness levels and a lookup from id to code for part of
 * them.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Enregistrement
{
    public static class NiveauCompletude
    {
        public const byte IdRedaction = 0;
        public const byte IdMinimum = 1;
        public const byte IdResume = 2;
        public const byte IdIndexation = 3;
        public const byte IdComplet = 4;
        // levels the ViewModels' RechercheDouchage list shows: values are guesses
        public const byte IdIncomplet = 5;
        public const byte IdSeulementIssueDuCLL = 6;

        /// <summary>
        /// Each call builds a new dictionary holding levels 0 to 4 only. Looking up `IdIncomplet`
        /// (5) or `IdSeulementIssueDuCLL` (6) finds no key.
        /// </summary>
        public static IDictionary<byte, string> GetKnownIdCodePairs()
        {
            IDictionary<byte, string> dict = new Dictionary<byte, string>();
            dict[IdRedaction] = "redaction";
            dict[IdMinimum] = "minimum";
            dict[IdResume] = "resume";
            dict[IdIndexation] = "indexation";
            dict[IdComplet] = "complet";
            return dict;
        }
    }
}
