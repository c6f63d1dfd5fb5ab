/*
 * Names two fixed brand ids, 34802 and 53775, and maps each to its constant name.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Global
{
    public static class IdsMarquesLPE
    {
        public const int EditeursDiversFrance = 34802;
        public const int EditeursDivers = 53775;

        /// <summary>
        /// Each call returns a new dictionary with exactly these two entries.
        /// </summary>
        public static IDictionary<int, string> GetKnownIdCodePairs()
        {
            IDictionary<int, string> dict = new Dictionary<int, string>();
            dict[EditeursDiversFrance] = "EditeursDiversFrance";
            dict[EditeursDivers] = "EditeursDivers";
            return dict;
        }
    }
}
