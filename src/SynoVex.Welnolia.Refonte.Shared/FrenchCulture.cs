/*
 * Prepares text for French, case-insensitive comparison and sorting, and formats numbers, metric
 * sizes, weights and person names for display. The private normalizer at the bottom does the core
 * work. It folds compatibility characters, turns every non-letter, non-digit into a space and
 * collapses runs of spaces. It returns a reused buffer plus a length, which the public overloads
 * slice. Sort keys are built on that normalized text, so punctuation and spacing never affect
 * ordering.
 */
using System.Globalization;
using System.Text;
using System.Collections.Generic;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.Shared
{
    public static class FrenchCulture
    {
        /// <summary>
        /// The shared CompareInfo and the case-insensitive Comparer below are both taken from this
        /// culture, so all three follow the same French collation rules.
        /// </summary>
        public static readonly CultureInfo CultureInfo = CultureInfo.GetCultureInfo("FR-fr");
        public static readonly CompareInfo CompareInfo = CultureInfo.CompareInfo;
        public static readonly System.StringComparer Comparer = System.StringComparer.Create(CultureInfo, true);

        public static string NormalizeCompareString(string original)
        {
            // Null becomes "" here because the private overload calls Normalize on its argument
            // directly.
            if (original == null) return "";
            int length;
            return new string(NormalizeCompareString(original, out length), 0, length);
        }

        public static string NormalizeCompareString(IEnumerable<string> originals)
        {
            if (originals == null) return "";
            StringBuilder sb = new StringBuilder();
            bool bFirst = true;
            foreach (string original in originals)
            {
                int charCount;
                // Null fields count as empty but still get their separator, so ("a", null, "b")
                // gives "a    b" with four spaces. A single normalized field never contains two
                // spaces, so the boundary stays recognisable.
                char[] chars = NormalizeCompareString(original ?? "", out charCount);
                if (bFirst)
                    bFirst = false;
                else
                    sb.Append("  "); // on utilise 2 espaces pour encore mieux distinguer les champs qu'un seul espace
                sb.Append(chars, 0, charCount);
            }
            return sb.ToString();
        }

        public static SortKey CreateSortKey(string original)
        {
            string s = NormalizeCompareString(original);
            // IgnoreCase comes on top of normalization, so "L'Arrouze" and "l arrouze" both reduce
            // to the same key.
            return CompareInfo.GetSortKey(s, CompareOptions.IgnoreCase);
        }

        public static SortKey CreateSortKey(IEnumerable<string> originals)
        {
            string s = NormalizeCompareString(originals);
            return CompareInfo.GetSortKey(s, CompareOptions.IgnoreCase);
        }

        public static int CompareSortStrings(IEnumerable<string> sortStrings1, IEnumerable<string> sortStrings2)
        {
            SortKey key1 = CreateSortKey(sortStrings1);
            SortKey key2 = CreateSortKey(sortStrings2);
            return SortKey.Compare(key1, key2);
        }

        public static string NumberToDisplayString(int number)
        {
            // Groups thousands with the French culture's group separator and shows no decimals.
            return number.ToString("N0", CultureInfo);
        }

        public static string DimensionsMmToCmString(int? hauteurMm, int? largeurMm, int? epaisseurMm)
        {
            // Height and width are required and thickness is optional: 215, 150, 12 gives "21,5 x
            // 15 x 1,2", and a missing height or width gives "".
            if (hauteurMm != null && largeurMm != null)
            {
                if (epaisseurMm != null)
                    return LengthMmToCmString(hauteurMm.Value) + " x " + LengthMmToCmString(largeurMm.Value) + " x " + LengthMmToCmString(epaisseurMm.Value);
                else
                    return LengthMmToCmString(hauteurMm.Value) + " x " + LengthMmToCmString(largeurMm.Value);
            }
            return "";
        }

        public static string LengthMmToCmString(int mm)
        {
            // Integer division splits off the last millimetre digit: 215 gives "21,5", while 200
            // gives "20" with no decimal part.
            int cm = mm / 10;
            mm = mm % 10;
            if (mm == 0)
                return cm.ToString();
            else
                return cm.ToString() + "," + mm.ToString();
        }

        public static string WeightGToKgString(int g)
        {
            // The remainder is padded to three digits by adding 1000 and dropping the leading 1:
            // 1005 gives "1,005", 1250 gives "1,250" and 3000 gives "3".
            int kg = g / 1000;
            g = g % 1000;
            if (g == 0)
                return kg.ToString();
            else
                return kg.ToString() + "," + (g + 1000).ToString().Substring(1); // on utilise 1000 pour avoir une chaine au format 0xx 
        }

        /// <summary>
        /// On ajoute un espace suffisant pour qu'il y ait au moins 1 espace
        /// Mais s'il y a déjà un espace, des espaces, un tiret ou une apostrophe, on ajoute rien
        /// ça réduit le risque de doubler les espaces et aide à garder les noms propres (comme d'Avigneau ou l'Arrouze)
        /// </summary>
        /// <param name="sb"></param>
        public static void AppendSpaceIf(this StringBuilder sb)
        {
            // Only the last character is inspected, and a null or empty builder gets no leading
            // space.
            if (sb != null && sb.Length > 0)
                switch (sb[sb.Length - 1])
                {
                    case ' ':
                    case '\'':
                    case '-':
                        break;
                    default:
                        sb.Append(' ');
                        break;
                }
        }

        public static string ConstructPersonName(string civilite, string prenom, string nom)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendIf(civilite);
            sb.AppendWithSeparatorIf(" ", prenom);
            sb.AppendWithSeparatorIf(" ", nom);
            return sb.ToString();
        }

        private static char[] NormalizeCompareString(string original, out int length)
        {
            // FormKC turns ligatures, full-width forms and similar characters into plain ones and
            // keeps accented letters composed as single letters.
            char[] destination = original.Normalize(NormalizationForm.FormKC).ToCharArray();
            int nDest; // current position of destination character
            int nOrig;
            // precSpace starts true so leading separators are dropped. The write index nOrig never
            // passes the read index nDest, which is what lets the array be compacted in place.
            bool precSpace = true;
            for (nDest = 0, nOrig = 0; nDest < destination.Length; nDest++)
            {
                char c = destination[nDest];
                if (!char.IsLetterOrDigit(c))
                    c = ' '; // remplacer les signes de ponctuation par des espaces (doit être fait avant nOrig++)
                if (c == ' ')
                {
                    if (!precSpace)
                    {
                        destination[nOrig++] = ' ';
                        precSpace = true;
                    }
                }
                else
                {
                    destination[nOrig++] = c;
                    precSpace = false;
                }
            }
            // Drops the trailing separator the loop may have written: "  L'Arrouze--Nord " becomes
            // "L Arrouze Nord".
            if (nOrig > 0 && precSpace)
                nOrig--;
            length = nOrig;
            return destination;
        }
    }
}
