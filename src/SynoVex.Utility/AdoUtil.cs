/*
 * Wraps common ADO.NET chores as static helpers. These cover opening provider-neutral connections
 * from configuration and running SQL Server maintenance statements (identity reseed, DELETE,
 * TRUNCATE). They also cover adding or setting command parameters with DBNull and size rules,
 * retrying non-queries on timeouts, reading possibly-NULL columns, and opening Excel workbooks
 * through OleDb. The methods share no state apart from the compiled identifier pattern. Each takes
 * an already open connection or command from the caller and leaves its lifetime to the caller.
 * Table and column names cannot be bound as parameters, so they are spliced into SQL text only
 * after CheckIdentifier has accepted them.
 */
namespace SynoVex.Utility {

    using System;
    using System.Configuration;
    using System.Data;
    using System.Data.Common;
    using System.Data.OleDb;
    using System.Data.SqlClient;

    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using System.Threading;

    /// <summary>
    /// Utility methods for ADO.net.
    /// </summary>
    public static class AdoUtil {

        /// <summary>
        /// Accepts only word characters, dots, square brackets and '#', so names like dbo.[Orders]
        /// or #temp pass while quotes, spaces, semicolons and dashes fail.
        /// </summary>
        private static readonly Regex IdentifierPattern = new Regex(@"^[\w\.\[\]#]+$");

        /// <summary>
        /// Creates a db connection using a ConnectionStringSettings object.
        /// </summary>
        public static DbConnection CreateOpenConnection(ConnectionStringSettings connectionStringSettings) {
            if (connectionStringSettings == null) {
                throw new ArgumentNullException("connectionStringSettings");
            }
            // The provider is looked up by the invariant name in the configuration entry. The
            // opened connection belongs to the caller, who must dispose it.
            DbConnection result = DbProviderFactories.GetFactory(connectionStringSettings.ProviderName).CreateConnection();
            result.ConnectionString = connectionStringSettings.ConnectionString;
            result.Open();
            return result;
        }

        /// <summary>
        /// Resets the identity, so that the next insert will have id = seed + 1.
        /// </summary>
        public static void ResetIdentity(DbConnection dbConnection, string tableName, int seed) {
            // The table name goes inside a quoted literal, so it must pass the pattern check
            // first. The seed is an int and is formatted directly.
            CheckIdentifier(tableName, "tableName");
            using (DbCommand cmd = dbConnection.CreateCommand()) {
                cmd.CommandTimeout = 60;
                // For example, table "Orders" with seed 0 produces DBCC CHECKIDENT ('Orders',
                // RESEED, 0). The timeout value is in seconds.
                cmd.CommandText = string.Format("DBCC CHECKIDENT ('{0}', RESEED, {1})", tableName, seed);
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
            }
        }


        public static void ResetIdentity(DbConnection dbConnection, string tableName, string identityName) {
            CheckIdentifier(tableName, "tableName");
            CheckIdentifier(identityName, "identityName");
            using (DbCommand cmd = dbConnection.CreateCommand()) {
                // Reseeds to the current maximum of the given column. ISNULL turns an empty
                // table's NULL maximum into 0, so the reseed value is always a number.
                cmd.CommandText = string.Format("DECLARE @i INT; SELECT @i = (SELECT ISNULL(MAX({1}),0) FROM {0}); DBCC CHECKIDENT ('{0}', RESEED, @i)", tableName, identityName);
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
            }
        }


        public static void DeleteTable(DbConnection dbConnection, string tableName, bool resetIdentity) {
            CheckIdentifier(tableName, "tableName");
            using (DbCommand cmd = dbConnection.CreateCommand()) {
                cmd.CommandText = string.Format("DELETE FROM {0}", tableName);
                // A 600-second timeout allows for large tables, since DELETE removes rows one by
                // one and is logged per row.
                cmd.CommandTimeout = 600;
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
            }
            // Reseeds to 0 after the rows are gone, so the reseed sees the emptied table.
            if (resetIdentity) {
                ResetIdentity(dbConnection, tableName, 0);
            }
        }


        public static void DeleteTable(DbConnection dbConnection, string tableName) {
            DeleteTable(dbConnection, tableName, false);
        }

        /// <summary>
        /// Truncates a table, optionally resetting the identity.
        /// </summary>
        public static void TruncateTable(DbConnection dbConnection, string tableName, bool resetIdentity) {
            CheckIdentifier(tableName, "tableName");
            using (DbCommand cmd = dbConnection.CreateCommand()) {
                cmd.CommandText = string.Format("TRUNCATE TABLE {0}", tableName);
                cmd.CommandTimeout = 600;
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
            }
            if (resetIdentity) {
                // TruncateTable reseeds with 1, whereas DeleteTable uses 0.
                ResetIdentity(dbConnection, tableName, 1);
            }
        }

        /// <summary>
        /// Truncates a table.
        /// </summary>
        public static void TruncateTable(DbConnection dbConnection, string tableName) {
            TruncateTable(dbConnection, tableName, false);
        }


        /// <summary>
        /// Every typed overload funnels through here, so the parameter is already attached to
        /// cmd.Parameters when it is returned.
        /// </summary>
        public static DbParameter AddDbParameterIn(DbCommand cmd, DbType dbType, string parameterName) {
            return AddDbParameter(cmd, ParameterDirection.Input, dbType, parameterName);
        }

        public static DbParameter AddDbParameterIn(DbCommand cmd, string parameterName, int value) {
            DbParameter param = AddDbParameterIn(cmd, DbType.Int32, parameterName);
            param.Value = value;
            return param;
        }

        public static DbParameter AddDbParameterIn(DbCommand cmd, string parameterName, long value) {
            DbParameter param = AddDbParameterIn(cmd, DbType.Int64, parameterName);
            param.Value = value;
            return param;
        }

        /// <summary>
        /// A null value is mapped to DBNull.Value, because ADO.NET providers do not send a plain
        /// null as SQL NULL.
        /// </summary>
        public static void SetDbParameterIn(DbParameter dbParameter, object value) {
            if (value == null) {
                dbParameter.Value = DBNull.Value;
            } else {
                dbParameter.Value = value;
            }
        }

        /// <summary>
        /// The length check uses the caller's valueLength, not value.Length. Size is set even when
        /// the value is null.
        /// </summary>
        public static void SetDbParameterIn(DbParameter dbParameter, byte[] value, int valueLength, int size) {
            dbParameter.Size = size;
            if (value == null) {
                dbParameter.Value = DBNull.Value;
            } else {
                if (valueLength > size) {
                    throw new ArgumentException("value is longer than column size");
                }
                dbParameter.Value = value;
            }
        }


        /// <summary>
        /// Size is set before the value. A null string becomes DBNull. A non-null string longer
        /// than size throws instead of being cut, so a 12-character value with size 10 fails here.
        /// </summary>
        public static DbParameter AddDbParameterIn(DbCommand cmd, string parameterName, string value, int size) {
            DbParameter param = AddDbParameterIn(cmd, DbType.String, parameterName);
            param.Size = size;
            if (value == null) {
                param.Value = DBNull.Value;
            } else {
                if (value.Length > size) {
                    throw new ArgumentException("string value is longer than column size");
                }
                param.Value = value;
            }
            return param;
        }


        /// <summary>
        /// This applies the same rules as the string AddDbParameterIn overload to a parameter that
        /// already exists, which suits reusing one command across many executions.
        /// </summary>
        public static void SetDbParameterIn(DbParameter dbParameter, string value, int size) {
            dbParameter.Size = size;
            if (value == null) {
                dbParameter.Value = DBNull.Value;
            } else {
                if (value.Length > size) {
                    throw new ArgumentException("string value is longer than column size");
                }
                dbParameter.Value = value;
            }
        }

        /// <summary>
        /// Add a parameter specifying size of column, and truncates the value 
        /// if it's too long (no exception is thrown).
        /// </summary>
        public static DbParameter AddDbParameterInTruncated(DbCommand cmd, string parameterName, string value, int size) {
            DbParameter param = AddDbParameterIn(cmd, DbType.String, parameterName);
            param.Size = size;
            if (value == null) {
                param.Value = DBNull.Value;
            } else if (value.Length > size) {
                // Keeps the first size characters. For example, "abcdefghijkl" with size 10 is
                // sent as "abcdefghij".
                param.Value = value.Substring(0, size);
            } else {
                param.Value = value;
            }
            return param;
        }


        public static void SetDbParameterInTruncated(DbParameter dbParameter, string value, int size) {
            dbParameter.Size = size;
            if (value == null) {
                dbParameter.Value = DBNull.Value;
            } else if (value.Length > size) {
                dbParameter.Value = value.Substring(0, size);
            } else {
                dbParameter.Value = value;
            }
        }

        /// <summary>
        /// Adds a named NULL parameter.
        /// </summary>
        public static DbParameter AddDbParameterInNull(DbCommand cmd, string parameterName, DbType dbType) {
            // The type still matters for a NULL value, because some providers need it to declare
            // the parameter.
            DbParameter result = AddDbParameterIn(cmd, dbType, parameterName);
            result.Value = DBNull.Value;
            return result;
        }


        /// <summary>
        /// Executes a non query, with default retries in case of a sql timeout.
        /// </summary>
        public static int ExecuteNonQueryWithRetries(DbCommand cmd) {
            // By default the command gets at most two attempts, with a one-minute pause after each
            // timeout.
            return ExecuteNonQueryWithRetries(cmd, 2, new TimeSpan(0, 1, 0));
        }


        /// <summary>
        /// Executes a non query, and retries the specificed times in case of a sql timeout.
        /// </summary>
        public static int ExecuteNonQueryWithRetries(DbCommand cmd, int retries, TimeSpan sleep) {
            // retries counts attempts, not extra tries. A value of 0 or less skips execution
            // entirely and falls through to return 0.
            while (retries > 0) {
                try {
                    return cmd.ExecuteNonQuery();
                } catch (DbException e) {
                    // A timeout is recognised only by the case-sensitive text "Timeout" in the
                    // exception message. For example, with retries 2, a first timeout sleeps and
                    // leaves 1 attempt. A second timeout sleeps, reaches 0 and rethrows.
                    if (e.Message.Contains("Timeout")) {
                        Thread.Sleep(sleep);
                        retries--;
                    } else {
                        // Errors other than timeouts end the loop at once, so the rethrow below
                        // happens without sleeping.
                        retries = 0; // no more retries
                    }
                    if (retries == 0) {
                        throw;
                    }
                }
            }
            // This is reached only when the loop never runs, meaning retries started at 0 or
            // below.
            return 0;
        }





        #region db utilities

        /// <summary>
        /// A NULL column becomes null. Any other column is read with GetString, which requires the
        /// column to hold a string.
        /// </summary>
        public static string GetDbStringOrNull(IDataRecord reader, int i) {
            if (!reader.IsDBNull(i)) {
                return reader.GetString(i);
            }
            return null;
        }

        public static string GetDbStringOrEmpty(IDataRecord reader, int i) {
            if (!reader.IsDBNull(i)) {
                return reader.GetString(i);
            }
            return string.Empty;
        }

        /// <summary>
        /// Trimming removes padding, such as the padding on fixed-width char columns.
        /// </summary>
        public static string GetDbTrimmedStringOrNull(IDataRecord reader, int i) {
            if (!reader.IsDBNull(i)) {
                return reader.GetString(i).Trim();
            }
            return null;
        }

        public static T? GetDbNullable<T>(IDataRecord reader, int i) where T : struct {
            if (reader.IsDBNull(i)) {
                return null;
            }
            // This is an unboxing cast, so T must match the column's runtime type exactly. An int
            // column read as long? throws InvalidCastException.
            return (T)reader.GetValue(i);
        }

        #endregion



        #region SqlClient

        public static SqlParameter AddSqlParameterIn(SqlCommand cmd, SqlDbType dbType, string parameterName) {
            return AddSqlParameter(cmd, ParameterDirection.Input, dbType, parameterName);
        }

        #endregion


        /// <summary>
        /// This shared helper creates, configures and attaches a parameter in one step. Only input
        /// parameters are created by the public callers.
        /// </summary>
        static DbParameter AddDbParameter(DbCommand cmd, ParameterDirection direction, DbType dbType, string parameterName) {
            DbParameter param = cmd.CreateParameter();
            param.ParameterName = parameterName;
            param.DbType = dbType;
            param.Direction = direction;
            cmd.Parameters.Add(param);
            return param;
        }

        /// <summary>
        /// This is the SqlClient counterpart, which sets SqlDbType instead of DbType.
        /// </summary>
        static SqlParameter AddSqlParameter(SqlCommand cmd, ParameterDirection direction, SqlDbType dbType, string parameterName) {
            SqlParameter param = cmd.CreateParameter();
            param.ParameterName = parameterName;
            param.SqlDbType = dbType;
            param.Direction = direction;
            cmd.Parameters.Add(param);
            return param;
        }

        /// <summary>
        /// Rejects identifiers that could carry extra SQL.
        /// </summary>
        static void CheckIdentifier(string name, string paramName) {
            // A null or empty name is let through without a pattern check. Any other name that
            // fails the pattern throws ArgumentException, naming the offending parameter.
            if (!string.IsNullOrEmpty(name) && !IdentifierPattern.IsMatch(name)) {
                throw new ArgumentException("invalid identifier", paramName);
            }
        }


        public static OleDbConnection CreateOpenExcelConnection(string fileName) {
            // This uses the Jet 4.0 provider with Excel 8.0 workbooks. IMEX=1 opens the sheet in
            // import mode. The file name is inserted into the connection string as given.
            OleDbConnection result = new OleDbConnection() {
                ConnectionString = string.Format("Provider=Microsoft.Jet.OLEDB.4.0; Ole DB Services=-4; Data Source={0}; Extended Properties=\"Excel 8.0;IMEX=1\"", fileName)
            };
            try {
                result.Open();
            } catch (Exception) {
                // Disposes the unopened connection before rethrowing. On success the caller owns
                // the connection and must dispose it.
                result.Dispose();
                throw;
            }
            return result;
        }


        public static List<string> GetExcelSheets(OleDbConnection dbConnection) {
            List<string> result = new List<string>();
            // The restriction array is catalog, schema, table name, table type. Only the type is
            // constrained, to "TABLE".
            using (DataTable dataTable = dbConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,
                                new object[] { null, null, null, "TABLE" })) {
                foreach (DataRow row in dataTable.Rows) {
                    string tableName = row["TABLE_NAME"].ToString();
                    // Names containing spaces come back wrapped in single quotes. For example, 'My
                    // Sheet$' becomes My Sheet$.
                    tableName = tableName.Trim('\'');
                    // Worksheet names end in '$', which filters out named ranges that also appear
                    // as tables.
                    if (tableName.EndsWith("$")) {
                        result.Add(tableName);
                    }
                }
            }
            return result;
        }


    }

}
