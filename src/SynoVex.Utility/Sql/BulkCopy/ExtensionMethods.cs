/*
 * Bulk-inserts LINQ to SQL entities through SqlBulkCopy, mapping each reader ordinal to its column
 * name and writing to the entity's table over the context's own connection.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.SqlClient;

namespace SynoVex.Utility.Sql.BulkCopy
{
    public static class ExtensionMethods
    {
        public static void BulkCopy<TEntity>(this DataContext context, IEnumerable<TEntity> entities)
            where TEntity : class
        {
            // Only a SqlConnection can be handed to SqlBulkCopy, so other connection types are
            // rejected up front.
            if (!(context.Connection is SqlConnection))
                throw new System.ArgumentException("This is only applicable for data contexts with an SqlConnection");

            // The connection is closed afterwards only if it was opened here, so a caller's
            // already open connection stays open, even when the copy throws.
            bool openedHere = context.Connection.State == ConnectionState.Closed;
            if (openedHere)
                context.Connection.Open();
            try
            {
                using (var sqlBulkCopy = new SqlBulkCopy((SqlConnection)context.Connection))
                using (var linqDataReader = new LINQDataReader<TEntity>(entities))
                {
                    foreach (var pair in linqDataReader.ColumnNameDict)
                        sqlBulkCopy.ColumnMappings.Add(pair.Key, pair.Value);

                    sqlBulkCopy.DestinationTableName = linqDataReader.TableName;
                    sqlBulkCopy.WriteToServer(linqDataReader);
                }
            }
            finally
            {
                if (openedHere)
                    context.Connection.Close();
            }
        }
    }
}
