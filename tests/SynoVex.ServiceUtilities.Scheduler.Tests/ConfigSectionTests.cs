/*
 * Checks that a Recurrence written as XML configuration reads back with the right schedule. Load
 * writes a throwaway config file that declares ScheduleSection and opens it as a mapped exe
 * configuration. It then turns the Recurrence element into a Recurrence through GetRecurrence. The
 * theory covers one trigger element of each kind, and a fact covers a missing trigger.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using SynoVex.ServiceUtilities.Scheduler.ConfigSections;
using Xunit;

namespace SynoVex.ServiceUtilities.Scheduler.Tests
{
    public class ScheduleSection : ConfigurationSection
    {
        [ConfigurationProperty("Recurrence")]
        public RecurrenceElement Recurrence => (RecurrenceElement) this["Recurrence"];
    }

    public class ConfigSectionTests
    {
        private static Recurrence Load(string recurrenceXml)
        {
            // A Guid file name stops concurrent test runs from sharing a file.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".config");
            // The section type is given assembly-qualified so the configuration system can load
            // ScheduleSection from the test assembly.
            File.WriteAllText(path,
                "<?xml version=\"1.0\"?><configuration><configSections>" +
                "<section name=\"schedule\" type=\"" + typeof(ScheduleSection).AssemblyQualifiedName + "\"/>" +
                "</configSections><schedule>" + recurrenceXml + "</schedule></configuration>");
            try
            {
                var map = new ExeConfigurationFileMap {ExeConfigFilename = path};
                var configuration = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                return ((ScheduleSection) configuration.GetSection("schedule")).Recurrence.GetRecurrence();
            }
            finally
            {
                // This runs even when reading throws, as in the missing-trigger test.
                File.Delete(path);
            }
        }

        // Trigger elements carry an end tag: Mono's reader reads an empty trigger element twice (.NET reads both forms).
        [Theory]
        [InlineData("<Daily DaysInterval=\"2\"></Daily>", "2024-01-01 08:40", "2024-01-03 08:00")]
        [InlineData("<Weekly DaysOfWeek=\"Monday, Thursday\"></Weekly>", "2024-01-02 10:00", "2024-01-04 08:00")]
        [InlineData("<MonthlyDate Days=\"1, 15\" Months=\"1, 7\"></MonthlyDate>", "2024-01-16 10:00", "2024-07-01 08:00")]
        [InlineData("<MonthlyDayOfWeek WeekNumber=\"Last\" DaysOfWeek=\"Friday\" Months=\"3\"></MonthlyDayOfWeek>", "2024-01-01 10:00", "2024-03-29 08:00")]
        public void A_recurrence_read_from_config_fires_at_its_times(string triggerXml, string now, string expected)
        {
            // Start 08:00 with 30-minute steps over one hour: from 2024-01-01 08:40 the Daily row
            // expects no 09:00 run but 2024-01-03 08:00, two days on.
            var recurrence = Load("<Recurrence Start=\"08:00\" Interval=\"00:30\" Duration=\"01:00\">" + triggerXml + "</Recurrence>");

            Assert.Equal(DateTime.Parse(expected, CultureInfo.InvariantCulture),
                         recurrence.GetNextRunTime(DateTime.Parse(now, CultureInfo.InvariantCulture)));
        }

        [Fact]
        public void A_recurrence_without_trigger_is_a_configuration_error()
        {
            // A Recurrence with no trigger child must fail as ConfigurationErrorsException,
            // whether GetSection or GetRecurrence raises it.
            Assert.Throws<ConfigurationErrorsException>(() => Load("<Recurrence Start=\"08:00\"/>"));
        }
    }
}
