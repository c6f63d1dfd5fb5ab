/*
 * Splits ISBD records into groups by their first Marque. Groups are ordered with the French
 * comparer on FormeClassement and labelled with FormeLongue. Records that have no Marque come
 * first, in a group with an empty label. Visit sends the grouping to the visitor's overload for
 * this type.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.Shared;

namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
	public class MarqueGrouping : Grouping
	{
		/// <summary>
		/// Two Marques are equal when all three forms match by ordinal string equality. The hash
		/// XORs those forms, with null as 0, so it agrees with Equals.
		/// </summary>
		private class MarqueEquality : IEqualityComparer<EnregistrementISBDData.Marque>
		{
			static public readonly MarqueEquality Instance = new MarqueEquality();

			private static int GetStringHashCode(string s)
			{
				return s?.GetHashCode() ?? 0;
			}

			public bool Equals(EnregistrementISBDData.Marque x, EnregistrementISBDData.Marque y)
			{
				return x.FormeNormee == y.FormeNormee && x.FormeLongue == y.FormeLongue && x.FormeClassement == y.FormeClassement;
			}

			public int GetHashCode(EnregistrementISBDData.Marque obj)
			{
				return GetStringHashCode(obj.FormeNormee) ^ GetStringHashCode(obj.FormeLongue) ^ GetStringHashCode(obj.FormeClassement);
			}
		}

		public readonly string Marque;

		public override void Visit(IGroupingBaseVisitor visitor)
		{
			visitor.Visit(this);
		}

		private MarqueGrouping(string marque, SortParams sortParams, int groupIndex, IEnumerable<EnregistrementISBDData> isbdDataEnumerable)
			: base(sortParams, groupIndex, isbdDataEnumerable)
		{
			this.Marque = marque;
		}

		public static IEnumerable<GroupingBase> Process(SortParams sortParams, int groupIndex, IEnumerable<EnregistrementISBDData> isbdDataEnumerable)
		{
			// The comparer lets separate Marque objects with equal forms share one list, and each
			// list keeps the order of its records.
			var marqueMap = new Dictionary<EnregistrementISBDData.Marque, IList<EnregistrementISBDData>>(MarqueEquality.Instance);
			var grpNull = new List<EnregistrementISBDData>();

			foreach (EnregistrementISBDData enr in isbdDataEnumerable)
			{
				// Only the first Marque counts. A null or empty Marques list sends the record to
				// grpNull.
				EnregistrementISBDData.Marque marque = enr.Marques?.FirstOrDefault();
				if (null == marque)
					grpNull.Add(enr);
				else
				{
					IList<EnregistrementISBDData> list;
					if (!marqueMap.TryGetValue(marque, out list))
						marqueMap.Add(marque, list = new List<EnregistrementISBDData>());

					list.Add(enr);
				}
			}

			// sort titles
			var marqueSortList = marqueMap.Keys.ToList();
			
			// Marques that share a FormeClassement but differ in another form stay separate
			// groups. Their relative order is not fixed, because List.Sort is unstable.
			marqueSortList.Sort((marque1, marque2) =>
			{
				return FrenchCulture.Comparer.Compare(marque1.FormeClassement, marque2.FormeClassement);
			});

			var retv = new List<GroupingBase>();
			// The group with the empty label is added only when at least one record has no Marque.
			if (grpNull.Count > 0)
				retv.Add(new MarqueGrouping(string.Empty, sortParams, groupIndex, grpNull));

			foreach (var entry in marqueSortList)
				retv.Add(new MarqueGrouping(entry.FormeLongue, sortParams, groupIndex, marqueMap[entry]));

			return retv;
		}
	}
}
