/*
 * Base for the trigger configuration elements. Create maps a child tag name (Daily, Weekly,
 * MonthlyDate or MonthlyDayOfWeek, matched case-sensitively) to a new element, Deserialize lets
 * RecurrenceElement fill it from a reader, and each subclass turns its values into a Trigger
 * through GetTrigger.
 */
using System.Configuration;
using System.Xml;

namespace SynoVex.ServiceUtilities.Scheduler.ConfigSections
{
    public abstract class TriggerElement : ConfigurationElement
    {
        public abstract Trigger GetTrigger();

        internal void Deserialize(XmlReader reader)
        {
            DeserializeElement(reader, false); // serializeCollectionKey == false, so that DeserializeElement handles collections
        }

        internal static TriggerElement Create(string elementName)
        {
            switch (elementName)
            {
                case "Daily":
                    return new DailyElement();

                case "Weekly":
                    return new WeeklyElement();

                case "MonthlyDate":
                    return new MonthlyDateElement();

                case "MonthlyDayOfWeek":
                    return new MonthlyDayOfWeekElement();

                default:
                    return null;
            }
        }
    }
}
