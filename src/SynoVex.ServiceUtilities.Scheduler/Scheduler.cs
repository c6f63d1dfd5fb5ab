/*
 * Runs scheduled tasks by their recurrences. Start launches one background loop thread that,
 * locking the task list and then each task, starts every due task on its own thread, writes a RUN
 * or WAIT status record for each other idle task, and sleeps until the earliest next run time. The
 * sleep lasts at most 15 minutes and ends early when the auto-reset event is set by AddTask, Stop
 * or a finishing task. Stop sets the stop flag, wakes the loop and joins it; the loop then asks
 * running tasks to stop and waits until none runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Timers;
using ElectreUtility;
using System.Configuration;
namespace SynoVex.ServiceUtilities.Scheduler
{
    public sealed class Scheduler : IDisposable
    {
        /// <summary>
        /// When true, every event log message is also written to the console.
        /// </summary>
        public static bool IsInteractive = false;

        public class TaskInfo
        {
            public string TaskName { get; internal set; }

            public string Description { get; internal set; }

            public string LastAction { get; internal set; }

            public bool IsRunning { get; internal set; }

            public DateTime? MostRecentRunTime { get; internal set; }

            public TimeSpan LastDuration { get; internal set; }
        }

        /// <summary>
        /// One registered task: pairs an IScheduledTask with its Recurrence and runs it on a new
        /// thread each time the loop finds it due; its own monitor guards IsRunning and the timing
        /// fields.
        /// </summary>
        public class Task
        {
            private readonly Scheduler m_Scheduler;
            private Thread m_Thread;
            /// <summary>
            /// Set by DeleteTask when the task is running; the loop removes the task on a later
            /// pass once it has stopped running.
            /// </summary>
            public bool ForDeletion;
            /// <summary>
            /// Start time of the run most recently launched by this object; RunTask measures the
            /// duration from it.
            /// </summary>
            private DateTime m_MostRecentRunTime;
            private TimeSpan m_LastDuration;
            public readonly string TaskName;
            public readonly string Description;
            public readonly Recurrence Recurrence;
            public readonly IScheduledTask ScheduledTask;

            public Task(Scheduler scheduler, string taskName, string description, Recurrence recurrence, IScheduledTask scheduledTask)
            {
                m_Scheduler = scheduler;
                this.TaskName = taskName;
                this.Description = description;
                this.Recurrence = recurrence;
                this.ScheduledTask = scheduledTask;
            }

            public TaskInfo GetTaskInfo()
            {
                lock (this)
                {
                    // Before this object has launched a run, m_Thread is null and the run time is
                    // taken from the Recurrence instead.
                    return new TaskInfo
                           {
                               TaskName = TaskName,
                               Description = Description,
                               LastAction = ScheduledTask.LastAction,
                               IsRunning = IsRunning,
                               LastDuration = m_LastDuration,
                               MostRecentRunTime = m_Thread != null ? m_MostRecentRunTime : Recurrence.MostRecentRunTime
                           };
                }
            }

            public bool IsRunning { get; private set; }

            public void Run()
            {
                lock (this)
                {
                    // The start time is stored as the most recent run as soon as the run is started,
                    // so the run counts for its slot before its thread begins and interval checks
                    // count from when the run began.
                    Recurrence.MostRecentRunTime = m_MostRecentRunTime = DateTime.Now;

                    // When the loop calls Run it already holds this task's lock, so the new
                    // thread's first lock in RunTask waits until the loop moves on.
                    m_Thread = new Thread(RunTask);
                    m_Thread.Name = TaskName;
                }

                m_Thread.Start();
            }

            private void RunTask()
            {
                lock (this)
                {
                    // If an earlier run of this task is still executing, this thread ends without
                    // running it, so one Task never runs two copies at once.
                    if (IsRunning)
                        return;

                    IsRunning = true;
                }

                try
                {
                    ScheduledTask.Run();
                }
                catch (Exception ex)
                {
                    // Failures are logged and swallowed, except that a database connectivity
                    // failure ends the whole process.
                    Scheduler.WriteToEventLog(EventLogEntryType.Error, "{0}: {1}\n{2}", TaskName, ex.Message, ex.StackTrace);
                    Scheduler.FailFastOnDbFailureIfNeeded(TaskName, ex);
                }
                finally
                {
                    lock (this)
                    {
                        m_LastDuration = DateTime.Now.Subtract(m_MostRecentRunTime);
                        IsRunning = false;
                    }

                    // Wakes the loop, which leaves running tasks out of its sleep calculation;
                    // without this it could wait up to 15 minutes before checking this task again.
                    m_Scheduler.SignalTaskChanged();

                    // The status record is best effort: any failure while writing it is ignored.
                    try
                    {
                        TraceXML statusTrace = new TraceXML(System.Configuration.ConfigurationManager.AppSettings["ServiceStatutLogPath"] ?? "");
                        // The trigger is shown by the last dot-separated part of its ToString, so
                        // a trigger with the default type name, such as ...Scheduler.Weekly,
                        // appears as Weekly.
                        string statut = string.Format("Start:{0};Interval:{1};Trigger:{2};Duration:{3};FINISHED",
                            this.Recurrence.Start, this.Recurrence.Interval, this.Recurrence.Trigger.ToString().Split('.').Last(), this.Recurrence.Duration);
                        // The service stays 0 unless the name matches: export or statistiques
                        // gives Exports_Host, and fluxauto, checked second, overrides it with
                        // FluxAuto_Host.
                        enumServices service = 0;
                        if (TaskName.ToLower().Contains("export") || TaskName.ToLower().Contains("statistiques"))
                            service = enumServices.Exports_Host;
                        if (TaskName.ToLower().Contains("fluxauto"))
                            service = enumServices.FluxAuto_Host;
                        statusTrace.WriteXMLServiceStatut(service, TaskName, statut, true, "");
                    }
                    catch { }
                }
            }

            public void Stop()
            {
                lock (this)
                {
                    // Only passes a stop request to a running task; it does not wait for the task
                    // to end.
                    if (IsRunning == false)
                        return;

                    ScheduledTask.Stop();
                }
            }
        }

        private System.Threading.Thread m_Thread;
        /// <summary>
        /// Volatile because Stop writes it on the caller's thread while the loop thread reads it.
        /// </summary>
        private volatile bool m_StopRequested;
        private readonly List<Task> m_Tasks = new List<Task>();
        /// <summary>
        /// Auto-reset, so each Set releases one wait and then resets; a Set made before a wait
        /// still ends that wait at once.
        /// </summary>
        private readonly EventWaitHandle m_SignalTaskFinished = new EventWaitHandle(false, EventResetMode.AutoReset);
        internal const string EventSource = "Scheduler";
        /// <summary>
        /// Lower bound for a computed sleep, so a next run time that is past or very close cannot
        /// make the loop spin.
        /// </summary>
        private static readonly TimeSpan m_MinSleep = TimeSpan.FromSeconds(1);

        public static void InstallEventSources()
        {
            // Creating an event source usually requires administrative rights; the source is
            // placed in the Application log.
            if (!EventLog.SourceExists(EventSource))
                EventLog.CreateEventSource(new EventSourceCreationData(EventSource, "Application"));
        }

        private static void WriteToEventLog(EventLogEntryType type, string message, params object[] args)
        {
            if (IsInteractive)
                Console.WriteLine(message, args);

            EventLog.WriteEntry(EventSource, string.Format(message, args), type);
        }

        private static void FailFastOnDbFailureIfNeeded(string taskName, Exception exception)
        {
            // Only exceptions classified as database connectivity failures end the process; all
            // others return here.
            if (!BackendConnectivity.IsDbConnectivityException(exception))
                return;

            var message = string.Format("{0}: arrêt du process suite à une perte de connectivité DB pour déclencher le recovery Windows Service.", taskName);
            // Each logging step has its own catch so a failing log cannot keep FailFast from
            // running.
            try { WriteToEventLog(EventLogEntryType.Error, message); } catch { }
            try
            {
                Trace.TraceError("{0}\n{1}", message, exception);
                Trace.Flush();
            }
            catch { }
            // FailFast ends the process at once: finally blocks, the scheduler's stop sequence and
            // other running tasks do not finish.
            Environment.FailFast(message, exception);
        }

        public void Start()
        {
            // Any existing loop is stopped and joined first so two loops never share the task
            // list.
            if (m_Thread != null)
                Stop();

            m_StopRequested = false;
            m_Thread = new Thread(Run) { IsBackground = true };
            m_Thread.Start();
        }

        public void Stop()
        {
            m_StopRequested = true;
            // Setting the event wakes a sleeping loop so it sees the flag now, not after up to 15
            // minutes.
            SignalTaskChanged();

            // Join returns only after the loop has asked every task to stop and all have finished.
            if (m_Thread != null)
                m_Thread.Join();
            m_Thread = null;
        }

        private void Run()
        {
            bool isRunning;

            do
            {
                // Reset each pass: 15 minutes is the longest sleep, shortened by the earliest next
                // run time found below.
                var minSleepTime = TimeSpan.FromMinutes(15);

                lock (m_Tasks)
                {
                    DateTime now = DateTime.Now;
                    List<Task> tasksToDelete = new List<Task>();

                    foreach (var task in this.m_Tasks)
                    {
                        // Locks are taken list first, then task; keep that order in any code that
                        // needs both.
                        lock (task)
                        {
                            // Running tasks add nothing to the sleep time; their finish signal
                            // wakes the loop instead.
                            if (task.IsRunning)
                            {
                                continue;
                            }
                            
                            if (task.ForDeletion)
                            {
                                tasksToDelete.Add(task);
                                continue;
                            }
                            

                            // A due task gets a RUN status record and is then started; a failure
                            // writing the record is logged but does not stop the run.
                            if (task.Recurrence.IsValidRunTime(now))
                            {
                                // Trace LOG  la tache execute
                                try
                                {
                                    // The TraceLog setting must be exactly 1 by ordinal compare; a
                                    // missing setting compares unequal, so nothing is traced.
                                    if (string.Compare(ConfigurationManager.AppSettings["TraceLog"], "1", StringComparison.Ordinal) == 0)
                                        Trace.TraceInformation("Date Execution : " + now + " - Nom : " + task.TaskName + " - Statut : RUN -  Date Plannifie : " + task.Recurrence.Start + " -  ");
                                    TraceXML statusTrace = new TraceXML(System.Configuration.ConfigurationManager.AppSettings["ServiceStatutLogPath"] ?? "");
                                    string statut = string.Format("Start:{0};Interval:{1};Trigger:{2};Duration:{3};RUN",
                                        task.Recurrence.Start, task.Recurrence.Interval, task.Recurrence.Trigger.ToString().Split('.').Last(), task.Recurrence.Duration);
                                    string executable = "Imports.Host.exe";
                                    enumServices service = 0;
                                    if (task.TaskName.ToLower().Contains("export") || task.TaskName.ToLower().Contains("statistiques"))
                                    {
                                        service = enumServices.Exports_Host;
                                        executable = "Exports.Host.exe";
                                    }
                                    if (task.TaskName.ToLower().Contains("fluxauto"))
                                    {
                                        service = enumServices.FluxAuto_Host;
                                        executable = "FluxAuto.Host.exe";
                                    }
                                    // Version with an empty library name finds the executable in
                                    // this assembly's folder and reports its file version and
                                    // write time.
                                    statusTrace.WriteXMLServiceStatut(service, task.TaskName, statut, true, Version("", executable));
                                }
                                catch (Exception err)
                                {
                                    WriteToEventLog(EventLogEntryType.Error, "{0} at {1}", err.Message, err.StackTrace);
                                }
                                task.Run();
                            }
                            else
                            {
                                // Trace LOG  a la tache  attend son execution
                                try
                                {
                                    if (string.Compare(ConfigurationManager.AppSettings["TraceLog"], "1", StringComparison.Ordinal) == 0)
                                        Trace.TraceInformation("Date Execution : " + now + " - Nom : " + task.TaskName + " - Statut : WAIT -  Date Plannifie : " + task.Recurrence.Start + " -  ");
                                    TraceXML statusTrace = new TraceXML(System.Configuration.ConfigurationManager.AppSettings["ServiceStatutLogPath"] ?? "");
                                    string statut = string.Format("Start:{0};Interval:{1};Trigger:{2};Duration:{3};WAIT",
                                        task.Recurrence.Start, task.Recurrence.Interval, task.Recurrence.Trigger.ToString().Split('.').Last(), task.Recurrence.Duration);
                                    string executable = "Imports.Host.exe";
                                    enumServices service = 0;
                                    if (task.TaskName.ToLower().Contains("export") || task.TaskName.ToLower().Contains("statistiques"))
                                    {
                                        service = enumServices.Exports_Host;
                                        executable = "Exports.Host.exe";
                                    }
                                    if (task.TaskName.ToLower().Contains("fluxauto"))
                                    {
                                        service = enumServices.FluxAuto_Host;
                                        executable = "FluxAuto.Host.exe";
                                    }
                                    // Same record as the RUN case, with WAIT in the status and
                                    // false where RUN passes true.
                                    statusTrace.WriteXMLServiceStatut(service, task.TaskName, statut, false, Version("", executable));
                                }
                                catch (Exception err)
                                {
                                    WriteToEventLog(EventLogEntryType.Error, "{0} at {1}", err.Message, err.StackTrace);
                                }

                                // The sleep is the gap to the next run, raised to at least one
                                // second and kept only if it is the smallest so far: a next run in
                                // 300 ms gives 1 s, one in 40 minutes leaves the 15-minute cap. A
                                // null next run time adds nothing.
                                DateTime? nextRunTime = task.Recurrence.GetNextRunTime(now);
                                if (nextRunTime != null)
                                {
                                    TimeSpan sleepTime = nextRunTime.Value.Subtract(now);
                                    if (sleepTime < m_MinSleep)
                                        sleepTime = m_MinSleep;

                                    if (sleepTime < minSleepTime)
                                        minSleepTime = sleepTime;
                                }
                            }

                           

                        }
                    }

                    // Removal waits until after the foreach, because removing from a List while
                    // enumerating it throws.
                    foreach (var task in tasksToDelete)
                    {
                        m_Tasks.Remove(task);
                    }
                }

                // Returns early when AddTask, Stop or a finishing task sets the event.
                m_SignalTaskFinished.WaitOne(minSleepTime);
            } while (m_StopRequested == false);

            // After the stop request every task gets a stop call; Task.Stop ignores tasks that are
            // not running.
            lock (m_Tasks)
            {
                foreach (Task task in m_Tasks)
                    task.Stop();
            }

            // Polls until no task runs, waking every 5 seconds or whenever a task signals that it
            // finished.
            do
            {
                isRunning = false;
                lock (m_Tasks)
                {
                    foreach (var task in m_Tasks)
                    {
                        if (task.IsRunning)
                        {
                            isRunning = true;
                            break;
                        }
                    }
                }

                if (isRunning)
                    m_SignalTaskFinished.WaitOne(TimeSpan.FromSeconds(5));
            } while (isRunning);
        }

        /// <summary>
        /// The live list, not a copy; code that enumerates or changes it should lock it as the loop
        /// does, and changes made here do not wake the loop.
        /// </summary>
        public List<Task> Tasks
        {
            get { return m_Tasks; }
        }

        public int Capacity
        {
            get { return m_Tasks.Capacity; }
            set { m_Tasks.Capacity = value; }
        }

        public int Count
        {
            get { return m_Tasks.Count; }
        }

        public void AddTask(string taskName, string description, Recurrence recurrence, IScheduledTask scheduledTask)
        {
            lock (m_Tasks)
                m_Tasks.Add(new Task(this, taskName, description, recurrence, scheduledTask));

            // Wakes the loop so the new task is checked now rather than after the current sleep.
            SignalTaskChanged();
        }

        public void DeleteTask(string taskName)
        {
            lock (m_Tasks)
            {
                Task taskToDelete = null;
                // Names are matched ordinally, and only the first match is handled although
                // AddTask accepts duplicates. A running match is just flagged for the loop to
                // remove later; no match leaves the list unchanged.
                foreach (var existTask in m_Tasks)
                {
                    if (String.Compare(existTask.TaskName, taskName, StringComparison.Ordinal) == 0)
                    {
                        if (existTask.IsRunning)
                            existTask.ForDeletion = true;
                        else
                            taskToDelete = existTask;

                        break;
                    }
                }
                if (taskToDelete != null)
                    m_Tasks.Remove(taskToDelete);
            }
        }

        private void SignalTaskChanged()
        {
            m_SignalTaskFinished.Set();
        }

        public void Dispose()
        {
            // After Close, Set and WaitOne on the event throw ObjectDisposedException, so stop the
            // scheduler before disposing it.
            m_SignalTaskFinished.Close();
        }

        // Fonction  get Version Executable
        public string Version(string LibrairyName, string ExecutableName)
        {
            // Returns the FileVersion plus the file's last write time as yyyy/MM/dd HH:mm:ss; any
            // failure, such as First finding no match, returns the exception text instead.
            try
            {
                System.IO.FileInfo file;
                //Case use the Librairy dll
                if (LibrairyName != "")
                {
                    // A non-empty library name picks the first stack frame whose declaring type's
                    // full name contains it and uses that type's assembly file.
                    StackTrace stackTrace = new StackTrace();    
                    var librarie = stackTrace.GetFrames().Where(f => f.GetMethod().DeclaringType.FullName.Contains(LibrairyName)).First();
                    file = new System.IO.FileInfo(librarie.GetMethod().DeclaringType.Assembly.Location);
                }

                //Case use the Execuatble file
                else if (ExecutableName != "")
                {
                    System.IO.DirectoryInfo folder = new System.IO.DirectoryInfo(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
                    // Takes the first file in the executing assembly's folder whose name ends with
                    // the executable name.
                    file = folder.GetFiles("*" + ExecutableName).First();
                }
                else
                {
                    file = new System.IO.FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
                }
 
                DateTime lastWriteTime = file.LastWriteTime;
                FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(file.FullName);
                return myFileVersionInfo.FileVersion + " - " + string.Format("{0:yyyy/MM/dd HH:mm:ss}", lastWriteTime);
            }
            catch (Exception err)
            {
                return err.ToString();
            }
        }
    }
}
