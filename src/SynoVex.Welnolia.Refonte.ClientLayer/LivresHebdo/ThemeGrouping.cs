/*
 * Splits a sequence of records into groups by theme id and returns them in display order. Records
 * without a theme form one leading group. It is followed by one group per theme, sorted either by
 * theme code or by French-culture comparison of the theme label. Each group is a ThemeGrouping
 * that visitors reach through Visit. Its heading is looked up in the shared indexation data every
 * time ThemeLibelle is read.
 */
using System.Collections.Generic;
using System.Linq;

using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Indexation;
using SynoVex.Welnolia.Refonte.Shared;

namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
    public class ThemeGrouping : Grouping
    {
        /// <summary>
        /// Null marks the group of records that carry no theme; ThemeLibelle then returns the fixed
        /// «Néant» label instead of querying the indexation.
        /// </summary>
        private readonly int? m_IdTheme;
        public string ThemeLibelle
        {
            get
            {
                return (m_IdTheme.HasValue) ? ClientLayer.InstanceData.Instance.Indexation.GetThemeLibelle(m_IdTheme.Value, false) : "«Néant»";
            }
        }

        /// <summary>
        /// Double dispatch: the call resolves to the visitor overload that takes a ThemeGrouping.
        /// </summary>
        public override void Visit(IGroupingBaseVisitor visitor)
        {
            visitor.Visit(this);
        }

        private ThemeGrouping(int? idTheme, SortParams sortParams, int groupIndex, IEnumerable<EnregistrementISBDData> isbdDataEnumerable) : base(sortParams, groupIndex, isbdDataEnumerable)
        {
            m_IdTheme = idTheme;
        }

        public new static IEnumerable<GroupingBase> Process(SortParams sortParams, int groupIndex, IEnumerable<EnregistrementISBDData> isbdDataEnumerable)
        {
            // Example: records with themes 5, none, 3, 5 give {5: [r1, r4], 3: [r3]} and an
            // unclassified list [r2]; within a group, records keep their input order.
            Dictionary<int, IList<EnregistrementISBDData>> ookByIdTheme = new Dictionary<int, IList<EnregistrementISBDData>>();
            List<EnregistrementISBDData> unclassifiedOuvrages = new List<EnregistrementISBDData>();
            foreach (EnregistrementISBDData ookIsbd in isbdDataEnumerable)
            {
                if (ookIsbd.Theme.HasValue)
                {
                    int idTheme = ookIsbd.Theme.Value;
                    IList<EnregistrementISBDData> ookIsbdInTheme;
                    if (!ookByIdTheme.TryGetValue(idTheme, out ookIsbdInTheme))
                    {
                        ookIsbdInTheme = new List<EnregistrementISBDData>();
                        ookByIdTheme.Add(idTheme, ookIsbdInTheme);
                    }
                    ookIsbdInTheme.Add(ookIsbd);
                }
                else
                {
                    unclassifiedOuvrages.Add(ookIsbd);
                }
            }

            // Sort themes
            List<int> themeIds = ookByIdTheme.Keys.ToList();
            IDictionary<int, Theme> themeDict = ClientLayer.InstanceData.Instance.Indexation.Theme;
            // Every theme id collected above must be a key of the indexation theme dictionary,
            // because the indexer throws otherwise; string.Compare on codes uses the current
            // culture.
            themeIds.Sort((idTheme1, idTheme2) =>
            {
                Theme theme1 = themeDict[idTheme1];
                Theme theme2 = themeDict[idTheme2];
                if (sortParams.GroupThemeByCode)
                    return string.Compare(theme1.Code, theme2.Code);

                return FrenchCulture.Comparer.Compare(theme1.Libelle, theme2.Libelle);
            });

            // Generate groups
            List<GroupingBase> returnList = new List<GroupingBase>();
            // The unclassified group is added only when non-empty and always comes before the
            // sorted theme groups; an empty input yields an empty list.
            if (unclassifiedOuvrages.Count > 0)
            {
                returnList.Add(new ThemeGrouping(null, sortParams, groupIndex, unclassifiedOuvrages));
            }
            foreach (int idTheme in themeIds)
            {
                returnList.Add(new ThemeGrouping(idTheme, sortParams, groupIndex, ookByIdTheme[idTheme]));
            }
            return returnList;
        }
    }
}
