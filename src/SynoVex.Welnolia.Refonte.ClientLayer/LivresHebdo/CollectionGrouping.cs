/*
 * Partitions records by the collection series they belong to, ordered by series title under French
 * collation. Unlike author grouping, a record listed in several collections is placed in each of
 * their groups, so the same record can be exported more than once. Records with no collection
 * series, or with no series list at all, go to one leading group whose series has empty title
 * details and an empty ISSN.
 */
using System;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;
using System.Collections.Generic;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{

	public class CollectionGrouping : Grouping
	{

		private static readonly LocalSerieData s_NoSerieDefault = new LocalSerieData { TitreDetails = new DataContracts.Domain.TitreDetails(), ISSN = "" };

		public readonly LocalSerieData Serie;

		/// <summary>
		/// Makes dictionary keys compare by IdSerie only, so distinct LocalSerieData objects for
		/// the same series share one group; the first one encountered becomes the key.
		/// </summary>
		private class LocalSerieDataEqualityComparer : IEqualityComparer<LocalSerieData>
		{
			public static readonly LocalSerieDataEqualityComparer Instance = new LocalSerieDataEqualityComparer();

			public bool Equals ( LocalSerieData x, LocalSerieData y )
			{
				return x.IdSerie == y.IdSerie;
			}

			public int GetHashCode ( LocalSerieData obj )
			{
				return obj.IdSerie.GetHashCode ();
			}
		}

		private CollectionGrouping ( LocalSerieData serie, SortParams sortParams, int groupIndex,
			IEnumerable<EnregistrementISBDData> isbdDataEnumerable )
			: base ( sortParams, groupIndex, isbdDataEnumerable )
		{
			Serie = serie;
		}

		public override void Visit ( IGroupingBaseVisitor visitor )
		{
			visitor.Visit ( this );
		}

		public static IEnumerable<GroupingBase> Process ( SortParams sortParams, int groupIndex, IEnumerable<EnregistrementISBDData> isbdDataEnumerable )
		{
			Dictionary<LocalSerieData, IList<EnregistrementISBDData>> atpByAtuser = new Dictionary<LocalSerieData, IList<EnregistrementISBDData>> ( LocalSerieDataEqualityComparer.Instance );
			IList<EnregistrementISBDData> dataNoAtp = new List<EnregistrementISBDData> ();
			foreach ( EnregistrementISBDData isbdData in isbdDataEnumerable )
			{
				// The null-conditional leaves esds null when the record has no series list, and
				// that case is then treated like having no collection.
				var esds = isbdData.Series?.Where ( esd => LHExportUtils.IsCollection ( esd ) );

				if ( esds == null || !esds.Any () )
				{
					dataNoAtp.Add ( isbdData );
					continue;
				}

				foreach ( EnregistrementSerieData esd in esds )
				{
					LocalSerieData esdSerie = esd.Serie;
					IList<EnregistrementISBDData> refs;
					if ( !atpByAtuser.TryGetValue ( esdSerie, out refs ) )
					{
						atpByAtuser[esdSerie] = refs = new List<EnregistrementISBDData> ();
					}

					refs.Add ( isbdData );
				}
			}

			var eds = atpByAtuser.Keys.ToList();
			// Titles are recomputed on each comparison with GetTitle(false), the same call the
			// formatter uses for the collection text.
			eds.Sort ( ( item1, item2 ) =>
			{
				string itemTitle1 = item1.GetTitle( false );
				string itemTitle2 = item2.GetTitle( false );
				return FrenchCulture.Comparer.Compare ( itemTitle1, itemTitle2 );
			} );
			
			var result = new List<GroupingBase>();
			// The group of records without a collection is placed first, and only when it is
			// non-empty.
			if ( dataNoAtp.Count > 0 )
			{
				result.Add ( new CollectionGrouping ( s_NoSerieDefault, sortParams, groupIndex, dataNoAtp ) );
			}
			foreach ( var ed in eds )
			{
				result.Add ( new CollectionGrouping ( ed, sortParams, groupIndex, atpByAtuser[ed] ));
			}
			return result;
		}

	}
}
