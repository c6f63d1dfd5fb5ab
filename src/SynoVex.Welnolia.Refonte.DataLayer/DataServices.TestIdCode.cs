/*
 * Checks that two id-to-code dictionaries agree, one built from source data and one read from the
 * database, and throws InvalidOperationException listing the differences when they do not. The
 * full check requires both id sets to match after mapping source ids to database ids, then
 * optionally compares the code for each id. The subset check only requires every source id to
 * exist in the database, and it always compares codes. Each check reports id mismatches before any
 * code mismatch.
 */
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Shared;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;

namespace SynoVex.Welnolia.Refonte.DataLayer
{
    public partial class DataServices : IDisposable
    {
        /// <summary>
        /// Full comparison for dictionaries keyed by the same type; it forwards to the mapping
        /// overload with an identity function.
        /// </summary>
        private static void TestAllIdCode<T>(string typeName, IDictionary<T, string> sourceDictionary, IDictionary<T, string> dbDictionary, bool includeCodes = true)
        {
            TestAllIdCode(typeName, sourceDictionary, dbDictionary, id => id, includeCodes);
        }

        private static void TestAllIdCode<TCalipse, TDatabase>(string typeName, IDictionary<TCalipse, string> sourceDictionary, IDictionary<TDatabase, string> dbDictionary, Func<TCalipse, TDatabase> calipseToDatabaseFunc, bool includeCodes = true)
        {
            // Each source id is mapped before the lookup, so two source ids that map to one
            // database id both pass this test.
            IEnumerable<TCalipse> sourceNotInDb = sourceDictionary.Keys.Where(id => !dbDictionary.ContainsKey(calipseToDatabaseFunc(id)));
            // Except uses default equality and yields each missing database id once.
            IEnumerable<TDatabase> dbNotInSource = dbDictionary.Keys.Except(sourceDictionary.Keys.Select(id => calipseToDatabaseFunc(id)));

            // Both sequences are lazy, so Count() and the loops below each evaluate the queries
            // again.
            if (sourceNotInDb.Count() > 0 || dbNotInSource.Count() > 0)
            {
                StringBuilder sourceUniqueValues = new StringBuilder();
                foreach (TCalipse id in sourceNotInDb)
                {
                    // Source entries are written as mappedId/sourceId, not with their code;
                    // database entries below use id/code.
                    sourceUniqueValues.AppendFormat(", {0}/{1}", calipseToDatabaseFunc(id), id);
                }
                // Drops the leading ", " left by the first append.
                if (sourceUniqueValues.Length > 0) sourceUniqueValues.Remove(0, 2);

                StringBuilder dbUniqueValues = new StringBuilder();
                foreach (TDatabase id in dbNotInSource)
                {
                    dbUniqueValues.AppendFormat(", {0}/{1}", id, dbDictionary[id]);
                }
                if (dbUniqueValues.Length > 0) dbUniqueValues.Remove(0, 2);

                string errorMessage;
                // Picks the message by which side has extras. For example, with identity mapping,
                // source {1:A,2:B} against database {1:A,3:C} gives "typeName mismatch: "2/2" only
                // exist in source, "3/C" only exist in database".
                if (sourceUniqueValues.Length > 0)
                {
                    if (dbUniqueValues.Length > 0)
                    {
                        errorMessage = String.Format("{0} mismatch: \"{1}\" only exist in source, \"{2}\" only exist in database", typeName, sourceUniqueValues, dbUniqueValues);
                    }
                    else
                    {
                        errorMessage = String.Format("{0} mismatch: \"{1}\" only exist in source", typeName, sourceUniqueValues);
                    }
                }
                else
                {
                    // This branch runs only when the source list is empty, so the database list
                    // cannot be empty here.
                    errorMessage = String.Format("{0} mismatch: \"{1}\" only exist in database", typeName, dbUniqueValues);
                }
                throw new InvalidOperationException(errorMessage);
            }

            // Indexing the database with every mapped source id cannot miss, because the id check
            // above passed.
            if (includeCodes)
            {
                // ids in source are same as in database. now compare the codes.
                foreach (TCalipse id in sourceDictionary.Keys)
                {
                    string sourceCode = sourceDictionary[id];
                    string databaseCode = dbDictionary[calipseToDatabaseFunc(id)];
                    // String != compares by value and is ordinal and case-sensitive; the first
                    // differing id throws.
                    if (sourceCode != databaseCode)
                    {
                        throw new InvalidOperationException(String.Format("{0}[{1}]: in source Code=\"{2}\", in database Code=\"{3}\"", typeName, id, sourceCode, databaseCode));
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the full check, extra database ids are allowed, and only source ids missing from
        /// the database fail.
        /// </summary>
        private static void TestSubsetIdCode<T>(string typeName, IDictionary<T, string> sourceDictionary, IDictionary<T, string> dbDictionary)
        {
            IEnumerable<T> sourceNotInDb = sourceDictionary.Keys.Except(dbDictionary.Keys);

            if (sourceNotInDb.Count() > 0)
            {
                StringBuilder sourceUniqueValues = new StringBuilder();
                foreach (T id in sourceNotInDb)
                {
                    // Each missing source id is shown with its own source code.
                    sourceUniqueValues.AppendFormat(", {0}/{1}", id, sourceDictionary[id]);
                }
                if (sourceUniqueValues.Length > 0) sourceUniqueValues.Remove(0, 2);

                throw new InvalidOperationException(String.Format("{0} mismatch: \"{1}\" only exist in source", typeName, sourceUniqueValues));
            }

            // ids in source are subset of db ids. now compare the codes.
            foreach (T id in sourceDictionary.Keys)
            {
                string sourceCode = sourceDictionary[id];
                string databaseCode = dbDictionary[id];
                if (sourceCode != databaseCode)
                {
                    throw new InvalidOperationException(String.Format("{0}[{1}]: in source Code=\"{2}\", in database Code=\"{3}\"", typeName, id, sourceCode, databaseCode));
                }
            }
        }
    }
}
