/*
 * Converts Roman numerals to decimal strings and checks whether a string consists only of Roman
 * numeral letters.
 */
namespace SynoVex.Utility
{
    public static class RomanArab
    {
        /// <summary>
        /// Scans left to right. When a symbol is smaller than the next one, the pair adds their
        /// difference and both are consumed. For "XIV", X (10) is not below I, so 10 is added; I
        /// (1) is below V (5), so 4 is added and V is skipped, giving "14". Unknown characters
        /// count as 0, and a total of 0, as for an empty string, yields an empty string. A null
        /// argument throws NullReferenceException.
        /// </summary>
        public static string ConvertRoman2Arab( string roman ) {
            int result = 0;

            for ( int i = 0; i < roman.Length; i++ ) {
                if ( i == roman.Length - 1 ) {
                    result += RomanSymbol( roman[i] );
                }
                else {
                    int left = RomanSymbol( roman[i] );
                    int right = RomanSymbol( roman[i + 1] );
                    if ( left < right ) {
                        result += right - left;
                        i++; // ignore the next symbol
                    }
                    else {
                        result += left;
                    }
                }
            }

            return result > 0 ? result.ToString() : string.Empty;
        }

        private static int RomanSymbol( char symbol ) {
            switch ( symbol ) {
                case '*':
                    return 1;
                case 'I':
                    return 1;
                case 'V':
                    return 5;
                case 'X':
                    return 10;
                case 'L':
                    return 50;
                case 'C':
                    return 100;
                case 'D':
                    return 500;
                case 'M':
                    return 1000;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Accepts only uppercase I, V, X, L, C, D and M. An empty string returns true, and symbol
        /// order is not checked, so "IIIIV" passes.
        /// </summary>
        public static bool IsRoman( string roman ) {
            for ( int i = 0; i < roman.Length; i++ ) {
                char c = roman[i];
                if ( c == 'I' )
                    continue;
                if ( c == 'V' )
                    continue;
                if ( c == 'X' )
                    continue;
                if ( c == 'L' )
                    continue;
                if ( c == 'C' )
                    continue;
                if ( c == 'D' )
                    continue;
                if ( c == 'M' )
                    continue;

                return false;
            }

            return true;
        }
    }
}
