/*
 * Builds and parses "FO"-prefixed references for ONIX file ids.
 */
using System;

namespace SynoVex.Welnolia.Refonte.Constants.ImportsFichiers
{
    public static class FichierONIX
    {
        public const string NoCalipsePrefix = "FO";

        public static string NoCalipse(int idFichier)
        {
            return NoCalipsePrefix + idFichier;
        }

        public static string NoCalipseIf(int? idFichier)
        {
            return idFichier == null ? "" : NoCalipse(idFichier.Value);
        }

        /// <summary>
        /// "FO12" gives 12. A bare "12" gives 12 only when `allowIds` is true. "FA12" gives null in
        /// every case. The prefix test is ordinal and case-sensitive.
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
