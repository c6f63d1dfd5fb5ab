/*
 * Picks the dates a trigger fires on, spaced DaysInterval days apart and counted from the date of
 * the most recent run; with no recorded run, or a zero interval, every date is valid.
 */
using System;
using System.IO;

namespace SynoVex.ServiceUtilities.Scheduler
{
    public class Daily : Trigger
    {
        public int DaysInterval;

        internal override bool IsValidRunDate(DateTime? mostRecentRunTime, DateTime date)
        {
            if (!mostRecentRunTime.HasValue)
                return true;

            if (DaysInterval != 0)
            {
                DateTime lastDateTime = mostRecentRunTime.Value;
                // Valid when the whole-day gap is a multiple of the interval, whichever date comes
                // first.
                return Math.Abs(lastDateTime.Date.Subtract(date).Days) % DaysInterval == 0;
            }

            return true;
        }

        public override DateTime? GetNextRunDate(DateTime? mostRecentRunTime, DateTime date)
        {
            int diff = !mostRecentRunTime.HasValue
                           ? 0
                           : date.Subtract(mostRecentRunTime.Value.Date).Days;

            int interval = DaysInterval <= 0 ? 1 : DaysInterval;
            int nextInterval = Math.Abs(diff) % interval;

            // Moves forward to the next multiple, or a full interval if the gap already is one:
            // last run the 1st, interval 3, date the 7th gives the 10th.
            if (diff >= 0)
                nextInterval = interval - nextInterval;

            return date.AddDays(nextInterval);
        }

        internal override void Read(BinaryReader reader)
        {
            DaysInterval = reader.ReadInt32();
        }

        internal override void Write(BinaryWriter writer)
        {
            writer.Write(DaysInterval);
        }

        public override Trigger Clone()
        {
            return new Daily {DaysInterval = DaysInterval};
        }
    }
}
