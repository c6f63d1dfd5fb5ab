/*
 * Static helpers that turn ONIX code strings from an import into the values this data layer
 * stores: category ids, an availability enum value, dates, currency and country ids, genre ids,
 * contributor role codes, physical-description bytes and weights. Each method is stateless and
 * stands alone, so there is no shared state and no call order to respect. Currency and country
 * lookups rely on dictionaries the caller builds and passes in. Input that is not recognised or
 * cannot be parsed mostly yields null. The exceptions are the contributor mapping, which returns
 * an empty string, and the weight conversion, which returns zero.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using SynoVex.Welnolia.Refonte.Constants;
using Enregistrement = SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using DescriptionPhysique = SynoVex.Welnolia.Refonte.Constants.DescriptionPhysique;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.ONIXHelper
{
    public class Conversion
    {
        /// <summary>
        /// Conversion des codes Onix en idCategorie  
        /// </summary>
        public static short? Liste150_Categories(string codeONIX)
        {
            // Comparisons are exact and case-sensitive, so "ed" does not match "ED". Three codes
            // share each result, so the mapping is many-to-one and cannot be reversed.
            if (codeONIX == "ED" || codeONIX == "EA" || codeONIX == "EB")
                return 57;

            if (codeONIX == "EC")
                return 59;

            if (codeONIX == "AJ" || codeONIX == "AN" || codeONIX == "AO")
                return 55;

            // A null code and any code not listed above both fall through to here.
            return null;
        }

        /// <summary>
        /// Conversion des codes Onix en idDisponibilite  
        /// </summary>
        public static Enregistrement.Disponibilite? Liste54_65_Dispo(string codeDisponibilite, bool exception40 = false)
        {
            // Two code sets, two-letter codes and two-digit numeric codes, feed one switch and
            // land in the same enum. A null string goes to the default branch instead of throwing.
            switch (codeDisponibilite)
            {
                case "AD":
                case "20":
                case "CS":
                case "21":
                case "IP":
                case "MD":
                case "22":
                case "WR":
                    return Enregistrement.Disponibilite.Disponible;
                case "10":
                case "NP":
                case "NY":
                case "PP":
                case "TO":
                    return Enregistrement.Disponibilite.AParaitre;
                case "RP":
                case "32":
                case "RU":
                    return Enregistrement.Disponibilite.Reimpression;
                case "TP":
                case "30":
                case "TU":
                case "31":
                case "RM":
                case "34":
                case "UR":
                    return Enregistrement.Disponibilite.Manque;
                case "EX":
                case "RF":
                    return Enregistrement.Disponibilite.ParutionAnnulée;
                // "40" is the only code whose result depends on the caller. When exception40 is
                // true it counts as AParaitre, and otherwise it counts as ParutionAnnulée. Both
                // other paths ignore the flag.
                case "40":
                    return exception40 ? Enregistrement.Disponibilite.AParaitre : Enregistrement.Disponibilite.ParutionAnnulée;
                case "46":
                case "49":
                case "OF":
                case "OI":
                case "OP":
                case "OR":
                case "51":
                case "52":
                case "WS":
                    return Enregistrement.Disponibilite.Epuise;
                // "43" and "33" sit outside the groups above, but they give the same values as
                // those groups: Disponible and ParutionAnnulée.
                case "43":
                    return Enregistrement.Disponibilite.Disponible;
                case "33":
                    return Enregistrement.Disponibilite.ParutionAnnulée;
                // Unknown codes give null instead of a default status, so the caller can tell "no
                // mapping" apart from any real availability.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Conversion des dates Onix en dates C#
        /// </summary>
        public static DateTime? Liste67_55_Date(string date)
        {
            // Both formats are parsed with the invariant culture and DateTimeStyles.None. Leading
            // or trailing spaces and impossible dates such as "20140230" therefore fail and give
            // null.
            const string format1 = "yyyy-MM-dd";
            const string format2 = "yyyyMMdd";
            DateTime result;

            if (date != null)
            {
                // The branch is chosen by the presence of a dash alone. Input shorter than the
                // format (8 or 10 characters) returns null. Characters after the first 8 or 10 are
                // ignored, so "20140315T1200" still reads as 15 March 2014.
                if (date.IndexOf('-') == -1)
                {
                    // The length test runs first so that Substring cannot throw on short input.
                    // For example, "201403" has length 6, so the method returns null without
                    // trying to parse it.
                    if (date.Length >= 8 && DateTime.TryParseExact(date.Substring(0, 8), format2, CultureInfo.InvariantCulture,
                        DateTimeStyles.None, out result))
                    {
                        return result;
                    }
                }
                else
                {
                    // Any dash sends the input here, even one past the tenth character.
                    // "2014-3-15" has length 9 and gives null. "20140315-x" has its first ten
                    // characters parsed against the dashed format, which fails.
                    if (date.Length >= 10 && DateTime.TryParseExact(date.Substring(0, 10), format1, CultureInfo.InvariantCulture,
                        DateTimeStyles.None, out result))
                    {
                        return result;
                    }
                }
            }
            // Reached for null input and for every parse failure. The DateTime values returned
            // above have no time part and an unspecified Kind.
            return null;
        }

        /// <summary>
        /// Conversion des dates courtes Onix en dates C#
        /// </summary>
        public static DateTime? DateCourte(string date)
        {
            const string format = "yyyyMMdd";
            DateTime result;

            if (date != null)
            {
                // Dashes are stripped first, so "2014-03" becomes "201403" and is then padded.
                // This handles year and year-month precision: "2014" becomes 1 January 2014 and
                // "201403" becomes 1 March 2014. Lengths other than 4, 6 or at least 8 give
                // null.
                if (date.Contains("-"))
                {
                    // Dashes are removed wherever they appear, so a full "2014-03-15" becomes
                    // "20140315" and goes through the same parse as an undashed date.
                    date = date.Replace("-", "");
                }

                // Padding uses the length after the dashes are stripped. A 5- or 7-character value
                // is left as it is and then fails the length test below.
                if (date.Length == 4)
                {
                    date += "0101";
                }
                else if (date.Length == 6)
                {
                    date += "01";
                }

                // Only the first eight characters are read, so a longer undashed value such as
                // "20140315120000" still gives 15 March 2014.
                if (date.Length >= 8 && DateTime.TryParseExact(date.Substring(0, 8), format, CultureInfo.InvariantCulture,
                    DateTimeStyles.None, out result))
                {
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Conversion des codes Onix en idDevise 
        /// </summary>
        public static Int32? Liste96_Devises(string devise, Dictionary<string, Int32> dict)
        {
            // The null check must come before ContainsKey, because Dictionary throws on a null
            // key. A match follows the dictionary's own key comparer, and a missing code gives
            // null. The dictionary itself must not be null.
            return devise != null && dict.ContainsKey(devise) ? dict[devise] : (int?) null;
        }

        /// <summary>
        /// Conversion des codes Onix en idPays 
        /// </summary>
        public static Int32? Pays(string codePays, Dictionary<string, Int32> dict)
        {
            // Same lookup rule as the currency conversion, applied to country codes with the
            // caller's dictionary.
            return codePays != null && dict.ContainsKey(codePays) ? dict[codePays] : (int?) null;
        }

        /// <summary>
        /// Conversion des codes Onix en idGenre 
        /// </summary>
        public static short? Liste175(IList<string> codes, Dictionary<string, short> dict, short? idCategorie)
        {
            // Récupération des genres des eBooks 
            if (idCategorie.HasValue && idCategorie == 60)
                return 39;

            // The category checks run before the codes are looked at. Category 60 or 59 therefore
            // returns 39 or 38 even when codes is null or empty.
            if (idCategorie.HasValue && idCategorie == 59)
                return 38;

            // Past the category checks, an empty or null list gives null, and the dictionary is
            // never touched.
            if (codes == null || codes.Count == 0)
                return null;

            // The two codes can appear anywhere in the list and in any order. For example, ["X",
            // "E201", "E101"] gives 44, whatever the dictionary holds.
            if (codes.Contains("E101") && codes.Contains("E201"))
                return 44;

            // Only the first code is looked up. With codes ["A", "B"] and only "B" in the
            // dictionary, the result is null even though "B" would match.
            return dict.ContainsKey(codes[0]) ? dict[codes[0]] : (short?) null;
        }

        /// <summary>
        /// Conversion des codes Onix en codes ContributorDevoted
        /// </summary>
        public static string List17CodeContribution(string code)
        {
            // The mapping is many-to-one. For instance, "A01", "A02" and "A09" all give "A01". The
            // result is never null: unmapped input, including null, yields an empty string, so
            // callers should test for "" and not for null.
            switch (code)
            {
                case "A01":
                    return "A01";
                case "A02":
                    return "A01";
                case "A03":
                    return "A27";
                case "A04":
                    return "A22";
                case "A05":
                    return "A23";
                case "A06":
                    return "A24";
                case "A07":
                    return "A17";
                case "A08":
                    return "A11";
                case "A09":
                    return "A01";
                case "A10":
                    return "A08";
                case "A11":
                    return "A28";
                case "A12":
                    return "A14";
                case "A13":
                    return "A12";
                case "A14":
                    return "A03";
                case "A15":
                    return "E04";
                case "A16":
                    return "E04";
                case "A17":
                    // Some known codes, such as "A17", "A18", "B09" and "B17", map on purpose to
                    // "", the same value the default branch returns for unknown codes.
                    return "";
                case "A18":
                    return "";
                case "A19":
                    return "E05";
                case "A20":
                    return "E03";
                case "A21":
                    return "E03";
                case "A22":
                    return "E05";
                case "A23":
                    return "E05";
                case "A24":
                    return "E04";
                case "A25":
                    return "E03";
                case "A26":
                    return "E02";
                case "A27":
                    return "E02";
                case "A29":
                    return "E02";
                case "A30":
                    return "A25";
                case "A31":
                    return "A24";
                case "A32":
                    return "Z99";
                case "A33":
                    return "Z99";
                case "A34":
                    return "Z99";
                case "A35":
                    return "A14";
                case "A36":
                    return "Z99";
                case "A37":
                    return "A08";
                case "A38":
                    return "A04";
                case "A39":
                    return "A18";
                case "A40":
                    return "A15";
                case "A41":
                    return "Z99";
                case "A42":
                    return "Z99";
                case "A43":
                    return "A19";
                case "A44":
                    return "A20";
                case "A99":
                    return "A21";
                case "B01":
                    return "E02";
                case "B02":
                    return "E02";
                case "B03":
                    return "E02";
                case "B04":
                    return "E02";
                case "B05":
                    return "A07";
                case "B06":
                    return "A05";
                case "B07":
                    return "Z99";
                case "B08":
                    return "E02";
                case "B09":
                    return "";
                case "B10":
                    return "E02";
                case "B11":
                    return "E01";
                case "B12":
                    return "E01";
                case "B13":
                    return "E02";
                case "B14":
                    return "E02";
                case "B15":
                    return "E02";
                case "B16":
                    return "E01";
                case "B17":
                    return "";
                case "B18":
                    return "Z99";
                case "B19":
                    return "E02";
                case "B20":
                    return "E02";
                case "B21":
                    return "E02";
                case "B22":
                    return "Z99";
                case "B23":
                    return "A10";
                case "B24":
                    return "E02";
                case "B25":
                    return "R07";
                case "B99":
                    return "Z99";
                case "C01":
                    return "Z99";
                case "C02":
                    return "Z99";
                case "C99":
                    return "Z99";
                case "D01":
                    return "R03";
                case "D02":
                    return "R07";
                case "D03":
                    return "F02";
                case "D99":
                    return "R08";
                case "E01":
                    return "F07";
                case "E02":
                    return "F08";
                case "E03":
                    return "F01";
                case "E04":
                    return "R01";
                case "E05":
                    return "F06";
                case "E06":
                    return "F04";
                case "E07":
                    return "F01";
                case "E08":
                    return "F05";
                case "E99":
                    return "F09";
                case "F01":
                    return "R04";
                case "F99":
                    return "R08";
                case "Z01":
                    return "Z99";
                case "Z99":
                    return "Z99";
                default:
                    // Codes missing from the list, such as "A28", and any null input also end up
                    // here.
                    return "";
            }
        }

        /// <summary>
        /// Conversion des codes Onix en orientations
        /// </summary>
        public static byte? Liste144(string code)
        {
            // The value is kept only if the whole string parses as a byte in the current culture
            // and lies between 0 and 5. "7" and "300" both give null, "300" because it overflows a
            // byte.
            var valeur = new byte();
            if (Byte.TryParse(code, out valeur) && valeur >= 0 && valeur <= 5)
            {
                return valeur;
            }
            return null;
        }

        /// <summary>
        /// Conversion des codes Onix en utilisation
        /// </summary>
        public static byte? Liste145(string code)
        {
            byte valeur;
            // Which values are accepted is decided by DescriptionPhysique.Utilisation, not here.
            // Non-numeric input or input above 255 fails before that check is reached.
            if (Byte.TryParse(code, out valeur) && DescriptionPhysique.Utilisation.CheckUtilisationIfExists(valeur))
            {
                return valeur;
            }
            return null;
        }

        /// <summary>
        /// Conversion des codes Onix en matériaux
        /// </summary>
        public static byte? Liste146(string code)
        {
            byte valeur;
            // Only 1, 2 and 3 are accepted. "0" and non-numeric strings give null.
            if (Byte.TryParse(code, out valeur) && valeur >= 1 && valeur <= 3)
            {
                return valeur;
            }
            return null;
        }

        /// <summary>
        /// Conversion des codes Onix en unité de limitation
        /// </summary>
        public static byte? Liste147(string code)
        {
            byte valeur;
            // As with the usage conversion, the set of valid values comes from
            // DescriptionPhysique.UniteLimitation once the string has parsed as a byte.
            if (Byte.TryParse(code, out valeur) && DescriptionPhysique.UniteLimitation.CheckUniteLimitationIfExists(valeur))
            {
                return valeur;
            }
            return null;
        }

        /// <summary>
        /// Conversion des poids Onix
        /// </summary>
        public static decimal Poids(string value, string unit)
        {
            decimal result;
            // A failed parse leaves result at zero. Because only AllowDecimalPoint is set with
            // en-us formatting, a value like "1,500" or " 12" parses to nothing and is treated as
            // 0. "1.5" reads as one and a half.
            decimal.TryParse(value, NumberStyles.AllowDecimalPoint, CultureInfo.GetCultureInfo("en-us"), out result);

            if (unit == "17")
            {
                // The divisor is 1024 × 1024. For example, value "2097152" with unit "17" gives 2.
                return result / 1048576;
            }
            if (unit == "18")
            {
                // For example, value "1.5" with unit "18" gives 1.5 / 1024 = 0.00146484375.
                return result / 1024;
            }
            if (unit == "19")
            {
                // Unit "19" returns the parsed number unchanged.
                return result;
            }

            // Any other unit, including null, returns zero whatever the value was, so a zero
            // result can mean an unknown unit as well as a zero or unparseable weight.
            return Decimal.Zero;
        }
    }
}
