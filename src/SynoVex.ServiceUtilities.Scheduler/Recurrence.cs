/*
 * Combines a Trigger, which decides the dates, with a daily time window. Runs start at Start and
 * repeat every Interval, where zero means once a day. They stop once Duration has passed since
 * Start, where zero means they go on until the day ends. MostRecentRunTime, the last run, lets
 * IsValidRunTime refuse a second run in the same slot and is passed to the trigger. Serialize and
 * Deserialize keep the trigger type and data, the three spans and the last run in one fixed order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SynoVex.ServiceUtilities.Scheduler
{
    public class Recurrence
    {
        /// <summary>
        /// Time of day, which the Start setter keeps between 0 and just under 24 hours.
        /// </summary>
        private TimeSpan m_Start;

        public Recurrence()
        {
        }

        public Recurrence(byte[] buffer)
        {
            Deserialize(buffer);
        }

        public DateTime? MostRecentRunTime { get; set; }
        public Trigger Trigger { get; set; }

        public TimeSpan Start
        {
            get { return m_Start; }
            set
            {
                if (value.Ticks < 0 || value.Ticks >= TimeSpan.TicksPerDay)
                    throw new ArgumentOutOfRangeException(String.Format("Start must be between 00:00 and 23:59 but is {0}", value));
                m_Start = value;
            }
        }
        public TimeSpan Duration { get; set; }
        public TimeSpan Interval { get; set; }

        private bool IsValidRunDate(DateTime date)
        {
            if (Trigger == null)
                return false;

            // A date that already saw a run stays valid for its later slots, whatever the trigger
            // says.
            if (MostRecentRunTime.HasValue && MostRecentRunTime.Value.Date == date)
                return true;

            return Trigger.IsValidRunDate(MostRecentRunTime, date);
        }

        private bool IsOutsideDuration(TimeSpan time)
        {
            // Zero Duration means no limit; Start 8:00 and Duration 2 h put 10:00 outside the
            // window and 9:59 inside it.
            return Duration != TimeSpan.Zero && time - m_Start >= Duration;
        }

        private TimeSpan GetNextTimeInterval(TimeSpan time)
        {
            // Returns the first slot Start + k·Interval strictly after time: Start 8:00, Interval
            // 15 min and time 8:30 give 8:45. It needs a positive Interval or the loop never ends;
            // both callers return earlier when Interval is zero.
            TimeSpan nextTime = m_Start;
            while (nextTime <= time)
                nextTime += Interval;
            return nextTime;
        }

        public bool IsValidRunTime(DateTime dateTime)
        {
            if (!IsValidRunDate(dateTime.Date))
                return false;

            TimeSpan timeOfDay = dateTime.TimeOfDay;
            if (timeOfDay < m_Start)
                return false;

            if (IsOutsideDuration(timeOfDay))
                return false;

            if (MostRecentRunTime.HasValue && MostRecentRunTime.Value.Date == dateTime.Date)
            {
                // Without an interval a date gets only one run.
                if (Interval == TimeSpan.Zero)
                    return false;

                // For example, last running time was 8:30, interval is 15 minutes
                //              start time is 8:00
                //              time now is < 8:45

                if (GetNextTimeInterval(timeOfDay) == GetNextTimeInterval(MostRecentRunTime.Value.TimeOfDay))
                    return false;
            }

            return true;
        }

        public DateTime? GetNextRunTime(DateTime thisTime)
        {
            if (Trigger == null)
                return null;

            TimeSpan timeSpan;

            bool skipToNextDay;
            if (IsValidRunDate(thisTime))
            {
                TimeSpan thisTimeOfDay = thisTime.TimeOfDay;
                // Before the window opens, the next run is today at Start.
                if (thisTimeOfDay < m_Start)
                {
                    timeSpan = m_Start;
                    skipToNextDay = false;
                }
                else if (Interval == TimeSpan.Zero || IsOutsideDuration(thisTimeOfDay))
                {
                    skipToNextDay = true;
                    timeSpan = TimeSpan.Zero;
                }
                else
                {
                    timeSpan = GetNextTimeInterval(thisTimeOfDay);
                    // 3,600,000 ms is one hour, so this is a full day: a slot at or past midnight,
                    // or beyond Duration, belongs to a later date. With Start 8:00, Interval 15
                    // min and Duration 1 h, at 8:50 the slot 9:00 is outside.
                    skipToNextDay = (timeSpan.Ticks >= 3600000 * TimeSpan.TicksPerMillisecond * 24) || IsOutsideDuration(timeSpan);
                }

                if (!skipToNextDay)
                {
                    DateTime dateTime = new DateTime(thisTime.Year, thisTime.Month, thisTime.Day);
                    return dateTime.Add(timeSpan);
                }

            }

            // Asks the trigger from midnight of this date and passes the last run, so the trigger
            // can count from it.
            DateTime? runTime = Trigger.GetNextRunDate(MostRecentRunTime, thisTime.Date);
            // A trigger may offer today again, whose slots are passed: search on from tomorrow.
            if (runTime.HasValue && runTime.Value.Date == thisTime.Date)
                runTime = Trigger.GetNextRunDate(MostRecentRunTime, thisTime.Date.AddDays(1));

            if (!runTime.HasValue)
                return null;

            DateTime time = runTime.Value;
            // Only the trigger's date is kept and the run always begins at Start, so any time
            // inside Once.When is dropped.
            time = new DateTime(time.Year, time.Month, time.Day);
            return time.Add(m_Start);
        }

        public DateTime? NextRunTime
        {
            get { return GetNextRunTime(DateTime.Now); }
        }

        /// <summary>
        /// Returns fewer than count times when the schedule ends, and an empty list when count is
        /// zero or less.
        /// </summary>
        public IList<DateTime> GetNextRunTimes(DateTime from, int count)
        {
            List<DateTime> result = new List<DateTime>();
            // Each found time becomes the new search start; the search moves on past its slot or
            // date.
            while (result.Count < count)
            {
                DateTime? time = GetNextRunTime(from);
                if (!time.HasValue)
                    break;
                result.Add(from = time.Value);
            }
            return result;
        }

        private static void Write(BinaryWriter writer, TimeSpan timeSpan)
        {
            writer.Write(timeSpan.Ticks);
        }

        private static TimeSpan Read(BinaryReader reader)
        {
            return new TimeSpan(reader.ReadInt64());
        }

        public byte[] Serialize()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    // Needs a Trigger, since a null one makes GetType throw; the full type name
                    // lets Deserialize recreate the same trigger class.
                    writer.Write(Trigger.GetType().FullName);
                    Trigger.Write(writer);
                    Write(writer, Start);
                    Write(writer, Duration);
                    Write(writer, Interval);
                    writer.Write(MostRecentRunTime.HasValue);
                    if (MostRecentRunTime.HasValue)
                        writer.Write(MostRecentRunTime.Value.ToBinary());

                    // Flushing first puts every buffered byte into the stream before ToArray
                    // copies it.
                    writer.Flush();
                    stream.Flush();
                    return stream.ToArray();
                }
            }
        }

        public void Deserialize(byte[] buffer)
        {
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    // Type.GetType resolves a name without an assembly only in the calling
                    // assembly and the core library, and Activator needs a public parameterless
                    // constructor.
                    Trigger = (Trigger) Activator.CreateInstance(Type.GetType(reader.ReadString()));
                    Trigger.Read(reader);
                    // Start goes through its setter, so a stored value outside one day throws.
                    Start = Read(reader);
                    Duration = Read(reader);
                    Interval = Read(reader);
                    if (reader.ReadBoolean())
                        MostRecentRunTime = DateTime.FromBinary(reader.ReadInt64());
                    else
                        MostRecentRunTime = null;
                }
            }
        }
        
        /// <summary>
        /// Copies the trigger through its own Clone, so the two recurrences share no trigger state.
        /// </summary>
        public Recurrence Clone()
        {
            return new Recurrence
                       {
                           Duration = Duration,
                           Interval = Interval,
                           Trigger = Trigger.Clone(),
                           Start = Start,
                           MostRecentRunTime = MostRecentRunTime
                       };
        }
    }
}
