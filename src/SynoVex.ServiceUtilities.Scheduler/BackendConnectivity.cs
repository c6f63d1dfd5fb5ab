using System;
using System.Data.SqlClient;
using System.Linq;

namespace SynoVex.ServiceUtilities.Scheduler
{
    /// <summary>Tells a lost database connection from the other failures of a task.</summary>
    internal static class BackendConnectivity
    {
        // SQL Server errors of a broken or unreachable connection (network, server down, database unavailable).
        private static readonly int[] ConnectivityErrors = {-1, 2, 53, 64, 233, 4060, 10053, 10054, 10060, 10061, 11001, 40197, 40501, 40613};

        public static bool IsDbConnectivityException(Exception exception)
        {
            for (Exception e = exception; e != null; e = e.InnerException)
            {
                SqlException sqlException = e as SqlException;
                if (sqlException != null && (sqlException.Class >= 20 || ConnectivityErrors.Contains(sqlException.Number)))
                    return true;
            }
            return false;
        }
    }
}
