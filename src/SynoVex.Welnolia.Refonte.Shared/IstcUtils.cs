/*
 * Validates ISTC codes of sixteen hexadecimal characters, written either plainly or grouped
 * 3-4-8-1 with one consistent space or hyphen separator. Test walks the characters once to check
 * grouping, character set, length and check character together. CleanIstc and FormatIstc run Test
 * first and only then strip or insert separators, so each one returns null for any input that is
 * not valid.
 */
using System;

namespace SynoVex.Welnolia.Refonte.Shared
{
    public static class IstcUtils
    {
        public enum TestResult { Empty, IllegalCharacter, InvalidLength, BadGrouping, BadCheckDigit, Valid };

        public static TestResult Test(string istc, bool allowGrouping)
        {
            if (string.IsNullOrEmpty(istc))
                return TestResult.Empty;

            int index = 0;
            int seg = 0;
            char separator = (char)0;
            int sum = 0;
            foreach (char c in istc)
            {
                if (allowGrouping)
                {
                    // index counts characters only while grouping is possible. A separator at
                    // index 3 opens grouping and fixes which separator is used, while any other
                    // character there turns grouping off, so a plain 16-character code passes.
                    switch (index++)
                    {
                        case 3:
                            if (c == ' ' || c == '-')
                            {
                                separator = c; continue;
                            }
                            else
                            {
                                allowGrouping = false;
                            }
                            break;
                        case 8:
                        case 17:
                            if (c == separator)
                                continue;
                            // Once grouping is opened, indexes 8 and 17 must carry the same
                            // separator.
                            return TestResult.BadGrouping; // si on a ouvert le groupage, il doit être jusqu'au bout
                    }
                }
                int val = 0;
                if (char.IsDigit(c))
                {
                    val = c - '0';
                }
                else if (char.IsLetter(c))
                {
                    // Letters a to f, in either case, give 10 to 15, and any other letter is
                    // rejected.
                    val = char.ToLower(c) - 'a' + 10;
                    if (val > 15)
                        return TestResult.IllegalCharacter;
                }
                else
                {
                    return TestResult.IllegalCharacter;
                }

                // The first fifteen values are weighted 11, 9, 3, 1 repeating by position, and the
                // sixteenth, the check character, is subtracted. The code is valid when the total
                // is a multiple of 16, which the low-four-bit test below checks.
                if (seg == 15)
                    sum -= val;
                else
                    sum += val * s_Weights[seg & 0x3];
                seg++;
            }

            if (seg != 16)
                return TestResult.InvalidLength;
            if ((sum & 0xF) != 0)
                return TestResult.BadCheckDigit;
            return TestResult.Valid;
        }

        private static int[] s_Weights = { 11, 9, 3, 1 };

        public static string CleanIstc(string istc)
        {
            switch (Test(istc, true))
            {
                case TestResult.Empty:
                    return "";
                case TestResult.Valid:
                    if (istc.Length == 16)
                        return istc;
                    // A valid grouped code is 19 characters long with separators at indexes 3, 8
                    // and 17, which are cut out here.
                    return istc.Substring(0, 3) + istc.Substring(4, 4) +
                        istc.Substring(9, 8) + istc.Substring(18, 1);
                default:
                    return null;
            }
        }

        public static string FormatIstcIfValid(string istc, char separator)
        {
            // A non-empty invalid input comes back unchanged.
            return FormatIstc(istc, separator) ?? istc;
        }

        public static string FormatIstc(string istc, char separator)
        {
            switch (Test(istc, true))
            {
                case TestResult.Empty:
                    return "";
                case TestResult.Valid:
                    if (istc.Length != 16)
                        istc = CleanIstc(istc);
                    // Cleaning first lets an already grouped code be regrouped with a different
                    // separator; letter case is kept.
                    return istc.Substring(0, 3) + separator + istc.Substring(3, 4) + separator +
                           istc.Substring(7, 8) + separator + istc.Substring(15, 1);
                default:
                    return null;
            }
        }
    }
}
