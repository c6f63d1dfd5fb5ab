/*
 * Configuration element for a weekly trigger: DaysOfWeek is required, WeeksInterval defaults to 0,
 * and GetTrigger copies both into a new Weekly trigger.
 */
using System.Configuration;

namespace SynoVex.ServiceUtilities.Scheduler.ConfigSections
{
    public class WeeklyElement : TriggerElement
    {
        /// <summary>
        /// With the default 0, Weekly skips its week-interval check, so every week qualifies.
        /// </summary>
        [ConfigurationProperty("WeeksInterval", DefaultValue = 0)]
        public int WeeksInterval
        {
            get { return (int)this["WeeksInterval"]; }
        }

        [ConfigurationProperty("DaysOfWeek", IsRequired = true)]
        public DayOfWeekCollection DaysOfWeek
        {
            get { return (DayOfWeekCollection)this["DaysOfWeek"]; }
        }

        public override Trigger GetTrigger()
        {
            Weekly trigger = new Weekly();
            foreach (System.DayOfWeek dayOfWeek in DaysOfWeek)
                trigger.DaysOfWeek.Add(dayOfWeek);
            trigger.WeeksInterval = WeeksInterval;
            return trigger;
        }
    }
}
