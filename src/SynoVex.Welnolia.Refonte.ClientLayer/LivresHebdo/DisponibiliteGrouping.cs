/*
 * Groups records by availability id, read from every distribution of every market of every EAN the
 * record carries. A record appears once in each group for its distinct ids. Records with no
 * distribution at all form a leading «Néant» group. Group order puts id 0 before all other ids,
 * with no set order among the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;

namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
    /// <summary>
    /// Permet de regrouper les enregistrements en fonction de leur disponibilité
    /// </summary>
    public class DisponibiliteGrouping : Grouping
    {
        /// <summary>
        /// Null only for the group of records without any distribution.
        /// </summary>
        private readonly Byte? m_IdDisponibilite;
        
        public string DisponibiliteLibelle
        {
            get { return m_IdDisponibilite.HasValue ? ClientLayer.InstanceData.Instance.Enregistrement.GetDisponibiliteLibelle(m_IdDisponibilite.Value) : "«Néant»"; }
        }

        public override void Visit(IGroupingBaseVisitor visitor)
        {
            visitor.Visit(this);
        }

        private DisponibiliteGrouping(byte? idDisponibilite, SortParams sortParams, int groupIndex, IEnumerable<EnregistrementISBDData> isbdDataEnumerable) : base(sortParams, groupIndex, isbdDataEnumerable)
        {
            m_IdDisponibilite = idDisponibilite;
        }

        /// <summary>
        /// Only two weights exist, so the sort does nothing more than separate id 0 from every
        /// other id.
        /// </summary>
        private static int GetWeight(byte idDisponibilite)
        {
            if (idDisponibilite == 0)
                return 0;
            return 1;
        }

        public static IEnumerable<GroupingBase> Process(SortParams sortParams, int groupIndex, IEnumerable<EnregistrementISBDData> isbdDataEnumerable)
        {
            var perIdDisponibiliteDictionary = new Dictionary<byte?, IList<EnregistrementISBDData>>();
            var uncategorized = new List<EnregistrementISBDData>();
            foreach (var isbdData in isbdDataEnumerable)
            {
                // This query is deferred and is enumerated by Any and again by Distinct. A record
                // whose EANs have no markets, or whose markets have no distributions, yields
                // nothing and becomes uncategorized.
                var disponibilites = isbdData.Eans.SelectMany(ean => ean.Marches, (ean, marche) => new {ean, marche})
                                            .SelectMany(c => c.marche.Distributions, (c, distribution) => distribution.IdDisponibilite);
                if (!disponibilites.Any())
                {
                    uncategorized.Add(isbdData);
                }
                else
                {
                    // Distinct keeps a record with the same id in several distributions from
                    // entering that group twice.
                    foreach (var idDisponibilite in disponibilites.Distinct())
                    {
                        IList<EnregistrementISBDData> dataList;
                        if (!perIdDisponibiliteDictionary.TryGetValue(idDisponibilite, out dataList))
                        {
                            perIdDisponibiliteDictionary.Add(idDisponibilite, dataList = new List<EnregistrementISBDData>());
                        }
                        dataList.Add(isbdData);
                    }
                }
            }

            var disponibiliteList = perIdDisponibiliteDictionary.Keys.ToList();
            // List.Sort is not stable, so for keys {3, 0, 5} the result starts with 0 but 3 and 5
            // may come in either order.
            disponibiliteList.Sort((item1, item2) => GetWeight(item1.Value).CompareTo(GetWeight(item2.Value)));

            var groupings = new List<GroupingBase>();
            // Uncategorized records come first, ahead of even the id 0 group.
            if (uncategorized.Count > 0)
            {
                groupings.Add(new DisponibiliteGrouping(null, sortParams, groupIndex, uncategorized));
            }
            foreach (var idDisponibilite in disponibiliteList)
            {
                groupings.Add(new DisponibiliteGrouping(idDisponibilite, sortParams, groupIndex, perIdDisponibiliteDictionary[idDisponibilite]));
            }
            return groupings;
        }
    }
}
