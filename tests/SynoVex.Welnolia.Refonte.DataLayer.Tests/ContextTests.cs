/*
 * Tests UpdateDbSet on a LINQ to SQL context without a database: the connection string points
 * nowhere and nothing is submitted, so only the pending change set is inspected.
 */
using System.Data.SqlClient;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using Xunit;

namespace SynoVex.Welnolia.Refonte.DataLayer.Tests
{
    public class ContextTests
    {
        [Fact]
        public void UpdateDbSetQueuesNewIdsAndDeletesMissingOnesWithoutSaving()
        {
            using (var rdc = new RefonteDataContext(new SqlConnection("Data Source=(none)")))
            {
                // Attaching rows 1 to 3 makes the context track them as existing rows.
                var rows = new[] { 1, 2, 3 }.Select(id => new Global_Langue { Id = (short)id, Code = "x" }).ToList();
                foreach (var row in rows)
                    rdc.Global_Langue.Attach(row);

                // Current ids are 1, 2 and 3, and wanted ids are 2 and 4. Id 4 is built by the
                // factory and queued for insert, 1 and 3 are queued for delete, 2 is left alone,
                // and the call reports a change.
                var changed = rdc.UpdateDbSet(rows, new short[] { 2, 4 }, r => r.Id, id => new Global_Langue { Id = id, Code = "new" });

                var changes = rdc.GetChangeSet();
                Assert.True(changed);
                Assert.Equal(new short[] { 4 }, changes.Inserts.Cast<Global_Langue>().Select(r => r.Id));
                Assert.Equal(new short[] { 1, 3 }, changes.Deletes.Cast<Global_Langue>().Select(r => r.Id).OrderBy(i => i));
                // When the current rows already match the wanted ids the call returns false, so a
                // factory that returns null is enough here.
                Assert.False(rdc.UpdateDbSet(rows.Where(r => r.Id == 2), new short[] { 2 }, r => r.Id, id => null));
            }
        }
    }
}
