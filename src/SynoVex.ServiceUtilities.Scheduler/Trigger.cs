/*
 * Abstract base for recurrence triggers: each one checks a date against the most recent run time
 * (null when none), finds the next valid date, reads and writes itself in binary form and clones
 * itself.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SynoVex.ServiceUtilities.Scheduler
{
    public abstract class Trigger
    {
        internal const int DaysInWeek = 7;
        internal const int MonthsInYear = 12;

        internal abstract bool IsValidRunDate(DateTime? mostRecentRunTime, DateTime dateTime);
        public abstract DateTime? GetNextRunDate(DateTime? mostRecentRunTime, DateTime dateTime);
        internal abstract void Read(BinaryReader reader);
        internal abstract void Write(BinaryWriter writer);

        public abstract Trigger Clone();

        /// <summary>
        /// A null or empty collection counts as containing every item, so an empty filter list
        /// allows all values.
        /// </summary>
        protected static bool Contains<T>(ICollection<T> collection, T item)
        {
            return collection == null || collection.Count == 0 || collection.Contains(item);
        }
    }
}
