/*
 * Splits records into one group per genre id for the grouping tree. A record listing several
 * genres goes into each of their groups, and records with no genre gather in a group labelled
 * «Néant» placed first. The genre groups are ordered by code or by French-culture label, according
 * to the sort parameters. Each group's constructor goes through Grouping, which builds the next
 * grouping level or the ordered list from the same records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.Shared;
using System.Diagnostics.CodeAnalysis;

namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public class GenreGrouping : Grouping
    {
        /// <summary>
        /// Null marks the group of records without a genre.
        /// </summary>
        private readonly int? m_IdGenre;

        public string GenreLibelle
        {
            get
            {
                // The label comes from the shared genre table; the null id gets the fixed «Néant»
                // label.
                return m_IdGenre.HasValue
                    ? ClientLayer.InstanceData.Instance.Indexation.Genre[m_IdGenre.Value].Libelle
                    : "«Néant»";
            }
        }
        
        /// <summary>
        /// Double dispatch: the visitor gets the GenreGrouping overload.
        /// </summary>
        public override void Visit(IGroupingBaseVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// Private, so groups come only from Process. groupIndex has already been advanced by
        /// Grouping, so the base constructor builds the next level.
        /// </summary>
        private GenreGrouping(int? idGenre, SortParams sortParams, int groupIndex, IEnumerable<EnregistrementISBDData> isbdDataEnumerable) 
            : base(sortParams, groupIndex, isbdDataEnumerable)
        {
            m_IdGenre = idGenre;
        }

        public static IEnumerable<GroupingBase> Process(SortParams sortParams, int groupIndex, IEnumerable<EnregistrementISBDData> isbdDataEnumerable)
        {
            var groups = new Dictionary<int, IList<EnregistrementISBDData>>();
            var remainder = new List<EnregistrementISBDData>();
            foreach (var enregId in isbdDataEnumerable)
            {
                // Genre must not be null. A record that repeats an id is added twice to that
                // group.
                if (enregId.Genre.Count == 0)
                    remainder.Add(enregId);
                else foreach (int idGenre in enregId.Genre)
                {
                    IList<EnregistrementISBDData> list;
                    // A list is created the first time an id appears. Records keep their input
                    // order within each group.
                    if (!groups.TryGetValue(idGenre, out list))
                        groups.Add(idGenre, list = new List<EnregistrementISBDData>());
                    list.Add(enregId);
                }
            }

            var keys = groups.Keys.ToList();
            var genreDict = ClientLayer.InstanceData.Instance.Indexation.Genre;
            // Every grouped id must exist in the genre table. With GroupGenreByCode, the order
            // follows string.Compare on the codes; otherwise it follows the French-culture
            // comparer on the labels.
            keys.Sort((idGenre1, idGenre2) =>
            {
                var genre1 = genreDict[idGenre1];
                var genre2 = genreDict[idGenre2];

                if (sortParams.GroupGenreByCode)
                {
                    return string.Compare(genre1.Code, genre2.Code);
                }

                return FrenchCulture.Comparer.Compare(genre1.Libelle, genre2.Libelle);
            });

            var result = new List<GroupingBase>();
            // The no-genre group comes before the sorted groups. Empty input gives an empty
            // result.
            if (remainder.Count > 0)
                result.Add(new GenreGrouping(null, sortParams, groupIndex, remainder));

            foreach (int id in keys)
                result.Add(new GenreGrouping(id, sortParams, groupIndex, groups[id]));

            return result;
        }
    }
}
