/*
 * Serialized year and month that GetRange turns into the month's first and last day.
 */
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Portefeuille
{
	[DataContract]
	public class YearMonth
	{
		[DataMember]
		public int Year { get; set; }

		[DataMember]
		public int Month { get; set; }

		public void GetRange(out DateTime minDate, out DateTime maxDate)
		{
			// Both bounds fall at midnight, so times later on the last day lie after maxDate. A
			// Month outside 1 to 12 throws ArgumentOutOfRangeException.
			minDate = new DateTime(Year, Month, 1);
			maxDate = new DateTime(Year, Month, DateTime.DaysInMonth(Year, Month));
		}
	}
}
