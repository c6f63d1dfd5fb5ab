/*
 * A plain list of weekdays, saved in application settings as a string through its type converter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;

namespace SynoVex.ServiceUtilities.Scheduler
{
    [TypeConverter(typeof(DayOfWeekCollectionConverter))]
    [SettingsSerializeAs(SettingsSerializeAs.String)]
    public class DayOfWeekCollection : List<DayOfWeek>
    {
    }
}
