/*
 * Holds the grouping and sorting choices passed to the grouping and ordering code. GroupKeys and
 * SortKeys list fields in priority order. The Group...ByCode flags are read when groups are built,
 * for example GroupPublicByCode in PublicGrouping. The Sort...ByCode flags are read by the
 * OrderedList comparers and choose the code instead of the label. Every flag defaults to false,
 * which means label order.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
    public class SortParams
    {
        /// <summary>
        /// The lists are stored as passed, not copied, so later changes made by the caller show
        /// through despite readonly.
        /// </summary>
        public readonly IList<Field> GroupKeys;
        public readonly IList<Field> SortKeys;
        public readonly bool GroupThemeByCode;
        public readonly bool GroupDeweyByCode;
        public readonly bool GroupDeweyLHByCode;
        public readonly bool GroupGenreByCode;
        public readonly bool GroupPublicByCode;
        public readonly bool GroupDateParutionByMonthYear;
        public readonly bool SortThemeByCode;
        public readonly bool SortDeweyByCode;
        public readonly bool SortDeweyLHByCode;
        public readonly bool SortGenreByCode;
        public readonly bool SortPublicByCode;

        public SortParams(IList<Field> groupKeys, IList<Field> sortKeys, bool groupThemeByCode = false, bool groupDeweyByCode = false, bool groupDeweyLHByCode = false, bool groupGenreByCode = false, bool groupPublicByCode = false, bool groupDateParutionByMonthYear = false, bool sortThemeByCode = false, bool sortDeweyByCode = false, bool sortDeweyLHByCode = false, bool sortGenreByCode = false, bool sortPublicByCode = false)
        {
            GroupKeys = groupKeys;
            SortKeys = sortKeys;
            GroupThemeByCode = groupThemeByCode;
            GroupDeweyByCode = groupDeweyByCode;
            GroupDeweyLHByCode = groupDeweyLHByCode;
            GroupGenreByCode = groupGenreByCode;
            GroupPublicByCode = groupPublicByCode;
            GroupDateParutionByMonthYear = groupDateParutionByMonthYear;
            SortThemeByCode = sortThemeByCode;
            SortDeweyByCode = sortDeweyByCode;
            SortDeweyLHByCode = sortDeweyLHByCode;
            SortGenreByCode = sortGenreByCode;
            SortPublicByCode = sortPublicByCode;
        }
    }
}
