/*
 * Fires on chosen weekdays that fall in one seven-day window of chosen months: days 1–7, 8–14,
 * 15–21 or 22–28, or the month's last seven days for any other WeekNumber. The next date is found
 * by jumping to each wanted month, moving up to the start of its window and scanning the window's
 * days. The search returns only on a match. WeekNumber, the weekdays and the months are persisted
 * in that order.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SynoVex.ServiceUtilities.Scheduler
{
    public class MonthlyDayOfWeek : Trigger
    {
        public readonly List<DayOfWeek> DaysOfWeek = new List<DayOfWeek>();
        public readonly MonthCollection Months = new MonthCollection();
        public WeekNumber WeekNumber;

        /// <summary>
        /// Returns the last day of the window, which starts six days earlier; a 30-day month's last
        /// week runs from the 24th to the 30th.
        /// </summary>
        private int LastWeekDay(int year, int month)
        {
	        switch(WeekNumber)
	        {
                case WeekNumber.First:
			        return 7;
                case WeekNumber.Second:
			        return 14;
                case WeekNumber.Third:
			        return 21;
                case WeekNumber.Fourth:
			        return 28;
		        default:
			        return DateTime.DaysInMonth(year, month);
	        }
        }

        internal override bool IsValidRunDate(DateTime? mostRecentRunTime, DateTime date)
        {
            if (!Contains(Months, date.Month) || !Contains(DaysOfWeek, date.DayOfWeek))
                return false;

            int lastDay = LastWeekDay(date.Year, date.Month);
            return date.Day >= lastDay - 6 && date.Day <= lastDay;
        }

        public override DateTime? GetNextRunDate(DateTime? mostRecentRunTime, DateTime date)
        {
            while (true)
            {
	            while (!Contains(Months, date.Month))
	            {
                    date = date.AddMonths(1);
                    date = new DateTime(date.Year, date.Month, 1);
	            }
		
	            int lastDay   = LastWeekDay(date.Year, date.Month);
                // The date is already past this month's window, so the search moves on to the next
                // month.
                if (date.Day > lastDay)
	            {
                    date = date.AddMonths(1);
                    date = new DateTime(date.Year, date.Month, 1);
	                continue;
	            }

	            int firstDay = lastDay - 6;
                if (date.Day < firstDay)
                    date = date.AddDays(firstDay - date.Day);
			
	            while (date.Day <= lastDay)
	            {
                    if (Contains(DaysOfWeek, date.DayOfWeek))
                        return date;
                    // Breaking at the window end keeps AddDays from rolling into the next month,
                    // whose low day numbers would still pass the loop test.
                    if (date.Day == lastDay)
                        break;
                    date = date.AddDays(1);
	            }
		
                date = date.AddMonths(1);
                date = new DateTime(date.Year, date.Month, 1);
            }
        }

        /// <summary>
        /// Must read the fields in the same order Write stores them.
        /// </summary>
        internal override void Read(BinaryReader reader)
        {
            WeekNumber = (WeekNumber) reader.ReadInt32();
            DayOfWeekSerializer.Read(reader, DaysOfWeek);
            Months.Read(reader);
        }

        internal override void Write(BinaryWriter writer)
        {
            writer.Write((int) WeekNumber);
            DayOfWeekSerializer.Write(writer, DaysOfWeek);
            Months.Write(writer);
        }

        public override Trigger Clone()
        {
            MonthlyDayOfWeek trigger = new MonthlyDayOfWeek {WeekNumber = WeekNumber};
            trigger.Months.AddRange(Months);
            trigger.DaysOfWeek.AddRange(DaysOfWeek);
            return trigger;
        }
    }
}
