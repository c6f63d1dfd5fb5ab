using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Security;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>The connection checks of the client's connection state screen, and its error reports.</summary>
    public class DiagnosticsService : ServiceBase, IDiagnosticsService
    {
        /// <summary>A bare round trip: the client times it.</summary>
        public void CallTest()
        {
        }

        /// <summary>True when the database answers.</summary>
        public bool IsAlive()
        {
            return Run(rdc => rdc.ExecuteQuery<int>("select 1").Single() == 1);
        }

        /// <summary>Loads the summary of the records carrying this EAN, and lists them.</summary>
        public string CheckSyntheseLoad(string ean)
        {
            return Run(rdc =>
            {
                var ids = EnregistrementDataService.GetIdEnregistrementsFromEAN(rdc, ean);
                var text = new StringBuilder().AppendFormat("{0} enregistrement(s) pour l'EAN {1}", ids.Count, ean);
                foreach (int id in ids)
                {
                    var summary = DataServices.EnregistrementDataService.GetEnregistrementSummaryData(id, rdc);
                    text.AppendLine().Append(summary.NoCalipse).Append(" : ").Append(summary.Titraille);
                }
                return text.ToString();
            });
        }

        /// <summary>The current user's last transactions: when, on which server, in which state.</summary>
        public string CheckUtilisateurTransaction()
        {
            int id = CustomPrincipal.Current.Id;
            return Run(rdc => string.Join(Environment.NewLine, rdc.Systeme_UtilisateurTransaction
                .Where(t => t.IdUtilisateur == id)
                .OrderByDescending(t => t.Id)
                .Select(t => new { t.DateMaj, Serveur = t.Systeme_Serveur.LibelleFr, Etat = t.Systeme_TransactionEtat.LibelleFr })
                .AsEnumerable()
                .Select(t => t.DateMaj.ToString("G") + " " + t.Serveur + " : " + t.Etat)));
        }

        public string GetWebServerName()
        {
            return Environment.MachineName;
        }

        public string GetSqlServerName()
        {
            return Run(rdc => rdc.ExecuteQuery<string>("select @@SERVERNAME").Single());
        }

        /// <summary>The client's error report goes to the host's trace.</summary>
        public void Report(string user, string content)
        {
            Trace.TraceError("Rapport de {0} :{1}{2}", user, Environment.NewLine, content);
        }
    }
}
