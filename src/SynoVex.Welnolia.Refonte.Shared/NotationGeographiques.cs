using System;
using System.Collections.Generic;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.Shared
{
    /// <summary>
    /// Answers which geographic notation prefixes may follow a given Dewey index. The static
    /// constructor runs once and fills two collections: a table from each listed Dewey string to
    /// its allowed prefixes, and a list of notation prefixes to avoid. The public methods only read
    /// these collections. A Dewey index missing from the table falls back to its last character,
    /// provided that character is a digit from 3 to 9.
    /// </summary>
    public static class NotationGeographiques
    {
        /// <summary>
        /// Keys are the trimmed Dewey strings exactly as written, inner spaces included, so
        /// "304.630 9" matches only when the caller passes that space too.
        /// </summary>
        private static readonly IDictionary<string, string[]> m_NotationsGeoPrefixes;

        private static readonly List<string> m_NotationsGeoSuffixesNotToUse;

        static NotationGeographiques()
        {
            m_NotationsGeoPrefixes = new Dictionary<string, string[]>();
            // Each call takes a semicolon list of prefixes and a semicolon list of Dewey indexes,
            // and every index gets the same prefixes. A Dewey index may appear in only one call,
            // because Dictionary.Add throws on a repeated key and the type initializer would then
            // fail.
            AddNotationGeo("11 ; 12 ; 13 ; 16 ; 18", "909.09 ; 910.91 ; 912.19");
            AddNotationGeo("11 ; 12 ; 13 ; 18", "641.591 ; 709.1");
            AddNotationGeo("17 ; 18 ; 3 ; 4 ; 5 ; 6 ; 7 ; 8 ; 9", "720.9");
            AddNotationGeo("17 ; 18 ; 4 ; 5 ; 6 ; 7 ; 8 ; 9", "150.9 ; 155.89 ; 282 ; 296.09 ; 297.09 ; 304.609 ; 304.630 9 ; 304.640 9 ; 304.809 ; 305.409 ; 305.800 9 ; 306.09 ; 320.9 ; 324.9 ; 325.3 ; 330.9 ; 332.49 ; 338.18 ; 352.49 ; 355.033 ; 361.9 ; 362.9 ; 364.9 ; 365.9 ; 370.9 ; 371.009 ; 382.09 ; 390.09 ; 398.09 ; 398.209 ; 409 ; 437.9 ; 551.69 ; 581.9 ; 591.9 ; 631.49 ; 647.95 ; 711.409 ; 730.9 ; 741.59 ; 747.09 ; 769.9 ; 770.9 ; 791.430 9 ; 792.09 ; 793.319");
            AddNotationGeo("17 ; 18 ; 41 ; 42 ; 43 ; 45 ; 46 ; 47 ; 48 ; 49 ; 5 ; 6 ; 7 ; 8 ; 9", "447.9");
            AddNotationGeo("17 ; 18", "337.11 ; 338.91 ; 342.2 ; 343.2 ; 344.2 ; 345.2 ; 346.2 ; 347.2 ; 348.2 ; 349.2");
            AddNotationGeo("4 ; 5 ; 6 ; 7 ; 8 ; 9", "338.9 ; 796.510 9 ; 796.630 9 ; 930.109");
            AddNotationGeo("441", "944.1");
            AddNotationGeo("442", "944.2");
            AddNotationGeo("443", "944.3");
            AddNotationGeo("444", "944.4");
            AddNotationGeo("445", "944.5");
            AddNotationGeo("446", "944.6");
            AddNotationGeo("447", "944.7");
            AddNotationGeo("448", "944.8");
            AddNotationGeo("449", "944.9");
            AddNotationGeo("17 ; 18 ; 437 ; 438 ; 439 ; 49 ; 5 ; 6 ; 72 ; 8 ; 9", "199");

            m_NotationsGeoSuffixesNotToUse = new List<string>();
            AddNotationGeoSuffixesNotToUse("99;991;992;994");
        }

        private static void AddNotationGeo(string ngs, string deweys)
        {
            var lstDs = deweys.Split(';').Select(d => d.Trim());

            var notationGeoPrefixes = ngs.Split(';').Select(n => n.Trim());

            foreach (var d in lstDs)
                m_NotationsGeoPrefixes.Add(d, notationGeoPrefixes.ToArray());
        }

        private static void AddNotationGeoSuffixesNotToUse(string ngs)
        {
            var lstDs = ngs.Split(';').Select(n => n.Trim());
            m_NotationsGeoSuffixesNotToUse.AddRange(lstDs);
        }

        public static string[] GetNotationsPrefixes(string indiceDewey)
        {
            string[] notationsPrefixes;
            if (!m_NotationsGeoPrefixes.TryGetValue(indiceDewey, out notationsPrefixes))
            {
                // Fallback example: "123.4" is not a key and its last character "4" is in
                // "3456789", so the result is {"4"}. "123.0" gives null.
                var d = indiceDewey.Substring(indiceDewey.Length - 1, 1);
                if (!"3456789".Contains(d))
                    return null;

                notationsPrefixes = new[] {d};
            }

            return notationsPrefixes;
        }

        public static bool IsNotationsGeoSuffixesNotToUse(string indiceNG)
        {
            foreach (var ngToAvoid in m_NotationsGeoSuffixesNotToUse)
            {
                // Prefix test: "9912" starts with "99" and returns true. A notation shorter than
                // an entry can never match that entry.
                if (indiceNG.Length >= ngToAvoid.Length && indiceNG.Substring(0, ngToAvoid.Length) == ngToAvoid)
                {
                    return true;
                }
            }
            return false;
        }

        public static bool IsValidCombination(string indiceDewey, string notationGeographique)
        {
            // Null prefixes mean the index takes no notation, so only an empty notation is valid.
            // Otherwise an empty notation is accepted, and a non-empty one must start with a
            // listed prefix: ("720.9", "45") is valid through "4".
            var notationsPrefixes = GetNotationsPrefixes(indiceDewey);
            if (notationsPrefixes == null)
                return string.IsNullOrEmpty(notationGeographique);

            if (string.IsNullOrEmpty(notationGeographique))
                return true;

            return notationsPrefixes.Any(p => notationGeographique.StartsWith(p));
        }

        public static bool HaveNG9andMore(string indiceDewey)
        {
            var notationsPrefixes = GetNotationsPrefixes(indiceDewey);
            // True only for table entries that have several prefixes and end in "9". "720.9" gives
            // true, while "337.11" ({"17","18"}) gives false. The one-element fallback never
            // counts.
            return notationsPrefixes != null && notationsPrefixes.Length > 1 && notationsPrefixes.Last() == "9";
        }
    }
}
