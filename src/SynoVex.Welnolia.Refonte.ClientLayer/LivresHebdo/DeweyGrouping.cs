/*
 * Splits records into one group per Dewey link and orders the groups by the link's normalized code
 * or label. Links are matched on IdDewey and IdNotationGeographique through a private comparer. A
 * record with several links lands in several groups. A record with none lands in a group keyed by
 * null, whose label is «Néant» and whose empty sort string puts it first. Labels and codes come
 * from the shared indexation data on ClientLayer.InstanceData.Instance, and each group passes
 * itself to a visitor for output.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.Shared;

namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
    ///<summary>
    /// Permet de regrouper les enregistrements en fonction de la classification Dewey
    ///</summary>
    public class DeweyGrouping : Grouping
    {
        private readonly LienDewey m_LienDewey;
        
        public string DeweyLibelle
        {
            // The null key is the group of records that have no Dewey link at all.
            get { return m_LienDewey == null ? "«Néant»" : ClientLayer.InstanceData.Instance.Indexation.GetDeweyIndiceNgLibelle(m_LienDewey); }
        }

        public override void Visit(IGroupingBaseVisitor visitor)
        {
            visitor.Visit(this);
        }

        private DeweyGrouping(LienDewey lienDewey, SortParams sortParams, int groupIndex, IEnumerable<EnregistrementISBDData> isbdDataEnumerable) : base(sortParams, groupIndex, isbdDataEnumerable)
        {
            m_LienDewey = lienDewey;
        }

        public static string GetSortString(LienDewey lienDewey, bool byCode)
        {
            // Null gives an empty string, which orders before any non-empty sort key.
            if (lienDewey == null)
                return "";

            string s;
            if (byCode)
                s = ClientLayer.InstanceData.Instance.Indexation.GetDeweyIndiceNgCode(lienDewey);
            else
                s = ClientLayer.InstanceData.Instance.Indexation.GetDeweyIndiceNgLibelle(lienDewey);

            return FrenchCulture.NormalizeCompareString(s);
        }

        private class IndiceNgComparer : IEqualityComparer<LienDewey>
        {
            public static IndiceNgComparer Instance = new IndiceNgComparer();

            private IndiceNgComparer()
            {
            }

            public bool Equals(LienDewey x, LienDewey y)
            {
                if (x == y)
                    return true;
                if (x == null || y == null)
                    return false;
                if (x.IdDewey != y.IdDewey)
                    return false;
                if (x.IdNotationGeographique != y.IdNotationGeographique)
                    return false;
                return true;
            }

            public int GetHashCode(LienDewey obj)
            {
                if (obj == null)
                    return 0;

                // Multiplication binds before XOR, so ids 5 and 2 hash to 5 ^ 194 = 199; links
                // that Equals treats as equal always give equal hashes.
                return obj.IdDewey ^ 97 * obj.IdNotationGeographique;
            }
        }

        public static IEnumerable<GroupingBase> Process(SortParams sortParams, int groupIndex, IEnumerable<EnregistrementISBDData> isbdDataEnumerable)
        {
            // ToLookup runs at once, but ordering and group construction are deferred, so each
            // enumeration of the result builds new DeweyGrouping objects. DefaultIfEmpty gives a
            // record without links a single null key.
            var lookup = isbdDataEnumerable
                .SelectMany(isbdData => isbdData.Dewey.DefaultIfEmpty(), (isbdData, lienDewey) => new { isbdData, lienDewey })
                .ToLookup(x => x.lienDewey, x => x.isbdData, IndiceNgComparer.Instance)
                .OrderBy(perIndiceNgGroup => GetSortString(perIndiceNgGroup.Key, sortParams.GroupDeweyByCode));

            return lookup.Select(perIndiceNgGroup => new DeweyGrouping(perIndiceNgGroup.Key, sortParams, groupIndex, perIndiceNgGroup));
        }
    }
}
