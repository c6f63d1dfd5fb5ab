/*
 * Declares the locality ids used for countries and groups of countries, and maps each to a
 * camel-case code.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Global
{
    public static class Localite
    {
        public const int IdInconnu = 0;
        public const int IdBelgique = 21;
        public const int IdCanada = 37;
        public const int IdSuisse = 42;
        public const int IdFrance = 74;
        public const int IdLuxembourg = 133;
        public const int IdMondeEntier = 395;
        public const int IdTousPaysFrancophone = 404;

        /// <summary>
        /// The ids are not contiguous, so the dictionary is the way to enumerate them. Any other
        /// locality id finds no key. Each call builds a new dictionary.
        /// </summary>
        public static IDictionary<int, string> GetKnownIdCodePairs()
        {
            IDictionary<int, string> dict = new Dictionary<int, string>();
            dict[IdInconnu] = "inconnu";
            dict[IdBelgique] = "belgique";
            dict[IdCanada] = "canada";
            dict[IdSuisse] = "suisse";
            dict[IdFrance] = "france";
            dict[IdLuxembourg] = "luxembourg";
            dict[IdMondeEntier] = "mondeEntier";
            dict[IdTousPaysFrancophone] = "tousPaysFrancophones";
            return dict;
        }
    }
}
