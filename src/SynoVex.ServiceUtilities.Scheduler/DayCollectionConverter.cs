/*
 * Lets ListTypeConverter turn comma separated text into a DayCollection of ints, and back.
 */
using System.Collections.Generic;

namespace SynoVex.ServiceUtilities.Scheduler
{
    public class DayCollectionConverter : ListTypeConverter<int>
    {
        protected override ICollection<int> CreateCollection(int capacity)
        {
            return new DayCollection();
        }
    }
}
