/*
 * Configuration element for a daily trigger: reads the DaysInterval attribute, which defaults to
 * 1, and GetTrigger copies it into a new Daily trigger.
 */
using System.Configuration;

namespace SynoVex.ServiceUtilities.Scheduler.ConfigSections
{
    public class DailyElement : TriggerElement
    {
        [ConfigurationProperty("DaysInterval", DefaultValue = 1)]
        public int DaysInterval
        {
            get { return (int) this["DaysInterval"]; }
        }

        public override Trigger GetTrigger()
        {
            return new Daily {DaysInterval = DaysInterval};
        }
    }
}
