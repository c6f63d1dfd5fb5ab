/*
 * Holds a set of days of the month, 1 to 31, as bits, and is saved in application settings as a
 * string through its type converter.
 */
using System;
using System.ComponentModel;
using System.Configuration;

namespace SynoVex.ServiceUtilities.Scheduler
{
    [TypeConverter(typeof(DayCollectionConverter))]
    [SettingsSerializeAs(SettingsSerializeAs.String)]
    public class DayCollection : IntCollection32
    {
        protected override void ValidateArgument(int item)
        {
            if (item < 1 || item > 31)
                throw new ArgumentException(String.Format("Day number out of range, must be between 1 and 31 but is {0}", item), "item");
        }
    }
}
