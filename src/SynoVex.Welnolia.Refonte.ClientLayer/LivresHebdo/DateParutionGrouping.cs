/*
 * Partitions records by publication date, taken from every market of every EAN, with the option of
 * collapsing each date to the first day of its month. Groups come out in ascending date order,
 * preceded by a single group for records with no date at all, whose header reads «Néant». A record
 * with several distinct dates, or months, appears in each matching group.
 */
using System;
using SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.Shared;
using System.Collections.Generic;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
	public class DateParutionGrouping : Grouping
	{

		#region Fields

		private readonly DateTime? m_DateTime;
		private static readonly DateTime?[] s_DateParutionDefault = new DateTime?[1];

		#endregion Fields

		public string DateHeader { get {
			// Non-null dates are formatted with the day-month format string in French culture.
			return m_DateTime == null ? "«Néant»" : m_DateTime.Value.ToString( LHExportUtils.DateFormatString(ExportMode.Date.DayMonth), FrenchCulture.CultureInfo );
		} }

		public override void Visit ( IGroupingBaseVisitor visitor )
		{
			visitor.Visit ( this );
		}

		private DateParutionGrouping ( DateTime? dateTime, SortParams sortParams, int groupIndex,
			IEnumerable<EnregistrementISBDData> isbdDataEnumerable )
			: base ( sortParams, groupIndex, isbdDataEnumerable )
		{
			this.m_DateTime = dateTime;
		}

		public static IEnumerable<GroupingBase> Process ( SortParams sortParams, int groupIndex, IEnumerable<EnregistrementISBDData> isbdDataEnumerable )
		{
			Dictionary<DateTime?, IList<EnregistrementISBDData>> mtpByDatePeriode = new Dictionary<DateTime?, IList<EnregistrementISBDData>>();
			IList<EnregistrementISBDData> dataNoMtp = new List<EnregistrementISBDData> ();
			foreach ( EnregistrementISBDData isbdData in isbdDataEnumerable )
			{
				var dateParutions = isbdData.Eans.SelectMany ( ean => ean.Marches ).Where ( marche => marche.DateParution.HasValue ).Select ( marche => marche.DateParution.Value );
				if ( !dateParutions.Any () )
				{
					dataNoMtp.Add ( isbdData );
					continue;
				}

				foreach ( DateTime dateParution in dateParutions )
				{
					DateTime dateTime = dateParution;
					if ( sortParams.GroupDateParutionByMonthYear )
					{
						// Moves the date to the first of its month: for the 17th, AddDays(1 - 17)
						// subtracts 16 days, so all dates in one month share a single key.
						dateTime = dateTime.AddDays ( 1 - dateTime.Day );
					}

					DateTime? datePeriode = dateTime;
					IList<EnregistrementISBDData> refs;
					if ( !mtpByDatePeriode.TryGetValue ( datePeriode, out refs ) )
					{
						mtpByDatePeriode[datePeriode] = refs = new List<EnregistrementISBDData> ();
					}

					// Records are processed one at a time, so comparing with the last entry is
					// enough to stop a record whose several dates fall in the same period from
					// being added twice.
					if ( refs.Count == 0 || !ReferenceEquals ( refs[refs.Count - 1], isbdData ) )
						refs.Add ( isbdData );
				}
			}

			var eds = mtpByDatePeriode.Keys.ToList();
			// The keys are never null here, so this is a plain chronological sort.
			eds.Sort ();

			var result = new List<GroupingBase>();
			if ( dataNoMtp.Count > 0 )
			{
				result.Add ( new DateParutionGrouping ( null, sortParams, groupIndex, dataNoMtp ) );
			}
			foreach ( var ed in eds )
			{
				result.Add ( new DateParutionGrouping ( ed, sortParams, groupIndex, mtpByDatePeriode[ed] ) );
			}
			return result;
		}

	}
}
