using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace WelnoliaUtility
{
    /// <summary>
    /// Times one user action (BeginTrace .. EndTrace) and appends a line to a daily log file, when the
    /// "TraceLog" setting is on ("true" or "1") and "TraceLogPath" names a folder. A trace never fails the action.
    /// </summary>
    public class TraceIt
    {
        private readonly bool m_Enabled;
        private readonly string m_Folder;
        private readonly string m_Source;
        private readonly string m_Method;
        private readonly string m_Category;
        private Stopwatch m_Stopwatch;
        private DateTime m_Start;

        /// <summary>A trace that writes nothing.</summary>
        public TraceIt()
        {
        }

        /// <param name="traceLog">The "TraceLog" setting.</param>
        /// <param name="source">The caller, or its name.</param>
        /// <param name="method">The calling method.</param>
        /// <param name="traceLogPath">The folder of the log files.</param>
        /// <param name="category">The action traced, e.g. "Societe/AccesRapide/Rechercher".</param>
        public TraceIt(string traceLog, object source, string method, string traceLogPath, string category)
        {
            m_Enabled = (string.Equals(traceLog, "true", StringComparison.OrdinalIgnoreCase) || traceLog == "1") && !string.IsNullOrEmpty(traceLogPath);
            m_Folder = traceLogPath;
            m_Source = source as string ?? (source == null ? "" : source.GetType().FullName);
            m_Method = method;
            m_Category = category;
        }

        public void BeginTrace()
        {
            m_Start = DateTime.Now;
            m_Stopwatch = Stopwatch.StartNew();
        }

        public void EndTrace()
        {
            if (!m_Enabled || m_Stopwatch == null)
            {
                return;
            }
            m_Stopwatch.Stop();
            string line = string.Join("\t", m_Start.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture), Environment.UserName,
                m_Category, m_Source, m_Method, m_Stopwatch.ElapsedMilliseconds.ToString(CultureInfo.InvariantCulture));
            try
            {
                Directory.CreateDirectory(m_Folder);
                File.AppendAllText(Path.Combine(m_Folder, "Trace_" + m_Start.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + ".log"), line + Environment.NewLine);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
