/*
 * Lets ListTypeConverter turn text such as "Monday, Friday" into a DayOfWeekCollection presized to
 * the item count.
 */
using System;
using System.Collections.Generic;

namespace SynoVex.ServiceUtilities.Scheduler
{
    public class DayOfWeekCollectionConverter : ListTypeConverter<DayOfWeek>
    {
        protected override ICollection<DayOfWeek> CreateCollection(int capacity)
        {
            return new DayOfWeekCollection {Capacity = capacity};
        }
    }
}
