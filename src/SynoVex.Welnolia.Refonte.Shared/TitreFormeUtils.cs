/*
 * Builds normalized title forms as text: "Exposition. " with a place, host and years, "Traité. "
 * with a date and a place, and "Mélanges. " with a person. Each form has a StringBuilder overload
 * that appends, and a string overload that wraps it with a fresh builder. Dates first go through
 * DateUtils.Cleanup and are then read at fixed character positions.
 */
using System;
using System.Text;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.Shared
{
    public static class TitreFormeUtils
    {
        public static void ConstructExpositionFormeNormée(StringBuilder sb, string ville, string collectiviteAccueil,
                                                          string dateDebut = null, string dateFin = null)
        {
            if (sb == null)
                throw new ArgumentNullException("sb");

            dateDebut = DateUtils.Cleanup(dateDebut);
            dateFin = DateUtils.Cleanup(dateFin);

            sb.Append("Exposition. ").Append(ville).AppendWithSeparatorIf(", ", collectiviteAccueil);

            // The year is characters 1 to 4 of the cleaned date. The end year is shown only after
            // a start year and only when it differs: years 1998 and 1999 give ". 1998-1999", while
            // 1998 and 1998 give ". 1998".
            if (!string.IsNullOrEmpty(dateDebut))
            {
                var dateYYYY = dateDebut.Substring(1, 4);
                sb.Append(". ").Append(dateYYYY);
                if (!string.IsNullOrEmpty(dateFin))
                {
                    var endDate = dateFin.Substring(1, 4);
                    if (dateYYYY != endDate)
                        sb.Append('-').Append(endDate);
                }
            }
        }


        public static string ConstructExpositionFormeNormée(string ville, string collectiviteAccueil,
                                                            string dateDebut = null, string dateFin = null)
        {
            StringBuilder sb = new StringBuilder(128);
            ConstructExpositionFormeNormée(sb, ville, collectiviteAccueil, dateDebut, dateFin);
            return sb.ToString();
        }


        public static void ConstructTraitéFormeNormée(StringBuilder sb, string date, string ville)
        {
            if (sb == null)
                throw new ArgumentNullException("sb");

            date = DateUtils.Cleanup(date);

            sb.Append("Traité. ");

            if (!string.IsNullOrEmpty(date))
            {
                sb.Append(date.Substring(1, 4));
                // The month sits at characters 5-6 and the day at 7-8. A space at position 5 or 7
                // marks that part as absent, so the output stops at the year or at the month, and
                // a day is written only after a month.
                if (date[5] != ' ')
                {
                    sb.Append('-').Append(date.Substring(5, 2));
                    if (date[7] != ' ')
                        sb.Append('-').Append(date.Substring(7, 2));
                }

                // The ". " before ville is added only when a date exists, so an empty date gives
                // "Traité. " followed directly by ville.
                sb.Append(". ");
            }

            sb.Append(ville);
        }

        public static string ConstructTraitéFormeNormée(string date, string ville)
        {
            var sb = new StringBuilder(64);
            ConstructTraitéFormeNormée(sb, date, ville);
            return sb.ToString();
        }

        public static void ConstructMélangesFormeNormée(StringBuilder sb, string personne)
        {
            if (sb == null)
                throw new ArgumentNullException("sb");

            sb.Append("Mélanges. ").Append(personne);
        }

        public static string ConstructMélangesFormeNormée(string personne)
        {
            var sb = new StringBuilder(64);
            ConstructMélangesFormeNormée(sb, personne);
            return sb.ToString();
        }
    }
}
