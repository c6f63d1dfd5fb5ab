/*
 * Sorts a batch of catalogue records into one flat sequence by a chain of sort keys, and exposes
 * the result as a grouping node that a visitor can walk. The constructor runs a single comparison
 * that takes SortParams.SortKeys in order and passes each key to a private Compare method. The
 * first non-zero result decides, so earlier keys take priority and later keys only break ties.
 * Each comparer turns ids into codes or labels through the shared indexation tables on
 * ClientLayer.InstanceData.Instance, and the Sort...ByCode flags choose which of the two is
 * compared. In the comparers that check for missing values, a record lacking the value sorts
 * before one that has it.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Indexation;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;
using SynoVex.Welnolia.Refonte.Shared.Factories;
using SynoVex.Utility;
using System.Collections.Generic;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
    public class OrderedList : GroupingBase
    {
        /// <summary>
        /// Holds the sorted records. When the input was already a List, this is that same list
        /// object, sorted in place.
        /// </summary>
        public IList<EnregistrementISBDData> Enregistrements;

        public OrderedList(SortParams sortParams, IEnumerable<EnregistrementISBDData> isbdDataEnumerable)
        {
            // A List input is reused rather than copied, so the caller's own list is reordered by
            // the Sort below. Any other enumerable is copied into a new list first.
            if (!(isbdDataEnumerable is List<EnregistrementISBDData> itemList))
                itemList = new List<EnregistrementISBDData>(isbdDataEnumerable);

            // List.Sort is not stable, so records that compare equal on every key may end up in
            // any order. An exception thrown inside the comparison reaches the caller wrapped in
            // an InvalidOperationException.
            itemList.Sort((item1, item2) =>
            {
                // Two records that are equal under == return 0 at once, without evaluating any
                // key.
                if (item1 == item2)
                    return 0;

                // Keys are tried in list order. For example, with SortKeys [Theme, DateParution],
                // two records with the same theme fall through to the date comparison, while
                // records with different themes are decided by theme alone. An empty SortKeys list
                // makes every pair compare equal.
                foreach (var sortField in sortParams.SortKeys)
                {
                    int result;
                    switch (sortField)
                    {
                        case Field.Theme:
                            result = CompareTheme(sortParams, item1, item2);
                            break;
                        case Field.Dewey:
                            result = CompareDewey(sortParams, item1, item2);
                            break;
                        case Field.DeweyLH:
                            result = CompareDeweyLH(sortParams, item1, item2);
                            break;
                        case Field.Genre:
                            result = CompareGenre(sortParams, item1, item2);
                            break;
                        case Field.Public:
                            result = ComparePublic(sortParams, item1, item2);
                            break;
                        case Field.Auteur:
                            result = CompareAuteur(sortParams, item1, item2);
                            break;
                        case Field.DateParution:
                            result = CompareDateParution(sortParams, item1, item2);
                            break;
                        case Field.Disponibilite:
                            result = CompareDisponibilite(sortParams, item1, item2);
                            break;
                        case Field.Marque:
                            result = CompareMarque(sortParams, item1, item2);
                            break;
                        case Field.TitreOuvrage:
                            result = CompareTitreOuvrage(sortParams, item1, item2);
                            break;
                        case Field.TitreCollection:
                            result = CompareTitreCollection(sortParams, item1, item2);
                            break;
                        case Field.AuteurOuTitre:
                            result = CompareAuteurOuTitre(sortParams, item1, item2);
                            break;
                        default:
                            // A Field value that has no comparer here aborts the whole sort; it is
                            // not skipped.
                            throw new System.NotImplementedException($"Sort field {sortField} not implemented");
                    }

                    if (result != 0)
                        return result;
                }

                // The two records are equal on every key.
                return 0;
            });

            Enregistrements = itemList;
        }

        /// <summary>
        /// Orders records by theme, placing records without a theme first. For example, if item1
        /// has no theme and item2 has one, the result is -1, so item1 comes earlier. Themes that
        /// are present are resolved through the indexation table and compared by code or by label,
        /// depending on SortThemeByCode.
        /// </summary>
        private static int CompareTheme(SortParams sortParams, EnregistrementISBDData item1, EnregistrementISBDData item2)
        {
            if (!item1.Theme.HasValue || !item2.Theme.HasValue)
            {
                if (!item1.Theme.HasValue)
                {
                    if (!item2.Theme.HasValue)
                        return 0;

                    return -1;
                }
                else
                {
                    return 1;
                }
            }

            var theme1 = ClientLayer.InstanceData.Instance.Indexation.Theme[item1.Theme.Value];
            var theme2 = ClientLayer.InstanceData.Instance.Indexation.Theme[item2.Theme.Value];
            if (sortParams.SortThemeByCode)
                return theme1.Code.CompareTo(theme2.Code);
            else
                return theme1.Libelle.CompareTo(theme2.Libelle);
        }

        /// <summary>
        /// Compares the two Dewey lists position by position, lexicographically. The first position
        /// that differs decides, comparing by code or by label as SortDeweyByCode selects.
        /// </summary>
        private static int CompareDewey(SortParams sortParams, EnregistrementISBDData item1, EnregistrementISBDData item2)
        {
            var n = System.Math.Min(item1.Dewey.Count, item2.Dewey.Count);
            int i;
            for (i = 0; i < n; i++)
            {
                var dewey1 = ClientLayer.InstanceData.Instance.Indexation.Dewey[item1.Dewey[i].IdDewey];
                var dewey2 = ClientLayer.InstanceData.Instance.Indexation.Dewey[item2.Dewey[i].IdDewey];
                int k = sortParams.SortDeweyByCode ? dewey1.Code.CompareTo(dewey2.Code) : dewey1.Libelle.CompareTo(dewey2.Libelle);
                if (k != 0)
                    return k;
            }

            // All shared positions were equal, so the shorter list sorts first. For example, [A]
            // against [A, B] leaves the loop with i = 1, which is less than 2, and returns -1.
            // Lists of equal length return 0.
            if (i < item2.Dewey.Count)
                return -1;
            else if (i < item1.Dewey.Count)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Uses the same lexicographic walk as CompareDewey, but over IdsDeweyLH. The string to
        /// compare comes from GetDeweyLHCode or GetDeweyLHLibelle rather than from a table indexer.
        /// </summary>
        private static int CompareDeweyLH(SortParams sortParams, EnregistrementISBDData item1, EnregistrementISBDData item2)
        {
            var n = System.Math.Min(item1.IdsDeweyLH.Count, item2.IdsDeweyLH.Count);
            int i;
            for (i = 0; i < n; i++)
            {
                var deweyLHCode1 = sortParams.SortDeweyLHByCode ? ClientLayer.InstanceData.Instance.Indexation.GetDeweyLHCode(item1.IdsDeweyLH[i]) : ClientLayer.InstanceData.Instance.Indexation.GetDeweyLHLibelle(item1.IdsDeweyLH[i]);
                var deweyLHCode2 = sortParams.SortDeweyLHByCode ? ClientLayer.InstanceData.Instance.Indexation.GetDeweyLHCode(item2.IdsDeweyLH[i]) : ClientLayer.InstanceData.Instance.Indexation.GetDeweyLHLibelle(item2.IdsDeweyLH[i]);

                int result = deweyLHCode1.CompareTo(deweyLHCode2);
                if (result != 0)
                    return result;
            }

            if (i < item2.IdsDeweyLH.Count)
                return -1;
            else if (i < item1.IdsDeweyLH.Count)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Compares genre ids lexicographically, resolving each through the Genre table and
        /// comparing by code or label as SortGenreByCode selects. When one list is a prefix of the
        /// other, the shorter list sorts first.
        /// </summary>
        private static int CompareGenre(SortParams sortParams, EnregistrementISBDData item1, EnregistrementISBDData item2)
        {
            var n = System.Math.Min(item1.Genre.Count, item2.Genre.Count);
            int i;
            for (i = 0; i < n; i++)
            {
                var genre1 = ClientLayer.InstanceData.Instance.Indexation.Genre[item1.Genre[i]];
                var genre2 = ClientLayer.InstanceData.Instance.Indexation.Genre[item2.Genre[i]];
                int result = sortParams.SortGenreByCode ? genre1.Code.CompareTo(genre2.Code) : genre1.Libelle.CompareTo(genre2.Libelle);
                if (result != 0)
                    return result;
            }
            if (i < item2.Genre.Count)
                return -1;
            else if (i < item1.Genre.Count)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Applies the same lexicographic pattern to audience ids, using the Public table and
        /// SortPublicByCode.
        /// </summary>
        private static int ComparePublic(SortParams sortParams, EnregistrementISBDData item1, EnregistrementISBDData item2)
        {
            var n = System.Math.Min(item1.Public.Count, item2.Public.Count);
            int i;
            for (i = 0; i < n; i++)
            {
                var public1 = ClientLayer.InstanceData.Instance.Indexation.Public[item1.Public[i]];
                var public2 = ClientLayer.InstanceData.Instance.Indexation.Public[item2.Public[i]];
                int result = sortParams.SortPublicByCode ? public1.Code.CompareTo(public2.Code) : public1.Libelle.CompareTo(public2.Libelle);
                if (result != 0)
                    return result;
            }
            if (i < item2.Public.Count)
                return -1;
            else if (i < item1.Public.Count)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Compares author lists position by position on FormeAutorite. A null list is treated as
        /// empty, so records without authors sort before records with any.
        /// </summary>
        private static int CompareAuteur(SortParams sortParams, EnregistrementISBDData item1, EnregistrementISBDData item2)
        {
            var auteurs1 = item1.Auteurs ?? CollectionUtils.EmptyReadOnlyList<EnregistrementData.LocalAuteurData>();
            var auteurs2 = item2.Auteurs ?? CollectionUtils.EmptyReadOnlyList<EnregistrementData.LocalAuteurData>();
            var n = System.Math.Min(auteurs1.Count, auteurs2.Count);
            int i;
            for (i = 0; i < n; i++)
            {
                var auteur1 = auteurs1[i];
                var auteur2 = auteurs2[i];
                var result = auteur1.FormeAutorite.CompareTo(auteur2.FormeAutorite);
                if (result != 0)
                    return result;
            }

            if (i < auteurs2.Count)
                return -1;
            else if (i < auteurs1.Count)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Returns the first DateParution found while scanning Eans in order and, within each EAN,
        /// its Marches in order. Markets without a date are skipped, and null is returned only when
        /// no market has a date.
        /// </summary>
        private static System.DateTime? GetDateParution(EnregistrementISBDData enregistrement)
        {
            foreach (var ean in enregistrement.Eans)
            {
                foreach (var marche in ean.Marches)
                {
                    if (marche.DateParution.HasValue)
                        return marche.DateParution;
                }
            }

            return null;
        }

        /// <summary>
        /// Records without a date sort first. Two dated records are compared chronologically.
        /// </summary>
        private static int CompareDateParution(SortParams sortParams, EnregistrementISBDData item1, EnregistrementISBDData item2)
        {
            var date1 = GetDateParution(item1);
            var date2 = GetDateParution(item2);
            if (!date1.HasValue || !date2.HasValue)
            {
                if (!date1.HasValue)
                {
                    if (!date2.HasValue)
                        return 0;

                    return -1;
                }
                else
                {
                    return 1;
                }
            }

            return date1.Value.CompareTo(date2.Value);
        }

        /// <summary>
        /// The innermost loop returns on its first iteration, so only the first distribution
        /// reached counts. EANs and markets that have no distributions are passed over until one
        /// with a distribution is found.
        /// </summary>
        private static byte? GetIdDisponibilite(EnregistrementISBDData enregistrement)
        {
            foreach (var ean in enregistrement.Eans)
            {
                foreach (var marche in ean.Marches)
                {
                    foreach (var distribution in marche.Distributions)
                    {
                        return distribution.IdDisponibilite;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Records with no distribution sort first. Otherwise the numeric availability ids are
        /// compared, so the order follows id values, not labels.
        /// </summary>
        private static int CompareDisponibilite(SortParams sortParams, EnregistrementISBDData item1, EnregistrementISBDData item2)
        {
            var disponibilite1 = GetIdDisponibilite(item1);
            var disponibilite2 = GetIdDisponibilite(item2);
            if (!disponibilite1.HasValue || !disponibilite2.HasValue)
            {
                if (!disponibilite1.HasValue)
                {
                    if (!disponibilite2.HasValue)
                        return 0;

                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            return disponibilite1.Value.CompareTo(disponibilite2.Value);
        }

        /// <summary>
        /// Compares imprint lists position by position on FormeNormee, treating a null list as
        /// empty. When one list is a prefix of the other, the shorter list sorts first.
        /// </summary>
        private static int CompareMarque(SortParams sortParams, EnregistrementISBDData item1, EnregistrementISBDData item2)
        {
            var marques1 = item1.Marques ?? CollectionUtils.EmptyReadOnlyList<EnregistrementISBDData.Marque>();
            var marques2 = item2.Marques ?? CollectionUtils.EmptyReadOnlyList<EnregistrementISBDData.Marque>();
            var n = System.Math.Min(marques1.Count, marques2.Count);
            int i;
            for (i = 0; i < n; i++)
            {
                var marque1 = marques1[i];
                var marque2 = marques2[i];
                var result = marque1.FormeNormee.CompareTo(marque2.FormeNormee);
                if (result != 0)
                    return result;
            }

            if (i < marques2.Count)
                return -1;
            else if (i < marques1.Count)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// The sort title is rebuilt from each record's title details on every comparison, then
        /// compared with the French culture comparer.
        /// </summary>
        private static int CompareTitreOuvrage(SortParams sortParams, EnregistrementISBDData item1, EnregistrementISBDData item2)
        {
            var title1 = StringTitrailleFactory.GenerateSortTitre(item1.TitrailleDetails);
            var title2 = StringTitrailleFactory.GenerateSortTitre(item2.TitrailleDetails);
            return FrenchCulture.Comparer.Compare(title1, title2);
        }

        /// <summary>
        /// Only series entries for which IsCollection() holds take part. The k-th collection of one
        /// record is paired with the k-th collection of the other.
        /// </summary>
        private static int CompareTitreCollection(SortParams sortParams, EnregistrementISBDData item1, EnregistrementISBDData item2)
        {
            var series1 = item1.Series ?? CollectionUtils.EmptyReadOnlyList<EnregistrementSerieData>();
            var series2 = item2.Series ?? CollectionUtils.EmptyReadOnlyList<EnregistrementSerieData>();
            int i = 0;
            int j = 0;
            while (true)
            {
                // Non-collection entries are skipped on each side independently. For example,
                // series1 [non-collection, A] against series2 [B] compares A with B, with i = 1
                // and j = 0.
                while (i < series1.Count && !series1[i].IsCollection())
                    i++;
                while (j < series2.Count && !series2[j].IsCollection())
                    j++;

                if (i < series1.Count)
                {
                    if (j < series2.Count)
                    {
                        var serieTitle1 = series1[i].Serie.GetTitle(false);
                        var serieTitle2 = series2[j].Serie.GetTitle(false);
                        var sortResult = FrenchCulture.Comparer.Compare(serieTitle1, serieTitle2);
                        if (sortResult != 0)
                            return sortResult;
                    }
                    else
                    {
                        // Item1 still has a collection after item2 has run out, so item1 sorts
                        // later.
                        return 1;
                    }
                }
                else
                {
                    // Item2 has a collection left over, so item1 sorts first. When both sides are
                    // exhausted, the records are equal.
                    if (j < series2.Count)
                        return -1;
                    else
                        return 0;
                }

                // The titles matched, so both indexes step past the compared pair before searching
                // for the next collection on each side.
                i += 1;
                j += 1;
            }
        }

        /// <summary>
        /// Hands the record's author-or-title strings to the shared French sort-string comparison.
        /// </summary>
        private static int CompareAuteurOuTitre(SortParams sortParams, EnregistrementISBDData item1, EnregistrementISBDData item2)
        {
            var auteurOuTitre1 = item1.GetAuteurOuTitres();
            var auteurOuTitre2 = item2.GetAuteurOuTitres();
            return FrenchCulture.CompareSortStrings(auteurOuTitre1, auteurOuTitre2);
        }

        /// <summary>
        /// Double dispatch: this selects the visitor overload that takes an OrderedList.
        /// </summary>
        public override void Visit(IGroupingBaseVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
