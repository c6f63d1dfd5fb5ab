using System;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using SynoVex.Welnolia.Refonte.AppLayer.Security;
using SynoVex.Welnolia.Refonte.DataLayer;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared.Security;

namespace SynoVex.Welnolia.Refonte.AppLayer
{
    /// <summary>
    /// Base of every service class: the one DataServices the process shares, and a new
    /// RefonteDataContext a call on the "Calipse" connection string. Operations run under the
    /// caller's CustomPrincipal (set by PrincipalBehavior).
    /// </summary>
    public abstract class ServiceBase
    {
        private static DataServices s_DataServices;
        private static Timer s_TableCloseTimer;

        public static string ConnectionString
        {
            get { return ConfigurationManager.ConnectionStrings["Calipse"].ConnectionString; }
        }

        /// <summary>Builds the shared DataServices, loads its caches, then looks for closed-table updates every minute.</summary>
        public static void Start()
        {
            var dataServices = new DataServices();
            Run(rdc => dataServices.ReloadAll(rdc));
            s_DataServices = dataServices;
            s_TableCloseTimer = new Timer(_ => CheckTableCloseUpdate(), null, TimeSpan.FromMinutes(1), TimeSpan.FromMinutes(1));
        }

        private static void CheckTableCloseUpdate()
        {
            try
            {
                Run(rdc => DataServices.CheckTableCloseUpdate(rdc));
            }
            catch (Exception e)
            {
                Trace.TraceError("CheckTableCloseUpdate: " + e);
            }
        }

        protected static DataServices DataServices
        {
            get { return s_DataServices ?? throw new InvalidOperationException("ServiceBase.Start has not run"); }
        }

        public static RefonteDataContext NewDataContext()
        {
            return new RefonteDataContext(ConnectionString);
        }

        /// <summary>Runs work on a new data context, disposed after; work saves with rdc.SubmitChanges("Service.Operation").</summary>
        protected internal static T Run<T>(Func<RefonteDataContext, T> work)
        {
            using (var rdc = NewDataContext())
            {
                return work(rdc);
            }
        }

        protected internal static void Run(Action<RefonteDataContext> work)
        {
            using (var rdc = NewDataContext())
            {
                work(rdc);
            }
        }

        /// <summary>True when password is the current user's: the deletions ask for it again.</summary>
        protected static bool IsCurrentUserPassword(string password, RefonteDataContext rdc)
        {
            int id = CustomPrincipal.Current.Id;
            return UtilisateurValidator.IsPassword(rdc.Systeme_Utilisateur.SingleOrDefault(u => u.Id == id), password);
        }
    }
}
