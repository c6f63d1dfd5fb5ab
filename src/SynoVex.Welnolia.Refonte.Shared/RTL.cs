/*
 * Detects right-to-left text by looking for any Arabic or Hebrew character, and supplies the
 * left-to-right mark.
 */
using System;
using System.Text.RegularExpressions;

namespace SynoVex.Welnolia.Refonte.Shared
{
    public class RTL
    {
        public const string LTRMark = "\u200E";    //Left-to-right 
        public static bool IsRTL(String s)
        {
            return Regex.IsMatch(s, @"\p{IsArabic}|\p{IsHebrew}");
        }
    }
}
