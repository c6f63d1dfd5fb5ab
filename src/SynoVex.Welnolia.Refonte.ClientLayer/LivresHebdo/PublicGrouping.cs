/*
 * Splits records into one group per audience id, plus a leading group for records that have no
 * audience, and orders the audience groups by code or by label. Groups can only be built through
 * Process, because the constructor is private. A record that lists several audiences is placed in
 * each of those groups.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.Shared;
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
    public class PublicGrouping : Grouping
    {
        private readonly int? m_IdPublic;

        /// <summary>
        /// Returns the audience label from the indexation table, or a fixed placeholder label for
        /// the group of records without an audience.
        /// </summary>
        public string PublicLibelle
        {
            get
            {
                if (m_IdPublic.HasValue)
                    return ClientLayer.InstanceData.Instance.Indexation.Public[m_IdPublic.Value].Libelle;
                else
                    return "«Néant»";
            }
        }

        public override void Visit(IGroupingBaseVisitor visitor)
        {
            visitor.Visit(this);
        }

        private PublicGrouping(int? idPublic, SortParams sortParams, int groupIndex, IEnumerable<EnregistrementISBDData> isbdDataEnumerable)
            : base(sortParams, groupIndex, isbdDataEnumerable)
        {
            m_IdPublic = idPublic;
        }

        public static IEnumerable<GroupingBase> Process(SortParams sortParams, int groupIndex, IEnumerable<EnregistrementISBDData> isbdDataEnumerable)
        {
            // Maps each audience id to its records. Within each group, records keep their input
            // order.
            var tmpPublicDict = new Dictionary<int, IList<EnregistrementISBDData>>();
            var emptyItems = new List<EnregistrementISBDData>();
            foreach (var isbdData in isbdDataEnumerable)
            {
                if (isbdData.Public.Count == 0)
                {
                    emptyItems.Add(isbdData);
                    continue;
                }

                foreach (var idPublic in isbdData.Public)
                {
                    if (!tmpPublicDict.TryGetValue(idPublic, out var themeList))
                        tmpPublicDict.Add(idPublic, themeList = new List<EnregistrementISBDData>());

                    themeList.Add(isbdData);
                }
            }

            var publicIdList = new List<int>(tmpPublicDict.Keys);
            var publicDict = ClientLayer.InstanceData.Instance.Indexation.Public;
            // GroupPublicByCode chooses between string.Compare on codes, which is
            // culture-sensitive, and the French comparer on labels.
            publicIdList.Sort((idPublic1, idPublic2) =>
                {
                    var public1 = publicDict[idPublic1];
                    var public2 = publicDict[idPublic2];
                    if (sortParams.GroupPublicByCode)
                        return string.Compare(public1.Code, public2.Code);
                    else
                        return FrenchCulture.Comparer.Compare(public1.Libelle, public2.Libelle);
                }
            );

            var result = new List<GroupingBase>();
            // The no-audience group is added first, and only when at least one record lacks an
            // audience.
            if (emptyItems.Count > 0)
                result.Add(new PublicGrouping(null, sortParams, groupIndex, emptyItems));

            foreach (var idPublic in publicIdList)
            {
                result.Add(new PublicGrouping(idPublic, sortParams, groupIndex, tmpPublicDict[idPublic]));
            }

            return result;
        }
    }
}
