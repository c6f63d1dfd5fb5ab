/*
 * Reads and writes a weekday list as a one-byte bit mask: Monday and Friday set bits 1 and 5,
 * giving 34.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SynoVex.ServiceUtilities.Scheduler
{
    /// <summary>Stores a weekday list as one byte, bit n set for (DayOfWeek) n.</summary>
    internal static class DayOfWeekSerializer
    {
        public static void Read(BinaryReader reader, List<DayOfWeek> daysOfWeek)
        {
            byte bits = reader.ReadByte();
            // Cleared first, so the list holds only the days the byte sets, in ascending DayOfWeek
            // order.
            daysOfWeek.Clear();
            for (int day = 0; day < Trigger.DaysInWeek; ++day)
            {
                if ((bits & (1 << day)) != 0)
                    daysOfWeek.Add((DayOfWeek) day);
            }
        }

        public static void Write(BinaryWriter writer, List<DayOfWeek> daysOfWeek)
        {
            byte bits = 0;
            // A repeated day sets the same bit, so duplicates do not survive a round trip.
            foreach (DayOfWeek day in daysOfWeek)
                bits |= (byte) (1 << (int) day);
            writer.Write(bits);
        }
    }
}
