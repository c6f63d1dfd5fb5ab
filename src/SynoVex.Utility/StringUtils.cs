/*
 * Extension and static helpers for strings: whitespace tests, trimming, splitting text into
 * trimmed lines, joining arrays or mapped id sequences with an item limit and overflow suffix,
 * stripping diacritics, truncation, and hexadecimal conversion. The id-joining overloads funnel
 * into two workers, one looking labels up in a dictionary and one calling a delegate, which share
 * the same counting and suffix logic. No helper keeps state between calls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SynoVex.Utility
{
    public static class StringUtils
    {
        #region Case discrimination
        /// <summary>
        /// Safe to call on a null reference as an extension method, since it only forwards to
        /// string.IsNullOrWhiteSpace; null counts as whitespace.
        /// </summary>
        public static bool IsNonWhiteSpace(this string s)
        {
            return !string.IsNullOrWhiteSpace(s);
        }

        public static bool IsWhiteSpace(this string s)
        {
            return string.IsNullOrWhiteSpace(s);
        }

        public static bool IsNullOrWhiteSpace(this string s)
        {
            return string.IsNullOrWhiteSpace(s);
        }
        #endregion
        #region Trimming

        /// <summary>
        /// Only the first and last characters are tested. "  a" and "a " need trimming, "a b" does
        /// not, and an empty string returns false.
        /// </summary>
        public static bool NeedsTrim(this string s)
        {
            if (s == null)
                throw new ArgumentNullException("s");

            var n = s.Length;
            if (n > 1)
                return char.IsWhiteSpace(s[0]) || char.IsWhiteSpace(s[n - 1]);
            return (n == 1) && char.IsWhiteSpace(s[0]);
        }

        /// <summary>
        /// Null, empty or whitespace-only input becomes null rather than an empty string; anything
        /// else is trimmed.
        /// </summary>
        public static string TrimToNullIf(string s)
        {
            return !String.IsNullOrWhiteSpace(s) ? s.Trim() : null;
        }

        public static string NotNull(this string s)
        {
            return s ?? "";
        }

        #endregion

        #region Lines

        /// <summary>
        /// Splits lines, trims them, and optionally suppresses empty ones.
        /// </summary>
        /// <param name="text">String containing newline characters, can be null.</param>
        /// <param name="suppressEmptyLines">True if empty lines should omitted, false otherwise.</param>
        public static IList<string> SplitAndTrimLines(this string text, bool suppressEmptyLines = false)
        {
            return SplitAndTrimLines(new List<string>(), text, suppressEmptyLines);
        }

        /// <summary>
        /// Splits lines, trims them, and optionally suppresses empty ones.
        /// </summary>
        /// <param name="dst">List of lines.</param>
        /// <param name="text">String containing newline characters, can be null.</param>
        /// <param name="suppressEmptyLines">True if empty lines should omitted, false otherwise.</param>
        public static IList<string> SplitAndTrimLines(IList<string> dst, string text, bool suppressEmptyLines = false)
        {
            if (dst == null)
                throw new ArgumentNullException("dst");

            if (text == null)
                return dst;

            // Windows line ends are collapsed first so that each counts as one break; then any
            // lone CR or LF splits too. "a\r\nb\rc\n" gives "a", "b", "c" and a final empty line,
            // which is kept unless empty lines are suppressed.
            var lines = text.Replace("\r\n", "\n").Split('\r', '\n');
            foreach (var line in lines)
            {
                var s = line.Trim();
                if ((s.Length == 0) && suppressEmptyLines)
                    continue;

                dst.Add(s);
            }

            return dst;
        }

        #endregion

        #region Join

        public static string Join(string[] strings)
        {
            return string.Join(", ", strings);
        }

        public static string Join(string[] strings, int max)
        {
            return Join(strings, ", ", max, ", ...");
        }

        public static string Join(string[] strings, string separator, int max, string overflowSuffix)
        {
            // With max 2, {"a","b","c"} gives "a, b, ..." while {"a","b"} is joined whole. A
            // negative max with a longer array makes string.Join throw
            // ArgumentOutOfRangeException.
            return (strings.Length <= max) ? string.Join(separator, strings) : (string.Join(separator, strings, 0, max) + overflowSuffix);
        }
        #endregion

        #region Mapping

        public static IList<string> IdsToStrings<T>(this IEnumerable<T> ids, IDictionary<T, string> dictionary)
        {
            // A null sequence gives null, not an empty list. Each id yields exactly one entry, in
            // order, as returned by CollectionUtils.ItemOrDefault.
            if (ids == null)
                return null;

            var result = new List<string>();
            foreach (var id in ids)
                result.Add(CollectionUtils.ItemOrDefault(dictionary, id));

            return result;
        }

        public static IList<string> IdsToStrings<T>(this IEnumerable<T> ids, Func<T, string> idToString)
        {
            if (ids == null)
                return null;

            var result = new List<string>();
            foreach (var id in ids)
                result.Add(idToString(id));

            return result;
        }

        public static string IdsToString<T>(this IEnumerable<T> ids, IDictionary<T, string> dictionary, string separator = ", ")
        {
            // int.MaxValue as the limit means the overflow suffix is not reached in practice, so
            // null is passed for it.
            return IdsToString(ids, dictionary, separator, int.MaxValue, null);
        }

        public static string IdsToString<T>(this IEnumerable<T> ids, IDictionary<T, string> dictionary, int max, string overflowSuffix = ", ...")
        {
            return IdsToString(ids, dictionary, ", ", max, overflowSuffix);
        }

        public static string IdsToString<T>(this IEnumerable<T> ids, IDictionary<T, string> dictionary, string separator, int max, string overflowSuffix = ", ...")
        {
            if (ids == null)
                return null;

            var result = new StringBuilder();
            int count = 0;
            foreach (var id in ids)
            {
                // The limit counts only labels actually written. The suffix is appended when a
                // further id arrives after max labels, whatever that id's label turns out to be.
                // With max 2 and labels "A", "", "B", "C", the empty one is skipped and the result
                // is "A, B, ...".
                if (count >= max)
                {
                    result.Append(overflowSuffix);
                    break;
                }

                var libelle = CollectionUtils.ItemOrDefault(dictionary, id);
                // Null or empty labels are skipped entirely, consuming neither a separator nor a
                // slot of the limit.
                if (!string.IsNullOrEmpty(libelle))
                {
                    if (count != 0)
                        result.Append(separator);
                    result.Append(libelle);
                    ++count;
                }
            }

            return result.ToString();
        }

        public static string IdsToString<T>(this IEnumerable<T> ids, string separator = ", ")
        {
            // Labels come from id.ToString(), so a null id of a reference type throws
            // NullReferenceException.
            return IdsToString(ids, id => id.ToString(), separator, int.MaxValue, null);
        }

        public static string IdsToString<T>(this IEnumerable<T> ids, Func<T, string> idToLibelle, string separator = ", ")
        {
            return IdsToString(ids, idToLibelle, separator, int.MaxValue, null);
        }

        public static string IdsToString<T>(this IEnumerable<T> ids, Func<T, string> idToLibelle, int max, string overflowSuffix = ", ...")
        {
            return IdsToString(ids, idToLibelle, ", ", max, overflowSuffix);
        }

        public static string IdsToString<T>(this IEnumerable<T> ids, Func<T, string> idToLibelle, string separator, int max, string overflowSuffix = ", ...")
        {
            if (ids == null)
                return null;

            var result = new StringBuilder();
            int count = 0;
            foreach (var id in ids)
            {
                // Same counting and suffix rules as the dictionary-based overload, with labels
                // produced by the delegate.
                if (count >= max)
                {
                    result.Append(overflowSuffix);
                    break;
                }

                var libelle = idToLibelle(id);
                if (!string.IsNullOrEmpty(libelle))
                {
                    if (count != 0)
                        result.Append(separator);
                    result.Append(libelle);
                    ++count;
                }
            }

            return result.ToString();
        }
        #endregion

        #region object->string

        /// <summary>
        /// Strips accents and expands the Æ, æ, Œ and œ ligatures, so "Œuvre élève" becomes "Oeuvre
        /// eleve".
        /// </summary>
        public static string Normalize(string str) {
            return StripDiacritics( str, true );
        }

        private static string StripDiacritics( string str, bool expandLigatures ) {
            // FormD decomposes accented letters into a base letter plus combining marks, such as é
            // into e followed by a combining acute, so the marks can be dropped one by one below.
            // A null str throws here.
            var normalizedString = str.Normalize( NormalizationForm.FormD );
            var stringBuilder = new StringBuilder( normalizedString.Length + 5 );

            foreach ( char c in normalizedString ) {
                // Only NonSpacingMark characters are removed; other categories pass through
                // unchanged, and the result is not recomposed.
                if ( CharUnicodeInfo.GetUnicodeCategory( c ) != UnicodeCategory.NonSpacingMark ) { // Ignore combining characters
                    if ( expandLigatures ) {
                        switch ( c ) {
                            case 'Æ':
                                stringBuilder.Append( "Ae" );
                                break;
                            case 'æ':
                                stringBuilder.Append( "ae" );
                                break;
                            case 'Œ':
                                stringBuilder.Append( "Oe" );
                                break;
                            case 'œ':
                                stringBuilder.Append( "oe" );
                                break;
                            default:
                                stringBuilder.Append( c );
                                break;
                        }
                    }
                    else {
                        stringBuilder.Append( c );
                    }
                }
            }

            return stringBuilder.ToString();
        }

        #endregion

        #region string manipulation

        public static string Truncate(string s, int maxLength)
        {
            // Null or empty input is returned as is, and ("abcdef", 3) gives "abc". A negative
            // maxLength with non-empty input makes Substring throw.
            return (!string.IsNullOrEmpty(s) && (s.Length > maxLength)) ? s.Substring(0, maxLength) : s;
        }

        #endregion

        public static string Summarize<T>(this IEnumerable<T> ids, Func<T, string> map)
        {
            var sb = new StringBuilder();
            foreach (var id in ids)
            {
                // The length is checked before each append, so the result can run past 128
                // characters by one whole item before ",…" is added. Null mapped values are
                // skipped, but empty ones can still add a separator.
                if (sb.Length > 128)
                {
                    sb.Append(",…");
                    break;
                }

                var s = map(id);
                if (s != null)
                {
                    if (sb.Length > 0)
                        sb.Append(", ");
                    sb.Append(s);
                }
            }

            return sb.ToString();
        }

        public static string ToHexadecimal(byte[] bytes)
        {
            if (bytes == null)
                throw new ArgumentNullException("bytes");
            // BitConverter yields "0A-FF" for {0x0A, 0xFF}; removing the dashes and lowercasing
            // gives "0aff". An empty array gives an empty string.
            return BitConverter.ToString(bytes).Replace("-", "").ToLowerInvariant();
        }

        public static byte[] FromHexadecimal(string hexadecimal)
        {
            if (hexadecimal == null)
                throw new ArgumentNullException("hexadecimal");

            var length = hexadecimal.Length;
            // The low bit of the length is set exactly when the count is odd, and an odd count
            // could not form whole bytes.
            if (0 != (length & 1))
                throw new ArgumentException("An even number of characters is expected", "hexadecimal");

            var bytes = new byte[length / 2];
            int readIndex = 0, writeIndex = 0;
            while (readIndex < length)
            {
                var s = hexadecimal.Substring(readIndex, 2);
                // Each two-character pair is parsed as base 16, so "0aff" gives {0x0A, 0xFF}.
                // Convert.ToByte throws FormatException for a pair that is not hexadecimal.
                bytes[writeIndex++] = Convert.ToByte(s, 16);
                readIndex += 2;
            }

            return bytes;
        }
    }
}
