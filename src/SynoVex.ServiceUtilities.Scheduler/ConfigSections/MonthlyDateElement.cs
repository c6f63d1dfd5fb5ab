/*
 * Configuration element for a trigger on given days of given months. Both the Days and Months
 * child collections must be present, and GetTrigger copies their items into a new MonthlyDate
 * trigger.
 */
using System.Configuration;

namespace SynoVex.ServiceUtilities.Scheduler.ConfigSections
{
    public class MonthlyDateElement : TriggerElement
    {
        [ConfigurationProperty("Days", IsRequired = true)]
        public DayCollection Days
        {
            get { return (DayCollection) this["Days"]; }
        }

        [ConfigurationProperty("Months", IsRequired = true)]
        public MonthCollection Months
        {
            get { return (MonthCollection) this["Months"]; }
        }

        public override Trigger GetTrigger()
        {
            MonthlyDate trigger = new MonthlyDate();
            // Each foreach casts every collection item to int as it copies it, keeping the
            // configured order.
            foreach (int day in Days)
                trigger.Days.Add(day);
            foreach (int month in Months)
                trigger.Months.Add(month);

            return trigger;
        }
    }
}
