/*
 * Configuration element for a trigger on given weekdays in a given week of given months.
 * WeekNumber, DaysOfWeek and Months are all required, and GetTrigger copies the week number and
 * both collections into a new MonthlyDayOfWeek trigger.
 */
using System.Configuration;

namespace SynoVex.ServiceUtilities.Scheduler.ConfigSections
{
    public class MonthlyDayOfWeekElement : TriggerElement
    {
        [ConfigurationProperty("WeekNumber", IsRequired = true)]
        public WeekNumber WeekNumber
        {
            get { return (WeekNumber) this["WeekNumber"]; }
        }

        [ConfigurationProperty("DaysOfWeek", IsRequired = true)]
        public DayOfWeekCollection DaysOfWeek
        {
            get { return (DayOfWeekCollection) this["DaysOfWeek"]; }
        }

        [ConfigurationProperty("Months", IsRequired = true)]
        public MonthCollection Months
        {
            get { return (MonthCollection) this["Months"]; }
        }

        public override Trigger GetTrigger()
        {
            MonthlyDayOfWeek trigger = new MonthlyDayOfWeek();

            trigger.WeekNumber = WeekNumber;

            // The foreach casts each collection item to System.DayOfWeek, written in full to name
            // the system enum.
            foreach (System.DayOfWeek dayOfWeek in DaysOfWeek)
                trigger.DaysOfWeek.Add(dayOfWeek);

            foreach (int month in Months)
                trigger.Months.Add(month);

            return trigger;
        }
    }
}
