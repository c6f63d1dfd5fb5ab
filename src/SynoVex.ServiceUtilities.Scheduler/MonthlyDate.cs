/*
 * Fires on chosen days of the month within chosen months. The next date is found by jumping to the
 * first of each wanted month and walking its days. The search gives up with null after 108 months
 * that hold no wanted day. Days and months are persisted and cloned as two bit sets, always in
 * that order.
 */
using System;
using System.IO;

namespace SynoVex.ServiceUtilities.Scheduler
{
    public class MonthlyDate : Trigger
    {
        public readonly DayCollection Days = new DayCollection();
        public readonly MonthCollection Months = new MonthCollection();

        internal override bool IsValidRunDate(DateTime? mostRecentRunTime, DateTime date)
        {
            return Contains(Months, date.Month) && Contains(Days, date.Day);
        }

        public override DateTime? GetNextRunDate(DateTime? mostRecentRunTime, DateTime date)
        {
            int tryCount = 0;
            const int maxTries = 12*9;
            while (tryCount < maxTries)
            {
                while (!Contains(Months, date.Month))
                {
                    date = date.AddMonths(1);
                    date = new DateTime(date.Year, date.Month, 1);
                }

                int maximumDay = DateTime.DaysInMonth(date.Year, date.Month);
                // Stops at the month's last day so AddDays never rolls into the next month: with
                // Days {31}, a search in April ends its walk on the 30th.
                while (!Contains(Days, date.Day) && date.Day < maximumDay)
                    date = date.AddDays(1);

                if (Contains(Days, date.Day))
                    break;

                date = date.AddMonths(1);
                date = new DateTime(date.Year, date.Month, 1);
                ++tryCount;
            }

            if (!Contains(Days, date.Day))
                return null;

            return date;
        }

        internal override void Read(BinaryReader reader)
        {
            Days.Read(reader);
            Months.Read(reader);
        }

        internal override void Write(BinaryWriter writer)
        {
            Days.Write(writer);
            Months.Write(writer);
        }

        public override Trigger Clone()
        {
            MonthlyDate trigger = new MonthlyDate();
            // Days and Months are readonly, so the copy fills its own new sets.
            trigger.Days.AddRange(Days);
            trigger.Months.AddRange(Months);
            return trigger;
        }
    }
}
