/*
 * Holds a set of month numbers, 1 to 12, as bits, and is saved in application settings as a string
 * through MonthCollectionConverter.
 */
using System;
using System.ComponentModel;
using System.Configuration;

namespace SynoVex.ServiceUtilities.Scheduler
{
    [TypeConverter(typeof(MonthCollectionConverter))]
    [SettingsSerializeAs(SettingsSerializeAs.String)]
    public class MonthCollection : IntCollection32
    {
        #region Overrides of IntCollection32

        protected override void ValidateArgument(int item)
        {
            if (item < 1 || item > 12)
                throw new ArgumentException(String.Format("Month number out of range, must be between 1 and 12 but is {0}", item), "item");
        }

        #endregion
    }
}
