/*
 * Builds and parses "FA"-prefixed references for automatic-feed file ids, in the same way the
 * record references do.
 */
using System;

namespace SynoVex.Welnolia.Refonte.Constants.FluxAuto
{
    public static class FluxAutoFichier
    {
        public const string NoCalipsePrefix = "FA";
        
        public static string NoCalipse(int idFichier)
        {
            return NoCalipsePrefix + idFichier;
        }

        public static string NoCalipseIf(int? idFichier)
        {
            return idFichier == null ? "" : NoCalipse(idFichier.Value);
        }

        /// <summary>
        /// "FA7" gives 7. A bare "7" gives 7 only when `allowIds` is true. "FO7" is null either
        /// way, because "FO7" is not a number. Null input returns null before any prefix test.
        /// </summary>
        public static int? ParseNoCalipse(string s, bool allowIds)
        {
            if (s == null)
            {
                return null;
            }
            if (s.StartsWith(NoCalipsePrefix, StringComparison.Ordinal))
            {
                s = s.Substring(NoCalipsePrefix.Length);
            }
            else if (!allowIds)
            {
                return null;
            }
            int parsed;
            return int.TryParse(s, out parsed) ? parsed : (int?)null;
        }
    }
}
