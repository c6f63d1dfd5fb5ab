/*
 * Declares language ids and maps each to a three-letter language code.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Global
{
    public static class Langue
    {
        public const short IdInconnu = 0;
        public const short IdFrançais = 19;
        public const short IdAnglais = 4;
        public const short IdAmericain = 44;

        /// <summary>
        /// Unknown (0) maps to "und". The two English ids keep distinct codes: 4 gives "eng" and 44
        /// gives "usa".
        /// </summary>
        public static IDictionary<short, string> GetKnownIdCodePairs()
        {
            IDictionary<short, string> dict = new Dictionary<short, string>();
            dict[IdInconnu] = "und";
            dict[IdFrançais] = "fre";     //     1   19   fre   fra   fr   fr
            dict[IdAnglais] = "eng";      //     2    4   en     eng   en   en
            dict[IdAmericain] = "usa";    //    15   44   usa   eng   en   en
            return dict;
        }
    }
}
