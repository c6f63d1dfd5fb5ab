/*
 * Times a piece of work with a Stopwatch and appends one semicolon-separated line per measurement
 * to a log file named after the user and the day. Callers create it with pstrCanTrace "1", call
 * BeginTrace before the work and call EndTrace after it. With any other flag value, or with the
 * parameterless constructor, BeginTrace never starts the watch and EndTrace writes nothing.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace SynoVex.Welnolia.Refonte.Shared
{
    public class  old_TraceIt
    {
        private bool CanTrace { get; set; }
        private Stopwatch MyWatch { get; set; }
        private object objElement { get; set; }
        private string MethodName { get; set; }
        private string strTitleComplement { get; set; }
        private string TracePath { get; set; }

        public  old_TraceIt()
        {
            CanTrace = false;
            MyWatch = new Stopwatch();
        }

        public  old_TraceIt(  string pstrCanTrace,
                        object pObjElement,
                        string pMethodName,
                        string pTracePath,
                        string pStrTitleComplement)
        {
            CanTrace = pstrCanTrace == "1" ? true : false;
            MyWatch = new Stopwatch();
            objElement = pObjElement;
            MethodName = pMethodName;
            strTitleComplement = pStrTitleComplement;

            // An empty or nonexistent directory leaves TracePath empty, so the log file is created
            // relative to the current working directory. Otherwise a trailing backslash is added
            // if missing.
            TracePath = "";
            if (pTracePath.Length <= 0) return;
            if (!Directory.Exists(pTracePath)) return;

            TracePath = pTracePath.Substring(pTracePath.Length - 1, 1) == @"\" ? pTracePath : pTracePath + @"\";
        }

        public  void BeginTrace()
        {
            if (CanTrace)
                MyWatch.Start();
        }

        public  void EndTrace()
        {
            // Only a running watch is logged, so a second EndTrace without a new BeginTrace writes
            // nothing. Stopwatch.Start resumes rather than resets, so repeated Begin/End pairs log
            // cumulative time.
            if (!MyWatch.IsRunning) return;
            MyWatch.Stop();
            TimeSpan ts = MyWatch.Elapsed;
            TraceForAnalyse(ts);
        }

        private  void TraceForAnalyse(TimeSpan pTsMyWatchElapsed)
        {
            // Any exception while logging, such as one from a null objElement or an unwritable
            // file, is discarded so that tracing does not interrupt the caller.
            try
            {
                _TraceForAnalyse(objElement, pTsMyWatchElapsed, MethodName, strTitleComplement);
            }
            catch (Exception)
            {
            }
        }

        private  void _TraceForAnalyse(object strElement, TimeSpan ts, string MethodName, string strTitleComplement = "")
        {
            string path = $@"{TracePath}Analyse_{Environment.UserName.ToString().Trim()}_{DateTime.Now.ToString("yyyy_MM_dd")}.log";
            TextWriterTraceListener myTextListener = new TextWriterTraceListener(path, "TraceAnalyse");
            FileInfo fileInfo = new FileInfo(path);
            
            // The header line is written only when the file does not exist at the moment of this
            // check.
            if (!fileInfo.Exists)
                myTextListener.WriteLine("Machine;Utilisateur;DateHeure;Titre;Class;Method;TempsExecution");
            
            string strClass = strElement is string ? strElement.ToString() : strElement.GetType().FullName;
            // Writes minutes, seconds and hundredths, and leaves out hours: 1 min 5.437 s gives
            // "01:05.43".
            string strDuration = $"{ts.Minutes:00}:{ts.Seconds:00}.{ts.Milliseconds/10:00}";

            myTextListener.WriteLine($"{Environment.MachineName};{Environment.UserName};{DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")};{strTitleComplement};{strClass};{MethodName};{strDuration}");
            try
            {
                myTextListener.Flush();
            }
            catch (Exception)
            { }
            try
            {
                myTextListener.Dispose();
            }
            catch (Exception)
            { }
        }
    }
}
