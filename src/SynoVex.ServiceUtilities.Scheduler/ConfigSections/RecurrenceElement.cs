/*
 * Configuration element for one recurrence: the Start, Duration and Interval attributes plus
 * exactly one trigger child element, whose tag name picks the trigger type. That child is not a
 * declared property, so the configuration system passes it to OnDeserializeUnrecognizedElement,
 * which builds and stores the matching TriggerElement; GetRecurrence later joins the attributes
 * and that trigger into a Recurrence.
 */
using System;
using System.Configuration;
using System.Xml;

namespace SynoVex.ServiceUtilities.Scheduler.ConfigSections
{
    public class RecurrenceElement : ConfigurationElement
    {
        /// <summary>
        /// Null until a trigger child has been read; GetRecurrence throws while it is still null.
        /// </summary>
        private TriggerElement m_TriggerElement;

        /// <summary>
        /// Start must be a time of day from 00:00 to 23:59; the validator rejects other values
        /// while the file is loaded.
        /// </summary>
        [ConfigurationProperty("Start", IsRequired = true), TimeSpanValidator(MinValueString = "00:00", MaxValueString = "23:59")]
        public TimeSpan Start
        {
            get { return (TimeSpan) this["Start"]; }
        }

        [ConfigurationProperty("Duration", DefaultValue = "00:00"), TimeSpanValidator(MinValueString = "00:00", MaxValueString = "23:59")]
        public TimeSpan Duration
        {
            get { return (TimeSpan) this["Duration"]; }
        }

        [ConfigurationProperty("Interval", DefaultValue = "00:00"), TimeSpanValidator(MinValueString = "00:00", MaxValueString = "23:59")]
        public TimeSpan Interval
        {
            get { return (TimeSpan)this["Interval"]; }
        }

        public Recurrence GetRecurrence()
        {
            if (m_TriggerElement == null)
                throw new ConfigurationErrorsException("A Trigger should be specified");

            return new Recurrence
                   {
                       Start = Start,
                       Duration = Duration,
                       Interval = Interval,
                       Trigger = m_TriggerElement.GetTrigger()
                   };
        }

        protected override bool OnDeserializeUnrecognizedElement(string elementName, XmlReader reader)
        {
            // Once a trigger is stored, any further unrecognized child element throws, whatever
            // its name.
            if (m_TriggerElement != null)
                throw new ConfigurationErrorsException("Recurrence is already specified: " + m_TriggerElement.GetType().Name, reader);

            if (reader.NodeType != XmlNodeType.Element)
                return false;

            // An unknown tag name gives null, and returning false lets the configuration system
            // report the element as unrecognized.
            TriggerElement recurrenceElement = TriggerElement.Create(elementName);
            if (recurrenceElement == null)
                return false;

            // The subtree reader limits the trigger's parsing to this one element, and disposing
            // it leaves the outer reader at the element's end so the configuration system carries
            // on with the next node.
            using (XmlReader r = reader.ReadSubtree())
            {
                r.Read(); // Read node, so that XmlReader.LocalName returns this node name.
                recurrenceElement.Deserialize(r);
            }

            m_TriggerElement = recurrenceElement;
            return true;
        }
    }
}
