/*
 * Contribution codes kept as short constants, plus a lookup that maps the listed codes to
 * three-character text labels. The A, E, R and S constants hold the code values, the four Id role
 * constants reuse some of those values, and MaxId marks the top of the range.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Auteur
{
    public static class CodeContribution
    {
        /// <summary>
        /// Zero is the unknown code; the lookup gives it the label INC instead of a code name.
        /// </summary>
        public const short IdInconnu = 0;
        public const short A01 = 1;
        public const short A03 = 3;
        public const short A04 = 4;
        public const short A05 = 5;
        public const short A06 = 6;
        public const short A07 = 7;
        public const short A08 = 8;
        public const short A09 = 9;
        public const short A11 = 11;
        public const short A13 = 13;
        public const short A14 = 14;
        public const short A15 = 15;
        public const short A17 = 17;
        public const short A19 = 19;
        public const short A20 = 20;
        public const short A22 = 22;
        public const short A23 = 23;
        public const short A24 = 24;
        public const short A25 = 25;
        public const short A26 = 26;
        public const short A27 = 27;
        public const short A29 = 29;
        public const short E01 = 30;
        public const short E02 = 31;
        public const short E03 = 32;
        public const short E04 = 33;
        public const short E05 = 34;
        public const short E06 = 35;
        public const short R02 = 38;
        public const short R03 = 39;
        public const short R04 = 40;
        public const short R06 = 42;
        public const short S01 = 55;
        public const short S02 = 56;

        /// <summary>
        /// These reuse the values of A01, A05, A06 and A07 (1, 5, 6 and 7), so a stored 5 equals
        /// both IdTraducteur and A05.
        /// </summary>
        public const short IdAuteur = 1;
        public const short IdTraducteur = 5;
        public const short IdAuteurAdapté = 6;
        public const short IdAdaptateur = 7;

        /// <summary>
        /// Equals S02, the largest value declared here; no constant in this class exceeds 56.
        /// </summary>
        public const short MaxId = 56;

        /// <summary>
        /// Builds a new dictionary on each call, so a caller may change its copy without affecting
        /// other callers. Entries are written out of numeric order, and enumeration order should
        /// not be relied on. Adding an entry whose key is already present, such as IdAuteur next to
        /// A01, would make the initializer throw ArgumentException.
        /// </summary>
        public static IDictionary<short, string> GetKnownIdCodePairs()
        {
            return new Dictionary<short, string>
            {
                {IdInconnu,"INC"},
                {A01,"A01"},
                {A05,"A05"},
                {A06,"A06"},
                {A07,"A07"},
                {A03,"A03"},
                {A04,"A04"},
                {A08,"A08"},
                {A09,"A09"},
                {A11,"A11"},
                {A13,"A13"},
                {A14,"A14"},
                {A15,"A15"},
                {A17,"A17"},
                {A19,"A19"},
                {A20,"A20"},
                {A22,"A22"},
                {A23,"A23"},
                {A24,"A24"},
                {A25,"A25"},
                {A26,"A26"},
                {A27,"A27"},
                {A29,"A29"},
                {E01,"E01"},
                {E02,"E02"},
                {E03,"E03"},
                {E04,"E04"},
                {E05,"E05"},
                {E06,"E06"},
                {R02,"R02"},
                {R03,"R03"},
                {R04,"R04"},
                {R06,"R06"},
                {S01,"S01"}
            };
        }
    }
}
