/*
 * Holds field length limits for records and builds or parses the "NoCalipse" reference, a prefix
 * followed by the decimal id, with `ParseNoCalipse` reversing what `NoCalipse` produces.
 */
using System;

namespace SynoVex.Welnolia.Refonte.Constants.Enregistrement
{
    public static class Enregistrement
    {
        public const string NoCalipsePrefix = "E";
        public const string NoCalipsePrefixContenuCoffret = "SE";
        public const int ResumeMaxLength = 400;                     // la longueur maxi est 200 en base actuellement !
        public const int Numerotation_MaxLength = 50;
        public const int MentionEdition1_MaxLength = 100;
        public const int MentionEdition2_MaxLength = 100;
        public const int EAN_Length = 13;
        public const int EANType_Length = 1;
        public const int ISBN_Length = 13;
        public const int ISBNType_Length = 1;
        public const int ISBN13_Length = 17;                           //"1234567890987-4584"; // 11 ISBN avant 2007 + 4 tirets
        public const int ISBN13Type_Length = 1;
        public const int CodeDistributeur_MaxLength = 15;       //SDP
        

        /// <summary>
        /// Id 42 gives "E42" for a plain record and "SE42" for box contents. A negative id keeps
        /// its sign, for example "E-3".
        /// </summary>
        public static string NoCalipse(int id, bool isContenuCoffret)
        {
            string prefix = isContenuCoffret ? NoCalipsePrefixContenuCoffret : NoCalipsePrefix;
            return prefix + id;
        }

        /// <summary>
        /// A null id gives the empty string rather than null, so the result can be concatenated
        /// directly.
        /// </summary>
        public static string NoCalipseIf(int? idEnregistrement, bool isContenuCoffret)
        {
            return idEnregistrement is null ? "" : NoCalipse(idEnregistrement.Value, isContenuCoffret);
        }

        /// <summary>
        /// "E42" and "SE42" both give 42, so the box-contents flag is not recovered. The prefix
        /// test is case-sensitive, so "e42" is not stripped. A bare "42" parses only when
        /// `allowIds` is true, and otherwise returns null. Text that still fails `int.TryParse`
        /// after stripping, such as "E" or "Eabc", returns null.
        /// </summary>
        public static int? ParseNoCalipse(string s, bool allowIds)
        {
            if (s is null)
            {
                return null;
            }
            // "SE…" does not start with "E", so checking "E" first never steals the "SE" case.
            if (s.StartsWith(NoCalipsePrefix, StringComparison.Ordinal))
            {
                s = s.Substring(NoCalipsePrefix.Length);
            }
            else if (s.StartsWith(NoCalipsePrefixContenuCoffret, StringComparison.Ordinal))
            {
                s = s.Substring(NoCalipsePrefixContenuCoffret.Length);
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
