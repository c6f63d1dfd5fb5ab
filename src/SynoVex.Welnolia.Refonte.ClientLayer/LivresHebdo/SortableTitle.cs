/*
 * Wraps a title in three forms: display, list and sort. It is built either from strings directly
 * or from the details returned by GenerateTitrailleDetailsZone1. Equality and hashing use only
 * ListTitre, while CompareOnSortTitres orders by SortString. Two titles that are equal can
 * therefore still sort apart.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.Shared.Factories;
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
    public class SortableTitle
    {
        public readonly string Titre;
        public readonly string ListTitre;
        public readonly string SortString;

        /// <summary>
        /// Falls back to '_' when no index letter can be derived from SortString.
        /// </summary>
        public char IndexLetter => LHExportUtils.GetIndexLetterFromNormalizedString(SortString) ?? '_';

        public SortableTitle(string titre, string listTitre, string sortString)
        {
            // Null titles become empty strings, which stops GetHashCode from failing on a null
            // ListTitre. SortString is kept as given.
            Titre = titre ?? string.Empty;
            ListTitre = listTitre ?? string.Empty;
            SortString = sortString;
        }

        public SortableTitle(TitrailleDetails titrailleDetails)
        {
            var titrailleDetailsZone1 = TitrailleFactory.GenerateTitrailleDetailsZone1(titrailleDetails);
            Titre = StringTitrailleFactory.GenerateTitraille(titrailleDetailsZone1, null);
            ListTitre = StringTitrailleFactory.GenerateListTitre(titrailleDetailsZone1);
            SortString = StringTitrailleFactory.GenerateSortTitre(titrailleDetailsZone1);
        }

        public override bool Equals(object obj)
        {
            var other = obj as SortableTitle;
            if (other == null)
                return false;

            return other.ListTitre == ListTitre;
        }

        public override int GetHashCode()
        {
            return ListTitre.GetHashCode();
        }

        public static int CompareOnSortTitres(SortableTitle st1, SortableTitle st2)
        {
            return SynoVex.Welnolia.Refonte.Shared.FrenchCulture.Comparer.Compare(st1.SortString, st2.SortString);
        }
    }
}
