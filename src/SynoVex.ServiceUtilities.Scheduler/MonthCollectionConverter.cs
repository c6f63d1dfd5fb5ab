/*
 * Gives the list converter a fresh MonthCollection to fill and ignores the requested capacity.
 */
using System.Collections.Generic;

namespace SynoVex.ServiceUtilities.Scheduler
{
    public class MonthCollectionConverter : ListTypeConverter<int>
    {
        protected override ICollection<int> CreateCollection(int capacity)
        {
            return new MonthCollection();
        }
    }
}
