/*
 * Splits records into one group per Livres Hebdo Dewey id from IdsDeweyLH and sorts those groups
 * by code or label with the French comparer. Records without ids go into a «Néant» group placed at
 * the front. A record carrying several ids is added to every matching group. The full list is
 * built during the call, so codes and labels are read from ClientLayer.InstanceData.Instance right
 * away rather than on enumeration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.Shared;

namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
    ///<summary>
    /// Permet de regrouper les enregistrements en fonction de la classification Dewey de Livres Hebdo
    ///</summary>
    public class DeweyLHGrouping : Grouping
    {
        private static readonly short[] s_IdsDeweyLHDefault = {0};
        /// <summary>
        /// Null marks the group of records that have no id; both display properties then return
        /// «Néant».
        /// </summary>
        private readonly short? m_IdDeweyLH;

        public string DeweyLHCode
        {
            get { return m_IdDeweyLH == null ? "«Néant»" : ClientLayer.InstanceData.Instance.Indexation.GetDeweyLHCode(m_IdDeweyLH.Value); }
        }

        public string DeweyLHLibelle
        {
            get { return m_IdDeweyLH == null ? "«Néant»" : ClientLayer.InstanceData.Instance.Indexation.GetDeweyLHLibelle(m_IdDeweyLH.Value); }
        }

        public override void Visit(IGroupingBaseVisitor visitor)
        {
            visitor.Visit(this);
        }

        private DeweyLHGrouping(short? idDeweyLH, SortParams sortParams, int groupIndex, IEnumerable<EnregistrementISBDData> isbdDataEnumerable) : base(sortParams, groupIndex, isbdDataEnumerable)
        {
            m_IdDeweyLH = idDeweyLH;
        }

        public static IEnumerable<GroupingBase> Process(SortParams sortParams, int groupIndex, IEnumerable<EnregistrementISBDData> isbdDataEnumerable)
        {
            // Each list keeps its records in input order.
            var perIdDeweyLHDictionary = new Dictionary<short, IList<EnregistrementISBDData>>();
            var uncategorized = new List<EnregistrementISBDData>();
            foreach (var isbdData in isbdDataEnumerable)
            {
                if (isbdData.IdsDeweyLH.Count == 0)
                {
                    uncategorized.Add(isbdData);
                }
                else
                {
                    // Ids are not deduplicated here, so an id listed twice on one record puts that
                    // record twice in the same group.
                    foreach (var idDeweyLH in isbdData.IdsDeweyLH)
                    {
                        IList<EnregistrementISBDData> dataList;
                        if (!perIdDeweyLHDictionary.TryGetValue(idDeweyLH, out dataList))
                        {
                            perIdDeweyLHDictionary.Add(idDeweyLH, dataList = new List<EnregistrementISBDData>());
                        }
                        dataList.Add(isbdData);
                    }
                }
            }

            var deweyLHList = perIdDeweyLHDictionary.Keys.ToList();
            var indexationInstanceData = ClientLayer.InstanceData.Instance.Indexation;
            // The comparison fetches both strings on every call, so codes or labels are looked up
            // repeatedly. GroupDeweyLHByCode picks code or label for both sides.
            deweyLHList.Sort((idDeweyLH1, idDeweyLH2) =>
            {
                string s1, s2;
                if (sortParams.GroupDeweyLHByCode)
                {
                    s1 = indexationInstanceData.GetDeweyLHCode(idDeweyLH1);
                    s2 = indexationInstanceData.GetDeweyLHCode(idDeweyLH2);
                }
                else
                {
                    s1 = indexationInstanceData.GetDeweyLHLibelle(idDeweyLH1);
                    s2 = indexationInstanceData.GetDeweyLHLibelle(idDeweyLH2);
                }
                return FrenchCulture.Comparer.Compare(s1, s2);
            });

            var groupings = new List<GroupingBase>();
            // The uncategorized group is added only when non-empty, and always before the sorted
            // groups; empty input returns an empty list.
            if (uncategorized.Count > 0)
            {
                groupings.Add(new DeweyLHGrouping(null, sortParams, groupIndex, uncategorized));
            }
            foreach (var idDeweyLH in deweyLHList)
            {
                // Indexing cannot miss, as every sorted id came from the dictionary's keys.
                groupings.Add(new DeweyLHGrouping(idDeweyLH, sortParams, groupIndex, perIdDeweyLHDictionary[idDeweyLH]));
            }
            return groupings;
        }
    }
}
