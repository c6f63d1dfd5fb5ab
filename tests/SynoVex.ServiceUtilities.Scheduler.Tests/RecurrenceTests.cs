/*
 * Unit tests for the scheduler's Recurrence, which combines a start time of day, an optional
 * interval and duration, a trigger and the last run time. They check the next run times it gives,
 * when IsValidRunTime allows a run, that a full-day Start is refused, and that the schedule
 * survives Serialize. Make turns a short label into a configured Trigger so the theory rows stay
 * readable. D parses with the invariant culture, so the results do not depend on the machine
 * locale.
 */
using System;
using System.Globalization;
using Xunit;

namespace SynoVex.ServiceUtilities.Scheduler.Tests
{
    public class RecurrenceTests
    {
        private static DateTime D(string s) => DateTime.Parse(s, CultureInfo.InvariantCulture);

        /// <summary>
        /// A label not listed, such as "once", falls to the default: a one-off trigger at
        /// 2024-03-10 14:30.
        /// </summary>
        private static Trigger Make(string kind)
        {
            switch (kind)
            {
                case "daily/3":
                    return new Daily {DaysInterval = 3};
                case "weekly/2 Mon":
                    var weekly = new Weekly {WeeksInterval = 2};
                    weekly.DaysOfWeek.Add(DayOfWeek.Monday);
                    return weekly;
                case "weekly/3 Mon":
                    var everyThird = new Weekly {WeeksInterval = 3};
                    everyThird.DaysOfWeek.Add(DayOfWeek.Monday);
                    return everyThird;
                case "weekly Mon+Thu":
                    var monThu = new Weekly();
                    monThu.DaysOfWeek.AddRange(new[] {DayOfWeek.Monday, DayOfWeek.Thursday});
                    return monThu;
                case "15th of Mar+Jun":
                    var date = new MonthlyDate();
                    date.Days.Add(15);
                    date.Months.AddRange(new[] {3, 6});
                    return date;
                // Day 31 never occurs in February or April, so this trigger matches no date, and
                // its row expects null.
                case "31st of Feb+Apr":
                    var never = new MonthlyDate();
                    never.Days.Add(31);
                    never.Months.AddRange(new[] {2, 4});
                    return never;
                case "third Friday":
                    var third = new MonthlyDayOfWeek {WeekNumber = WeekNumber.Third};
                    third.DaysOfWeek.Add(DayOfWeek.Friday);
                    return third;
                case "last Monday":
                    var last = new MonthlyDayOfWeek {WeekNumber = WeekNumber.Last};
                    last.DaysOfWeek.Add(DayOfWeek.Monday);
                    return last;
                default:
                    return new Once {When = D("2024-03-10 14:30")};
            }
        }

        /// <summary>
        /// With a last run, the interval counts from that run's date. For daily/3 from the 1st, the
        /// 5th at 09:00 gives the 7th (1 + 6), not the 8th. Without a last run, the first matching
        /// day from now is used. The third Friday of January 2024 is the 19th, and once 08:00 on
        /// that day has passed, February's third Friday, the 16th, is next. The once trigger keeps
        /// its date but runs at Start, 08:00, not at 14:30.
        /// </summary>
        [Theory]
        [InlineData("daily/3", "2024-01-01 08:00", "2024-01-01 09:00", "2024-01-04 08:00")]
        [InlineData("daily/3", "2024-01-01 08:00", "2024-01-04 07:00", "2024-01-04 08:00")]
        [InlineData("daily/3", "2024-01-01 08:00", "2024-01-05 09:00", "2024-01-07 08:00")]
        [InlineData("weekly/2 Mon", "2024-01-01 08:00", "2024-01-01 09:00", "2024-01-15 08:00")]
        [InlineData("weekly/3 Mon", "2024-01-01 08:00", "2024-01-15 09:00", "2024-01-22 08:00")]
        [InlineData("weekly Mon+Thu", null, "2024-01-03 12:00", "2024-01-04 08:00")]
        [InlineData("15th of Mar+Jun", null, "2024-02-20 09:00", "2024-03-15 08:00")]
        [InlineData("31st of Feb+Apr", null, "2024-01-10 09:00", null)]
        [InlineData("third Friday", null, "2024-01-01 09:00", "2024-01-19 08:00")]
        [InlineData("third Friday", null, "2024-01-19 09:00", "2024-02-16 08:00")]
        [InlineData("last Monday", null, "2024-01-01 09:00", "2024-01-29 08:00")]
        [InlineData("once", null, "2024-03-01 09:00", "2024-03-10 08:00")]
        [InlineData("once", "2024-03-10 08:00", "2024-03-10 09:00", null)]
        public void Next_run_time_follows_the_trigger_from_a_start_date(string kind, string lastRun, string now, string expected)
        {
            var recurrence = new Recurrence
            {
                Start = TimeSpan.FromHours(8),
                Trigger = Make(kind),
                MostRecentRunTime = lastRun == null ? (DateTime?) null : D(lastRun)
            };

            Assert.Equal(expected == null ? (DateTime?) null : D(expected), recurrence.GetNextRunTime(D(now)));
        }

        [Fact]
        public void Interval_repeats_runs_within_the_duration_then_moves_to_the_next_day()
        {
            // A one-hour window from 08:00 in 30-minute steps holds only 08:00 and 08:30, so from
            // 08:10 the next three runs skip 09:00 and move to the next day.
            var recurrence = new Recurrence
            {
                Start = TimeSpan.FromHours(8),
                Interval = TimeSpan.FromMinutes(30),
                Duration = TimeSpan.FromHours(1),
                Trigger = new Daily {DaysInterval = 1}
            };

            Assert.Equal(new[] {D("2024-01-01 08:30"), D("2024-01-02 08:00"), D("2024-01-02 08:30")},
                         recurrence.GetNextRunTimes(D("2024-01-01 08:10"), 3));
        }

        /// <summary>
        /// The last run at 08:00:05 falls in the 08:00 slot. With 30-minute slots, 08:20 is still
        /// that slot, while 08:31 falls in the next one. With no interval the whole day is one
        /// slot. 07:59 the next day is before Start.
        /// </summary>
        [Theory]
        [InlineData(30, "2024-01-01 08:20", false)] // same slot as the last run
        [InlineData(30, "2024-01-01 08:31", true)]  // next slot
        [InlineData(0, "2024-01-01 12:00", false)]  // no interval: once a day
        [InlineData(0, "2024-01-02 08:00", true)]
        [InlineData(30, "2024-01-02 07:59", false)] // before the start time
        public void A_task_runs_once_per_slot(int intervalMinutes, string now, bool expected)
        {
            var recurrence = new Recurrence
            {
                Start = TimeSpan.FromHours(8),
                Interval = TimeSpan.FromMinutes(intervalMinutes),
                Trigger = new Daily {DaysInterval = 1},
                MostRecentRunTime = D("2024-01-01 08:00:05")
            };

            Assert.Equal(expected, recurrence.IsValidRunTime(D(now)));
        }

        [Fact]
        public void Start_outside_one_day_is_rejected()
        {
            // 24 hours is already out of range, and the setter throws inside the object
            // initializer.
            Assert.Throws<ArgumentOutOfRangeException>(() => new Recurrence {Start = TimeSpan.FromHours(24)});
        }

        [Fact]
        public void A_saved_recurrence_reloads_with_the_same_schedule()
        {
            // One label for each trigger type used here, so every type goes through Serialize and
            // back.
            foreach (var kind in new[] {"daily/3", "weekly Mon+Thu", "15th of Mar+Jun", "third Friday", "once"})
            {
                var recurrence = new Recurrence
                {
                    Start = TimeSpan.FromHours(6),
                    Interval = TimeSpan.FromHours(2),
                    Duration = TimeSpan.FromHours(5),
                    Trigger = Make(kind),
                    MostRecentRunTime = D("2024-01-01 06:00")
                };

                var reloaded = new Recurrence(recurrence.Serialize());

                var from = D("2024-01-01 07:00");
                // This is checked first so that two empty sequences cannot make the next
                // comparison pass trivially.
                Assert.NotEmpty(recurrence.GetNextRunTimes(from, 4));
                Assert.Equal(recurrence.GetNextRunTimes(from, 4), reloaded.GetNextRunTimes(from, 4));
                // The last run time must survive too, since it shifts the next run times.
                Assert.Equal(recurrence.MostRecentRunTime, reloaded.MostRecentRunTime);
            }
        }
    }
}
