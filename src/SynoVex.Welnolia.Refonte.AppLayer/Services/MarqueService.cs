/*
 * Formats ISBN-10 and ISBN-13 strings by the display pattern of the most specific ISBN segment
 * stored in Velralor_SegmentISBN, and passes brand look-ups to MarqueDataService. Each public
 * method runs inside Run with a data context. SegmentsAffichage finds the segments whose codes
 * begin the digits, longest first, and the static FormatIsbn10 and FormatIsbn13 apply only the
 * first of them, falling back to the input as given.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>Brand look-ups and ISBN formatting by the ISBN segments (Velralor.SegmentISBN).</summary>
    public class MarqueService : ServiceBase, IMarqueService
    {
        public IDictionary<int, string> GetFormeLongueReferenceActive(IEnumerable<int> idsMarques)
        {
            return Run(rdc => MarqueDataService.GetFormeLongueReferenceActive(idsMarques, rdc));
        }

        public string FormatIsbn10(string isbn10)
        {
            // ISBN-10 digits are looked up under the Bookland prefix because segment codes are
            // matched as beginnings of EAN digits; the unprefixed ISBN-10 is still what gets
            // formatted.
            return Run(rdc => FormatIsbn10(isbn10, SegmentsAffichage(IsbnEanUtils.BooklandPrefix + IsbnEanUtils.StripGroupSeparators(isbn10), rdc)));
        }

        public string FormatIsbn13(string isbn13)
        {
            return Run(rdc => FormatIsbn13(isbn13, SegmentsAffichage(IsbnEanUtils.StripGroupSeparators(isbn13), rdc)));
        }

        public void GenerateIsbns(string ean, out string isbn10, out string isbn13)
        {
            // The lambda fills these locals because C# lambdas cannot capture out parameters; both
            // stay empty when the digits are not all Bookland, and isbn10 stays empty when no
            // ISBN-10 conversion exists.
            string i10 = "", i13 = "";
            Run(rdc =>
            {
                var digits = IsbnEanUtils.StripGroupSeparators(ean ?? "");
                if (!IsbnEanUtils.IsAllBookland(digits))
                    return;
                var segments = SegmentsAffichage(digits, rdc);
                i13 = FormatIsbn13(digits, segments);
                string raw10;
                if (IsbnEanUtils.Isbn13ToIsbn10(out raw10, digits))
                    i10 = FormatIsbn10(raw10, segments);
            });
            isbn10 = i10;
            isbn13 = i13;
        }

        /// <summary>Display forms of the ISBN segments whose code begins the given EAN digits, longest first.</summary>
        private static IList<string> SegmentsAffichage(string eanDigits, RefonteDataContext rdc)
        {
            var prefixes = Prefixes(eanDigits);
            // Contains on the local list goes to the database as a set test on Code; ordering by
            // code length runs after AsEnumerable, so the longest segment comes first and is the
            // one Take(1) uses.
            return rdc.Velralor_SegmentISBN.Where(s => prefixes.Contains(s.Code)).AsEnumerable()
                .OrderByDescending(s => s.Code.Length).Select(s => s.Affichage).ToList();
        }

        /// <summary>The beginnings of the digits a segment code can be (4 to 12 digits).</summary>
        public static List<string> Prefixes(string digits)
        {
            var prefixes = new List<string>();
            // Example: 13 digits give 9 prefixes, of lengths 4 to 12; 6 digits give lengths 4, 5
            // and 6; fewer than 4 digits give none.
            for (int length = 4; length <= 12 && length <= digits.Length; length++)
                prefixes.Add(digits.Substring(0, length));
            return prefixes;
        }

        /// <summary>The ISBN-13 hyphenated as the first segment (display form) holding it shows; as given when none does.</summary>
        public static string FormatIsbn13(string isbn13, IEnumerable<string> segmentsAffichage)
        {
            var formatted = IsbnEanUtils.StripGroupSeparators(isbn13);
            return IsbnEanUtils.IsIsbn13InsideSegment(segmentsAffichage.Take(1), ref formatted) ? formatted : isbn13;
        }

        public static string FormatIsbn10(string isbn10, IEnumerable<string> segmentsAffichage)
        {
            var formatted = IsbnEanUtils.StripGroupSeparators(isbn10);
            return IsbnEanUtils.IsIsbn10InsideSegment(segmentsAffichage.Take(1), ref formatted) ? formatted : isbn10;
        }
    }
}
