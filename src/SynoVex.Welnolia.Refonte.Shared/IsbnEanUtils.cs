/*
 * Validates ISBN-10, ISBN-13 and EAN-13 codes and converts between them. The private
 * Compute*CheckDigit methods walk the input, adding weighted digit values while skipping hyphens
 * or spaces, and can also enforce the separator layout. They report the expected check digit and
 * the index where the check character should sit, which the public Is* and Get* methods then test
 * or render. Conversions add or strip the 978 prefix and recompute the check digit. The segment
 * helpers match a code against catalogue prefixes and reuse a segment's hyphen layout to format
 * it.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SynoVex.Welnolia.Refonte.Shared
{
    public static class IsbnEanUtils
    {
        public const string BooklandPrefix = "978";
        /// <summary>
        /// The sizes count separators: 10 digits plus 3 separators for ISBN-10, and 13 digits plus
        /// 4 separators for ISBN-13.
        /// </summary>
        public const int EAN_NUMBER_SIZE = 13;
        public const int ISBN10_NUMBER_SIZE = 13;
        public const int ISBN13_NUMBER_SIZE = 17;
        public const char DefaultGroupSeparator = '-';

        #region Séparateurs de groupes
        /// <summary>
        /// Only the ordinary space and the hyphen count; tabs and other whitespace are invalid
        /// characters.
        /// </summary>
        public static bool IsGroupSeparator(char c)
        {
            return c == '-' || c == ' ';
        }
        #endregion

        #region ISBN/EAN et CheckDigits
        /// <summary>
        /// Weights the first nine digits 10 down to 2 and returns 11 minus the sum modulo 11, a
        /// value from 1 to 11 where 10 stands for X and 11 for 0. For 0-306-40615 the sum is 130,
        /// 130 % 11 = 9, and the check digit is 2.
        /// </summary>
        private static bool ComputeIsbn10CheckDigit(string isbn10, bool groupCheck, out int checkDigit, out int nextSegmentIndex)
        {
            checkDigit = 0;
            nextSegmentIndex = 0;
            if (string.IsNullOrEmpty(isbn10))
                return false;

            // on calcule d'abord 10 x Isbn[0] ... 2 x Isbn[8]
            int pos = 0;
            int nDigitCount = 0;
            int nSeparatorCount = 0;
            int lastSeparatorIndex = -1;
            // Stops after nine digits or twelve characters, which is nine digits plus at most
            // three separators; having too many separators leaves the digit count short.
            while (nextSegmentIndex < 12 && pos < 9)
            {
                if (isbn10.Length <= nextSegmentIndex)
                    return false;
                // char.IsNumber accepts any Unicode numeric character, not only '0' to '9'.
                if (char.IsNumber(isbn10[nextSegmentIndex]))
                {
                    checkDigit += (10 - pos) * (int)char.GetNumericValue(isbn10[nextSegmentIndex]);
                    pos++;
                    nDigitCount++;
                }
                else if (IsGroupSeparator(isbn10[nextSegmentIndex]))
                {
                    lastSeparatorIndex = nextSegmentIndex;
                    nSeparatorCount++;
                }
                else
                {
                    return false; // caractère invalide
                }
                ++nextSegmentIndex;
            }

            // A separator right after the ninth digit is consumed so that nextSegmentIndex points
            // at the check character.
            if (nextSegmentIndex < isbn10.Length && IsGroupSeparator(isbn10[nextSegmentIndex]))
            {
                lastSeparatorIndex = nextSegmentIndex;
                nSeparatorCount++;
                ++nextSegmentIndex;
            }

            // With groupCheck there must be exactly three separators, the last one at index 11
            // just before the check character, as in the 13-character form.
            if (nDigitCount != 9 || ((nSeparatorCount != 3 || lastSeparatorIndex != 11) && groupCheck))
                return false;

            // puis on détermine le dernier chiffre de contrôle
            checkDigit = 11 - checkDigit % 11;
            // Uses <= so a nine-digit prefix with no check character still succeeds;
            // GetIsbn10CheckDigit and Isbn13ToIsbn10 rely on that.
            return nextSegmentIndex <= isbn10.Length;
        }

        /// <summary>
        /// Uses the EAN weighting of 1 and 3 alternating over twelve digits, within at most sixteen
        /// characters. For 978-0-306-40615 the sum is 93 and the check digit is 10 - 3 = 7.
        /// </summary>
        private static bool ComputeIsbn13CheckDigit(string isbn13, bool groupCheck, out int checkDigit, out int nextSegmentIndex)
        {
            checkDigit = 0;
            nextSegmentIndex = 0;
            if (string.IsNullOrEmpty(isbn13))
                return false;

            // on calcule d'abord 1 x Isbn[0] + 3 x Isbn[1] + 1 x Isbn[2] ...
            int pos = 0;
            int nDigitCount = 0;
            int nSeparatorCount = 0;
            int lastSeparatorIndex = -1;
            while (nextSegmentIndex < 16 && pos < 12)
            {
                if (isbn13.Length <= nextSegmentIndex)
                    return false;
                if (char.IsNumber(isbn13[nextSegmentIndex]))
                {
                    checkDigit += (int)char.GetNumericValue(isbn13[nextSegmentIndex]) * (pos % 2 == 0 ? 1 : 3);
                    pos++;
                    nDigitCount++;
                }
                else if (IsGroupSeparator(isbn13[nextSegmentIndex]))
                {
                    lastSeparatorIndex = nextSegmentIndex;
                    nSeparatorCount++;
                }
                else
                {
                    return false; // caractère invalide
                }
                ++nextSegmentIndex;
            }

            // Unlike the ISBN-10 version, a character must follow the twelfth digit, either the
            // existing check character or a placeholder.
            if (isbn13.Length <= nextSegmentIndex)
                return false;

            if (IsGroupSeparator(isbn13[nextSegmentIndex]))
            {
                lastSeparatorIndex = nextSegmentIndex;
                nSeparatorCount++;
                ++nextSegmentIndex;
            }

            // groupCheck demands four separators with the last at index 15, which is the
            // 17-character hyphenated form.
            if (nDigitCount != 12 || ((nSeparatorCount != 4 || lastSeparatorIndex != 15) && groupCheck))
                return false;

            // on termine le calcul de l'ISBN
            checkDigit = checkDigit % 10;
            // A remainder of 0 keeps the check digit 0 instead of producing 10.
            if (checkDigit != 0)
                checkDigit = 10 - checkDigit;

            return nextSegmentIndex < isbn13.Length;
        }

        public static bool IsValidIsbnEanDigit(char c)
        {
            // Unlike IsGroupSeparator, this accepts X or x but not a space.
            return char.IsNumber(c) || c == 'X' || c == 'x' || c == '-';
        }

        private static bool ComputeEanCheckDigit(string ean, out int checkDigit)
        {
            checkDigit = 0;
            // Needs at least 13 characters but reads only the first twelve, and no separators are
            // allowed among them.
            if (string.IsNullOrEmpty(ean) || ean.Length < 13)
                return false;

            for (int pos = 0; pos != 12; ++pos)
            {
                char c = ean[pos];
                if (!char.IsNumber(c))
                    return false;
                checkDigit += (int)char.GetNumericValue(c) * (pos % 2 == 0 ? 1 : 3);
            }
            checkDigit = checkDigit % 10;
            if (checkDigit != 0)
                checkDigit = 10 - checkDigit;
            return true;
        }

        public static bool IsValidEan(string ean, bool allowIncorrectCheckDigit)
        {
            if (string.IsNullOrEmpty(ean) || ean.Length != 13)
                return false;
            int checkDigit;
            if (!ComputeEanCheckDigit(ean, out checkDigit))
                return false;
            // Even when an incorrect check digit is allowed, the thirteenth character must still
            // be numeric.
            return char.IsNumber(ean[12]) && (allowIncorrectCheckDigit || checkDigit == char.GetNumericValue(ean[12]));
        }

        public static char? GetIsbn10CheckDigit(string isbn10)
        {
            int checkDigit;
            int nextSegmentIndex;
            // Without groupCheck, a bare nine-digit prefix or a full ISBN-10 both give the
            // expected check character.
            if (ComputeIsbn10CheckDigit(isbn10, false, out checkDigit, out nextSegmentIndex))
            {
                if (checkDigit == 10)
                    return 'X';
                if (checkDigit == 11)
                    return '0';
                return checkDigit.ToString()[0];
            }
            return null;
        }

        public static char? GetIsbn13CheckDigit(string isbn13)
        {
            int checkDigit;
            int nextSegmentIndex;
            // A twelve-digit input alone returns null, because a character must follow the twelfth
            // digit.
            if (ComputeIsbn13CheckDigit(isbn13, false, out checkDigit, out nextSegmentIndex))
                return checkDigit.ToString()[0];
            return null;
        }

        public static char? GetEanCheckDigit(string ean13)
        {
            int checkDigit;
            if (ComputeEanCheckDigit(ean13, out checkDigit))
                return checkDigit.ToString()[0];
            return null;
        }

        public static bool IsValidIsbn10(string isbn10, bool groupCheck, bool allowIncorrectDigits)
        {
            int checkDigit;
            int nextSegmentIndex;
            if (!ComputeIsbn10CheckDigit(isbn10, groupCheck, out checkDigit, out nextSegmentIndex))
                return false;
            // Reads as "end of string, or a character that is neither digit, X nor x"; isbn10 is
            // non-empty here because the compute step succeeded.
            if (nextSegmentIndex == isbn10.Length || !char.IsNumber(isbn10[nextSegmentIndex]) && isbn10[nextSegmentIndex] != 'X' && isbn10[nextSegmentIndex] != 'x')
                return false;
            // Anything after the check character makes the code invalid.
            if (nextSegmentIndex + 1 != isbn10.Length)
                return false;
            if (allowIncorrectDigits)
                return true;
            // An expected 10 needs X, and an expected 11 needs 0.
            if (checkDigit == 10)
                return (isbn10[nextSegmentIndex] == 'X' || isbn10[nextSegmentIndex] == 'x');
            int endDigit = (int)char.GetNumericValue(isbn10[nextSegmentIndex]);
            if (checkDigit == 11)
                return endDigit == 0;
            return endDigit == checkDigit;
        }

        /// <summary>
        /// ATTENTION: checkdigit doit être calculés dans un segment déjà checké
        /// </summary>
        /// <param name="isbn13"></param>
        /// <param name="groupCheck"></param>
        /// <returns></returns>
        public static bool IsValidIsbn13(string isbn13, bool groupCheck, bool allowIncorrectCheckdigit)
        {
            int checkDigit;
            int nextSegmentIndex;
            if (!ComputeIsbn13CheckDigit(isbn13, groupCheck, out checkDigit, out nextSegmentIndex))
                return false;
            // The index is in range because ComputeIsbn13CheckDigit only succeeds when a character
            // follows the last digit.
            if (!char.IsNumber(isbn13[nextSegmentIndex]))
                return false;
            if (nextSegmentIndex + 1 != isbn13.Length)
                return false;
            if (allowIncorrectCheckdigit)
                return true;
            return checkDigit == char.GetNumericValue(isbn13[nextSegmentIndex]);
        }
        #endregion

        #region Conversions ISBN/EAN et vice-versa
        public static string Isbn10ToEan(string isbn)
        {
            // Expects at least nine digits in isbn. The loop copies digits after "978" until
            // twelve characters are present, so the ISBN-10 check character is never copied.
            StringBuilder ean = new StringBuilder(EAN_NUMBER_SIZE);
            ean.Append(BooklandPrefix);

            for (int pos = 0; pos < isbn.Length && ean.Length < EAN_NUMBER_SIZE - 1; ++pos)
            {
                if (char.IsNumber(isbn[pos]))
                    ean.Append(isbn[pos]);
            }

            // on calcule le chiffre de contrôle
            int poids = 3;
            int checkDigit = 0;
            // Walks from index 11 down with weights 3 and 1 alternating. For 0-306-40615-2 the sum
            // is 93, and (1000 - 93) % 10 = 7 gives 9780306406157.
            for (int pos = EAN_NUMBER_SIZE - 2; pos >= 0; --pos)
            {
                checkDigit += (int)char.GetNumericValue(ean[pos]) * poids;
                poids = 4 - poids;
            }
            // Adding 1000 keeps the value positive, since the weighted sum of twelve digits is at
            // most 324.
            ean.Append((1000 - checkDigit) % 10);
            return ean.ToString();
        }

        public static bool Isbn10ToIsbn13(out string isbn13, string isbn)
        {
            StringBuilder longIsbn = new StringBuilder(ISBN13_NUMBER_SIZE);

            longIsbn.Append(BooklandPrefix);
            longIsbn.Append('-');

            // Copies at most 13 characters, the length of a hyphenated ISBN-10, after "978-".
            longIsbn.Append(isbn, 0, Math.Min(isbn.Length, ISBN13_NUMBER_SIZE - BooklandPrefix.Length - 1));

            int checkDigit;
            int nextSegmentIndex;
            if (!ComputeIsbn13CheckDigit(longIsbn.ToString(), false, out checkDigit, out nextSegmentIndex))
            {
                isbn13 = null;
                return false;
            }
            // The last character copied from the ISBN-10, its own check character, is replaced
            // with the ISBN-13 digit: "0-306-40615-2" becomes "978-0-306-40615-7".
            longIsbn.Remove(longIsbn.Length - 1, 1);
            longIsbn.Append(checkDigit);
            isbn13 = longIsbn.ToString();
            return true;
        }

        public static bool IsBookland(string s)
        {
            return !string.IsNullOrEmpty(s) && s.StartsWith(BooklandPrefix);
        }

        private static bool IsBookland979(string s)
        {
            // Accepts the 979 prefix except when it is followed by 0.
            return !string.IsNullOrEmpty(s) && s.StartsWith("979") && !s.StartsWith("9790");
        }

        public static bool IsAllBookland(string s)
        {
            return IsBookland(s) || IsBookland979(s);
        }

        public static bool Isbn13ToIsbn10(out string isbn10, string isbn13)
        {
            // Only the 978 prefix can be turned back into an ISBN-10.
            if (!IsBookland(isbn13))
            {
                isbn10 = null;
                return false;
            }
            int pos = BooklandPrefix.Length;
            if (isbn13.Length > pos && IsGroupSeparator(isbn13[pos]))
                ++pos;
            StringBuilder isbn = new StringBuilder(13);
            // Drops the ISBN-13 check digit. "978-0-306-40615-7" leaves "0-306-40615-", which
            // yields check digit 2, and "9780306406157" leaves "030640615".
            isbn.Append(isbn13, pos, Math.Min(13, isbn13.Length - pos) - 1);
            int checkDigit;
            int nextSegmentIndex;
            if (!ComputeIsbn10CheckDigit(isbn.ToString(), false, out checkDigit, out nextSegmentIndex))
            {
                isbn10 = null;
                return false;
            }
            // Turns the internal 11 and 10 into the characters 0 and X.
            if (checkDigit == 11) // conversion du '11' en '0'
                isbn.Append('0');
            else if (checkDigit == 10) // conversion du '10' en X
                isbn.Append('X');
            else
                isbn.Append(checkDigit);
            isbn10 = isbn.ToString();
            return true;
        }
        #endregion

        #region String ISBN Helpers
        public static bool CompareWithoutSeparators(string s1, string s2)
        {
            // Null and empty count as equal to each other and unequal to any non-empty string.
            int s1Length = string.IsNullOrEmpty(s1) ? 0 : s1.Length;
            int s2Length = string.IsNullOrEmpty(s2) ? 0 : s2.Length;
            if (s1Length == 0 || s2Length == 0)
                return s1Length == s2Length;

            StringBuilder SB1 = new StringBuilder(Math.Max(s1Length, s2Length));
            StringBuilder SB2 = new StringBuilder(Math.Max(s1Length, s2Length));
            foreach (char c in s1)
                if (char.IsLetterOrDigit(c))
                    SB1.Append(char.ToUpper(c));
            foreach (char c in s2)
                if (char.IsLetterOrDigit(c))
                    SB2.Append(char.ToUpper(c));
            // Only letters and digits are kept, upper-cased, then compared ordinally, so
            // "0-306-40615-x" equals "030640615X".
            return SB1.ToString() == SB2.ToString();
        }

        public static bool IsEanInsideSegment(IEnumerable<string> segmentsISBN, string ean13)
        {
            foreach (string segmentISBN in segmentsISBN)
            {
                // Only hyphens are removed from the segment, so a segment written with spaces
                // never matches.
                string singleSegmentISBN = segmentISBN.Replace("-", "");

                if (ean13.StartsWith(singleSegmentISBN))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The first matching segment wins, and isbn13 is rewritten only on a match.
        /// </summary>
        public static bool IsIsbn13InsideSegment(IEnumerable<string> segmentsISBN, ref string isbn13)
        {
            string singleSegmentISBN = isbn13.Replace("-", "");
            foreach (string segmentISBN in segmentsISBN)
            {
                string singleSegment = segmentISBN.Replace("-", "");
                if (singleSegmentISBN.StartsWith(singleSegment))
                {
                    // Formater l'ISBN13 avec les séparateurs lus dans le segment du catalogue
                    // appliquer sur le singleSegmentISBN
                    StringBuilder newFormattedISBN = new StringBuilder();
                    int pos = 0;
                    // Each digit in the segment consumes the next ISBN digit, and each other
                    // segment character is copied as a separator.
                    foreach (char c in segmentISBN)
                    {
                        if (Char.IsDigit(c))
                        {
                            newFormattedISBN.Append(singleSegmentISBN[pos++]);
                        }
                        else
                        {
                            newFormattedISBN.Append(c);
                        }
                    }
                    // Remaining digits form one more group. With segment "978-2-07" and
                    // 9782070360024 this gives "978-2-07-0360024".
                    if (pos < singleSegmentISBN.Length)
                    {
                        newFormattedISBN.Append('-');
                        newFormattedISBN.Append(singleSegmentISBN.Substring(pos));
                    }
                    // Forces a hyphen before the check digit, giving "978-2-07-036002-4" in that
                    // example.
                    if (newFormattedISBN[newFormattedISBN.Length - 2] != '-')
                        newFormattedISBN.Insert(newFormattedISBN.Length - 1, '-');
                    isbn13 = newFormattedISBN.ToString();
                    return true;
                }
            }
            return false;
        }

        public static bool IsIsbn10InsideSegment(IEnumerable<string> segmentsISBN, ref string isbn10)
        {
            // Checks under a 978 prefix and then cuts off the four characters "978-". That assumes
            // the formatted result starts with them, which holds when segments put a hyphen after
            // 978; the ISBN-10 check character is carried over unchanged.
            string isbn13 = "978-" + isbn10;
            bool bIsIsbn10InsideSegment = IsIsbn13InsideSegment(segmentsISBN, ref isbn13);
            if (bIsIsbn10InsideSegment)
                isbn10 = isbn13.Substring("978-".Length);

            return bIsIsbn10InsideSegment;
        }

        /// <summary>
        /// Supprime les tirets et espaces multiples dans l'ISBN/EAN
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string StripGroupSeparators(string s)
        {
            // Every hyphen and space is removed, single ones included; null and "" come back as
            // they are.
            if (string.IsNullOrEmpty(s))
                return s;
            StringBuilder sb = new StringBuilder(s.Length);
            foreach (char c in s)
            {
                if (!IsGroupSeparator(c))
                    sb.Append(c);
            }
            return sb.ToString();
        }
        #endregion
    }
}
