/*
 * Fires only on the date of When and offers When, with its time, as the next run until that date
 * has passed or a run has been recorded on it. When is stored with ToBinary, which keeps its
 * DateTimeKind.
 */
using System;
using System.IO;

namespace SynoVex.ServiceUtilities.Scheduler
{
    public class Once : Trigger
    {
        public DateTime When;

        internal override bool IsValidRunDate(DateTime? mostRecentRunTime, DateTime dateTime)
        {
            return dateTime.Date == When.Date;
        }

        public override DateTime? GetNextRunDate(DateTime? mostRecentRunTime, DateTime dateTime)
        {
            if (dateTime.Date > When.Date || (mostRecentRunTime.HasValue && mostRecentRunTime.Value.Date == When.Date))
                return null;

            return When;
        }

        internal override void Read(BinaryReader reader)
        {
            When = DateTime.FromBinary(reader.ReadInt64());
        }

        internal override void Write(BinaryWriter writer)
        {
            writer.Write(When.ToBinary());
        }

        public override Trigger Clone()
        {
            return new Once {When = When};
        }
    }
}
