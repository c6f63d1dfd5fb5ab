/*
 * Gathers connection diagnostics for display. The constructor summarises the given call-time
 * samples into a count, failures, minimum, maximum and mean, and starts a background thread that
 * runs a fixed series of HTTP probes and diagnostics-service calls. Each result goes into a string
 * property whose setter raises a change notification, so bound views move from the "?"
 * placeholders to results as the thread progresses. The sample list is read under a lock on the
 * list itself. Version reports the version and file write time of an assembly found on the call
 * stack. Two static helpers offer a standalone HTTP probe and an ICMP round-trip average.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Threading;
    using System.Windows.Input;

    using SynoVex.Welnolia.Refonte.ClientLayer;
    using SynoVex.Welnolia.Refonte.ClientLayer.Services;
    using SynoVex.Welnolia.Refonte.ServiceContracts;
    using SynoVex.Utility.ViewModels;
    using SynoVex.Utility.ViewModels.Commands;


    public class ConnectionStateViewModel : ViewModelBase {
        /// <summary>
        /// Thread that executes Run; IsBackground lets the process exit without waiting for pending
        /// probes or service calls.
        /// </summary>
        readonly Thread m_Thread;

        string m_Ping1;
        string m_Ping2;
        string m_Ping3;
        string m_Ping4;
        string m_Ping5;
        string m_Connection;
        string m_IsAlive;
        string m_CheckSynthese;
        string m_CheckSyntheseResponse;
        string m_CheckUtilisateurTransactionResponse;
        string m_CheckUtilisateurTransaction;
        string m_WebServerName;
        string m_SqlServerName;

        public ICommand CloseDialogCommand { get; private set; }


        /// <summary>
        /// Negative entries in callTimes count as failed calls and are kept out of min, max and the
        /// running total; all other entries are treated as durations.
        /// </summary>
        public ConnectionStateViewModel(List<double> callTimes) {
            // Placeholders shown until Run overwrites them; the two response fields start empty
            // because they hold text returned by the service rather than a status.
            Ping1 = "?";
            Ping2 = "?";
            Ping3 = "?";
            Ping4 = "?";
            Ping5 = "?";
            Connection = "?";
            IsAlive = "?";
            CheckSynthese = "?";
            CheckSyntheseResponse = "";
            CheckUtilisateurTransactionResponse = "";
            CheckUtilisateurTransaction = "?";
            SqlServerName = "?";
            WebServerName = "?";

            ConnectionMin = "-";
            ConnectionMax = "-";
            ConnectionMean = "-";

            // The thread starts before the statistics below are computed, so Run may already be
            // writing properties while the constructor is still running.
            m_Thread = new Thread(Run) {
                IsBackground = true
            };
            m_Thread.Start();


            NbFail = 0;
            double min=0;
            double max=0;
            double avg=0;
            // The lock is taken on the list instance, so code that adds samples concurrently has
            // to lock the same list; changing a List during foreach makes the enumeration throw.
            lock (callTimes) {
                NbTest = callTimes.Count;
                // With no samples the constructor stops here, so the three statistics keep "-" and
                // NbFail stays 0.
                if (NbTest == 0)
                    return;

                // Starting min high lets the first non-negative sample replace it.
                min = int.MaxValue;
                double totalMs = 0;
                // Example: {120, -1, 80} gives NbFail 1, min 80, max 120 and a total of 200.
                foreach (var callTime in callTimes) {
                    if (callTime < 0)
                        NbFail++;
                    else {
                        if (min > callTime)
                            min = callTime;
                        if (max < callTime)
                            max = callTime;
                        totalMs += callTime;
                    }
                }
                // The divisor is NbTest, which includes failed entries: {120, -1, 80} gives 200 /
                // 3 = 66.67.
                avg = (double) totalMs / NbTest;
            }

            // N2 formats with two decimals using the current culture's group and decimal
            // separators.
            ConnectionMin = min.ToString("N2");
            ConnectionMax = max.ToString("N2");
            ConnectionMean = avg.ToString("N2");
        }


        /// <summary>
        /// Sends one HEAD request and reports whether a response came back; any exception from
        /// creating or sending the request yields false.
        /// </summary>
        bool Ping(string url) {
            try {
                var httpWebRequest = (HttpWebRequest) WebRequest.Create(url);
                httpWebRequest.Timeout = 3000; // timeout 3 seconds
                httpWebRequest.AllowAutoRedirect = false; // No auto redirect
                // HEAD requests headers only, so no response body is transferred.
                httpWebRequest.Method = "HEAD";
                // Disposing the response releases the connection. Any status that GetResponse
                // returns without throwing counts as reachable, while error statuses raised as
                // WebException, and timeouts, land in the catch.
                using (httpWebRequest.GetResponse()) {
                    return true;
                }
            } catch {
                return false;
            }
        }

        /// <summary>
        /// Runs on m_Thread. It does the five probes and then the service calls in a fixed order.
        /// Each step sits in its own try, so a failure only turns that one result into "erreur" and
        /// later steps still run. Each service call creates and disposes its own service holder.
        /// </summary>
        void Run() {
            // Probes run one after another, each bounded by the 3-second request timeout, so later
            // results wait on earlier ones.
            Ping1 = Ping("https://prod.app.example") ? "ok" : "erreur";
            Ping2 = Ping("https://preprod.app.example") ? "ok" : "erreur";
            Ping3 = Ping("https://portal.app.example") ? "ok" : "erreur";
            Ping4 = Ping("https://prod.app.example:83") ? "ok" : "erreur";
            Ping5 = Ping("https://preprod.app.example:83") ? "ok" : "erreur";

            try {
                // The measured time covers creating the service holder, the call and disposing the
                // holder, not the call alone.
                var stopwatch = new Stopwatch();
                stopwatch.Start();
                using (var holder = ServiceFactory.CreateService<IDiagnosticsService>()) {
                    holder.Proxy.CallTest();
                }
                stopwatch.Stop();
                Connection = stopwatch.Elapsed.TotalMilliseconds.ToString("N2");
            } catch {
                Connection = "erreur";
            }


            try {
                var stopwatch = new Stopwatch();
                stopwatch.Start();
                using (var holder = ServiceFactory.CreateService<IDiagnosticsService>()) {
                    holder.Proxy.IsAlive();
                }
                stopwatch.Stop();
                IsAlive = stopwatch.Elapsed.TotalMilliseconds.ToString("N2");
            } catch {
                IsAlive = "erreur";
            }


            try {
                var stopwatch = new Stopwatch();
                stopwatch.Start();
                using (var holder = ServiceFactory.CreateService<IDiagnosticsService>()) {
                    // If this call fails, CheckSyntheseResponse keeps its empty initial value,
                    // because the catch only sets CheckSynthese.
                    CheckSyntheseResponse = holder.Proxy.CheckSyntheseLoad("9782711418299");
                }
                stopwatch.Stop();
                CheckSynthese = stopwatch.Elapsed.TotalMilliseconds.ToString("N2");
            } catch {
                CheckSynthese = "erreur";
            }

            // Server names are fetched without timing; only the returned name or "erreur" is
            // shown.
            try {
                using (var holder = ServiceFactory.CreateService<IDiagnosticsService>()) {
                    WebServerName = holder.Proxy.GetWebServerName();
                }
            } catch {
                WebServerName = "erreur";
            }

            try {
                using (var holder = ServiceFactory.CreateService<IDiagnosticsService>()) {
                    SqlServerName = holder.Proxy.GetSqlServerName();
                }
            } catch {
                SqlServerName = "erreur";
            }

            try {
                var stopwatch = new Stopwatch();
                stopwatch.Start();
                using (var holder = ServiceFactory.CreateService<IDiagnosticsService>()) {
                    // As with CheckSynthese, the response text stays empty on failure, and only
                    // the timing property becomes "erreur".
                    CheckUtilisateurTransactionResponse = holder.Proxy.CheckUtilisateurTransaction();
                }
                stopwatch.Stop();
                CheckUtilisateurTransaction = stopwatch.Elapsed.TotalMilliseconds.ToString("N2");
            } catch {
                CheckUtilisateurTransaction = "erreur";
            }

        }

        /// <summary>
        /// Walks the current call stack for the first frame whose declaring type's full name
        /// contains "Standalone", and returns that assembly's version followed by its file's last
        /// write time.
        /// </summary>
        public string Version {
            get {
            // ce code permet de recuperer la version welnolia.standalone.exe quel que soit l'emplacement de cet exe
                try {
                    // First throws InvalidOperationException when no frame matches; the catch then
                    // returns the full exception text in place of a version.
                    var methodBase = new StackTrace().GetFrames().First(f => f.GetMethod().DeclaringType.FullName.Contains("Standalone")).GetMethod();
                    var asm = methodBase.DeclaringType.Assembly;
                    var info = new FileInfo(asm.Location);

                    var dt = info.LastWriteTime;
                    // In the custom format, "/" is replaced by the current culture's date
                    // separator, and HH gives a 24-hour clock.
                    return asm.GetName().Version.ToString() + " - " + dt.ToString("yyyy/MM/dd HH:mm:ss");
                } catch (Exception e) {
                    return e.ToString();
                }

            }
        }

        /// <summary>
        /// These five plain auto-properties are set in the constructor and raise no change
        /// notification.
        /// </summary>
        public int NbTest { get; set; }
        public int NbFail { get; set; }
        public string ConnectionMin { get; set; }
        public string ConnectionMax { get; set; }
        public string ConnectionMean { get; set; }
        /// <summary>
        /// Each notifying setter skips equal strings, so writing the same status twice raises no
        /// event; Run calls these setters from its background thread.
        /// </summary>
        public string Ping1 {
            get {
                return m_Ping1;
            }
            set {
                if (value != m_Ping1) {
                    m_Ping1 = value;
                    OnPropertyChanged("Ping1");
                }
            }
        }

        public string Ping2 {
            get {
                return m_Ping2;
            }
            set {
                if (value != m_Ping2) {
                    m_Ping2 = value;
                    OnPropertyChanged("Ping2");
                }
            }
        }

        public string Ping3 {
            get {
                return m_Ping3;
            }
            set {
                if (value != m_Ping3) {
                    m_Ping3 = value;
                    OnPropertyChanged("Ping3");
                }
            }
        }

        public string Ping4 {
            get {
                return m_Ping4;
            }
            set {
                if (value != m_Ping4) {
                    m_Ping4 = value;
                    OnPropertyChanged("Ping4");
                }
            }
        }

        public string Ping5 {
            get {
                return m_Ping5;
            }
            set {
                if (value != m_Ping5) {
                    m_Ping5 = value;
                    OnPropertyChanged("Ping5");
                }
            }
        }

        public string Connection {
            get {
                return m_Connection;
            }
            set {
                if (value != m_Connection) {
                    m_Connection = value;
                    OnPropertyChanged("Connection");
                }
            }
        }

        public string IsAlive {
            get {
                return m_IsAlive;
            }
            set {
                if (value != m_IsAlive) {
                    m_IsAlive = value;
                    OnPropertyChanged("IsAlive");
                }
            }
        }

        public string CheckSynthese {
            get {
                return m_CheckSynthese;
            }
            set {
                if (value != m_CheckSynthese) {
                    m_CheckSynthese = value;
                    OnPropertyChanged("CheckSynthese");
                }
            }
        }

        public string CheckSyntheseResponse {
            get {
                return m_CheckSyntheseResponse;
            }
            set {
                if (value != m_CheckSyntheseResponse) {
                    m_CheckSyntheseResponse = value;
                    OnPropertyChanged("CheckSyntheseResponse");
                }
            }
        }

        public string CheckUtilisateurTransactionResponse {
            get {
                return m_CheckUtilisateurTransactionResponse;
            }
            set {
                if (value != m_CheckUtilisateurTransactionResponse) {
                    m_CheckUtilisateurTransactionResponse = value;
                    OnPropertyChanged("CheckUtilisateurTransactionResponse");
                }
            }
        }

        public string CheckUtilisateurTransaction {
            get {
                return m_CheckUtilisateurTransaction;
            }
            set {
                if (value != m_CheckUtilisateurTransaction) {
                    m_CheckUtilisateurTransaction = value;
                    OnPropertyChanged("CheckUtilisateurTransaction");
                }
            }
        }

        public string WebServerName {
            get {
                return m_WebServerName;
            }
            set {
                if (value != m_WebServerName) {
                    m_WebServerName = value;
                    OnPropertyChanged("WebServerName");
                }
            }
        }

        public string SqlServerName {
            get {
                return m_SqlServerName;
            }
            set {
                if (value != m_SqlServerName) {
                    m_SqlServerName = value;
                    OnPropertyChanged("SqlServerName");
                }
            }
        }

        /// <summary>
        /// Issues a default request to the given URI with a 10-second timeout and returns true when
        /// GetResponse does not throw; an invalid URI or any request error returns false.
        /// </summary>
        static bool PingWithHttpClient(string nameOrAddress) {
            try {
                var wr = WebRequest.Create(nameOrAddress);
                wr.Timeout = 10000; // 10 secs timeout
                wr.GetResponse();
                return true;
            } catch {
                return false;
            }
        }



        /// <summary>
        /// Sends echoNum ICMP echoes to host, each waiting at most 120 ms, and sums the round-trip
        /// times of the successful replies only.
        /// </summary>
        public static double PingTimeAverage(String host, int echoNum) {
            long totalTime = 0;
            int timeout = 120;
            Ping pingSender = new Ping();
            for (int i = 0; i < echoNum; i++) {
                // A failed or timed-out reply adds nothing to the total but still counts in the
                // divisor.
                PingReply reply = pingSender.Send(host, timeout);
                if (reply.Status == IPStatus.Success) {
                    totalTime += reply.RoundtripTime;
                }
            }
            // Long division happens before the conversion to double: replies of 10, 12 and 15 over
            // 3 echoes give 37 / 3 = 12, and an echoNum of 0 throws DivideByZeroException.
            return totalTime / echoNum;
        }

    }



}
