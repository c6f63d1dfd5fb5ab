/*
 * Holds two years, AnneeNaissance and AnneeMort, each with an uncertainty flag and a before-Christ
 * flag, and converts them to and from a single text through Date. For each side, the Date getter
 * writes the year, then "?", then " av. J.-C.", and it joins the two sides with "-". The setter
 * splits on "-", and ParseDatePart strips the same suffixes, starting with the last one written.
 */
using SynoVex.Utility;
using System;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.Shared
{
    public class QualificatifDateUtils
    {
        private const string AvantJCString = " av. J.-C.";
        private const string AnneeIncertaineString = "?";
        private const string Separator = "-";
        private static readonly string[] Separators = new [] { Separator };

        public string Date
        {
            get
            {
                var anneeNaissanceExists = StringUtils.IsNonWhiteSpace(AnneeNaissance);
                var anneeMortExists = StringUtils.IsNonWhiteSpace(AnneeMort);
                // Empty when neither year has non-white-space text. A missing second year is
                // written as "....": "1850" with AnneeNaissanceIncertaine set and no AnneeMort
                // gives "1850?-....". The flags of a missing year are not written.
                return (anneeNaissanceExists || anneeMortExists) ? 
                    string.Concat(
                        AnneeNaissance, 
                        anneeNaissanceExists && AnneeNaissanceIncertaine ? AnneeIncertaineString : string.Empty,
                        anneeNaissanceExists && AnneeNaissanceAvantJC ? AvantJCString : string.Empty,
                        Separator, 
                        anneeMortExists ? AnneeMort : "....",
                        anneeMortExists && AnneeMortIncertaine ? AnneeIncertaineString : string.Empty,
                        anneeMortExists && AnneeMortAvantJC ? AvantJCString : string.Empty
                    )
                    : 
                    string.Empty;
            }
            set
            {
                const string avantJCStringIsni = " av. J.C.";

                // The before-Christ suffix contains the separator "-", so it is first rewritten to
                // " av. J.C." to keep Split from cutting inside it, and each part is restored
                // before parsing. For "300 av. J.-C.-250", the split gives "300 av. J.C." and
                // "250". Text already using " av. J.C." is handled the same way.
                var date = value?.Replace(AvantJCString, avantJCStringIsni);

                var dates = string.IsNullOrEmpty(value) ? null : date.Split(Separators, StringSplitOptions.None);
                // Null, empty, or text without exactly one separator clears both years to empty
                // and all four flags to false.
                if (dates == null || dates.Length != 2)
                {
                    AnneeNaissance = AnneeMort = string.Empty;
                    AnneeNaissanceIncertaine = AnneeMortIncertaine = AnneeNaissanceAvantJC = AnneeMortAvantJC = false;
                }
                else
                {
                    string year;
                    bool isUncertain, isBeforeJC;
                    ParseDatePart(dates[0].Replace(avantJCStringIsni, AvantJCString), out year, out isUncertain, out isBeforeJC);
                    AnneeNaissance = year;
                    AnneeNaissanceAvantJC = isBeforeJC;
                    AnneeNaissanceIncertaine = isUncertain;
                
                    ParseDatePart(dates[1].Replace(avantJCStringIsni, AvantJCString), out year, out isUncertain, out isBeforeJC);
                    AnneeMort = year;
                    AnneeMortAvantJC = isBeforeJC;
                    AnneeMortIncertaine = isUncertain;
                }
            }
        }

        public string AnneeNaissance { get; set; }

        public bool AnneeNaissanceIncertaine { get; set; }

        public bool AnneeNaissanceAvantJC { get; set; }

        public string AnneeMort { get; set; }

        public bool AnneeMortIncertaine { get; set; }

        public bool AnneeMortAvantJC { get; set; }

        public int PrécisionAnneeNaissance
        {
            get
            {
                // Counts the digits that are known: "1850" gives 4, "18.." gives 2 and an empty
                // year gives -1.
                return AnneeNaissance.Length == 0
                           ? -1 : 4 - AnneeNaissance.Count(c => c == '.');
            }
        }

        public int PrécisionAnneeMort
        {
            get
            {
                // Same rule as PrécisionAnneeNaissance, applied to AnneeMort.
                return AnneeMort.Length == 0
                           ? -1 : 4 - AnneeMort.Count(c => c == '.');
            }
        }

        /// <summary>
        /// Removes the before-Christ suffix before "?", the reverse of the order the Date getter
        /// writes them, so "1850? av. J.-C." yields year "1850" with both flags true. Blank input
        /// gives an empty year and false flags.
        /// </summary>
        private static void ParseDatePart(string part, out string year, out bool isUncertain, out bool isBeforeJC)
        {
            if (StringUtils.IsNonWhiteSpace(part))
            {
                part = part.Trim();
                if (part.EndsWith(AvantJCString))
                {
                    isBeforeJC = true;
                    part = part.Substring(0, part.Length - AvantJCString.Length).TrimEnd();
                }
                else
                {
                    isBeforeJC = false;
                }

                if (part.EndsWith(AnneeIncertaineString))
                {
                    isUncertain = true;
                    part = part.Substring(0, part.Length - AnneeIncertaineString.Length).TrimEnd();
                }
                else
                {
                    isUncertain = false;
                }

                year = part;
            }
            else
            {
                year = string.Empty;
                isUncertain = isBeforeJC = false;
            }
        }
    }
}
