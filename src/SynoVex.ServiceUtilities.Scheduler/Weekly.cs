/*
 * Weekly trigger: a date is valid when its weekday is in DaysOfWeek, where an empty list allows
 * every day, and, once a previous run exists, when the whole weeks since it are a multiple of
 * WeeksInterval; 0 turns the interval off.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SynoVex.ServiceUtilities.Scheduler
{
    public class Weekly : Trigger
    {
        public readonly List<DayOfWeek> DaysOfWeek = new List<DayOfWeek>();
        public int WeeksInterval = 0;

        /// <summary>
        /// Whole weeks between the calendar dates, truncated toward zero: with dateTime1 ten days
        /// before dateTime2 it gives -10 / 7 = -1.
        /// </summary>
        private static int WeeksBetween(DateTime dateTime1, DateTime dateTime2)
        {
            return dateTime1.Date.Subtract(dateTime2.Date).Days / DaysInWeek;
        }

        internal override bool IsValidRunDate(DateTime? mostRecentRunTime, DateTime date)
        {
            if (mostRecentRunTime == null)
                return Contains(DaysOfWeek, date.DayOfWeek);

            // With WeeksInterval 2: a last run 14 days earlier gives |-2| % 2 = 0, valid; one 10
            // days earlier gives |-1| % 2 = 1, not valid.
            return (WeeksInterval == 0 || Math.Abs(WeeksBetween(mostRecentRunTime.Value, date)) % WeeksInterval == 0)
                   && Contains(DaysOfWeek, date.DayOfWeek);
        }

        public override DateTime? GetNextRunDate(DateTime? mostRecentRunTime, DateTime date)
        {
            if (mostRecentRunTime != null)
            {
                int weeksSinceMostRecentRunTime = WeeksBetween(mostRecentRunTime.Value, date);
                // With WeeksInterval 2 and a last run 7 days back, weeks is -1 and (2 - 1) % 2 = 1
                // week is added. With weeks 0 or more the amount becomes exactly WeeksInterval, so
                // an interval of 0 adds nothing.
                int weeksIntervalToAdd = (WeeksInterval == 0) ? 1 : (WeeksInterval - Math.Abs(weeksSinceMostRecentRunTime) % WeeksInterval) % WeeksInterval;
                if (weeksSinceMostRecentRunTime >= 0)
                    weeksIntervalToAdd += WeeksInterval - weeksIntervalToAdd;

                date = date.AddDays(weeksIntervalToAdd * DaysInWeek);
            }

            // Then steps one day at a time until the weekday is allowed.
            while (!Contains(DaysOfWeek, date.DayOfWeek))
                date = date.AddDays(1);
 
            return date;
        }

        internal override void Read(BinaryReader reader)
        {
            // Reads in the order Write writes: the interval first, then the days.
            WeeksInterval = reader.ReadInt32();
            DayOfWeekSerializer.Read(reader, DaysOfWeek);
        }

        internal override void Write(BinaryWriter writer)
        {
            writer.Write(WeeksInterval);
            DayOfWeekSerializer.Write(writer, DaysOfWeek);
        }

        public override Trigger Clone()
        {
            var cloned = new Weekly { WeeksInterval = this.WeeksInterval };
            // The clone gets its own list holding the same days, so later changes to either list
            // do not affect the other.
            cloned.DaysOfWeek.AddRange(this.DaysOfWeek);
            return cloned;
        }
    }
}
