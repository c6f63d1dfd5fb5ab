/*
 * Writes tracing events for a search-engine server through one lazily created EventSource. It also
 * keeps a per-thread stack of named contexts, whose slash-joined path is prepended to
 * search-engine events. Callers open a context with ContextLog.NestedContext, typically in a using
 * block. Each new context links to the one open before it and stays current until disposed.
 * Depending on LogContextBeginEnd, a context writes Begin, BeganAt and End events, with elapsed
 * time from a Stopwatch. Contexts must be disposed innermost first; out-of-order disposal is
 * reported and leaves the stack unchanged.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.Tracing;

namespace SynoVex.Welnolia.Refonte.Shared.Diagnostics
{
    [EventSource(Name = "SynoVex-Calipse-Server")]
    public class CalipseServerEventSource : EventSource
    {
        /// <summary>
        /// Keyword bit flags let a listener enable context tracing and search-engine events
        /// separately.
        /// </summary>
        public class Keywords
        {
            public const EventKeywords ContextLog = (EventKeywords)1;

            public const EventKeywords SearchEngine = (EventKeywords)2;
        }
        
        /// <summary>
        /// Logged at Warning level, so a listener enabled only for warnings still receives the
        /// startup settings, which arrive as preformatted strings.
        /// </summary>
        [Event(42000, Message = "SearchEngine startup", Level = EventLevel.Warning,
            Keywords = Keywords.SearchEngine)]
        public void SearchEngineStartup(string updateScanInterval, string purgeCachesInterval,
            string dailyOptimizationTime)
        {
            WriteEvent(42000, updateScanInterval, purgeCachesInterval, dailyOptimizationTime);
        }

        /// <summary>
        /// The message uses {0} and {2}, so idEnregistrement is recorded in the payload but not
        /// shown in the formatted text.
        /// </summary>
        [Event(42001, Message = "{0}: UnknownClilFelCode: \"{2}\"", Level = EventLevel.Warning, 
            Keywords = Keywords.SearchEngine)]
        internal void UnknownClilFelCode(string context, int idEnregistrement, string dilicomArticleTheme)
        {
            WriteEvent(42001, context, idEnregistrement, dilicomArticleTheme);
        }

        [Event(42002, Message = "{0}: {1} to add or update, {2} to delete, changeTrackingVersion={3}", 
            Level = EventLevel.Informational, 
            Keywords = Keywords.SearchEngine)]
        internal void UpdateInfo(string context, int toAddOrUpdateCount,
            int toDeleteCount, long changeTrackingVersion)
        {
            WriteEvent(42002, context, toAddOrUpdateCount, toDeleteCount, changeTrackingVersion);
        }

        public class Tasks
        {
        }

        /// <summary>
        /// Lazy&lt;T&gt; in its default mode creates the event source once, even under concurrent
        /// first access, so every caller shares one source.
        /// </summary>
        public static CalipseServerEventSource Log
        {
            get { return s_Log.Value; }
        }

        /// <summary>
        /// ThreadStatic fields start null on every thread. Each thread therefore builds its own
        /// ContextLogImpl on first access, and context stacks from different threads never mix.
        /// </summary>
        public static ContextLogImpl ContextLog
        {
            get
            {
                if (ts_ContextLog == null)
                {
                    ts_ContextLog = new ContextLogImpl();
                }
                return ts_ContextLog;
            }
        }

        [ThreadStatic]
        private static ContextLogImpl ts_ContextLog;

        [Event(1, Level = EventLevel.Error, Keywords = Keywords.ContextLog,
            Message = "ContextLog not empty on final dispose")]
        internal void ContextLogStackNotEmptyOnFinalDispose(string remainingContext)
        {
            WriteEvent(1, remainingContext);
        }

        [Event(2, Level = EventLevel.Error, Keywords = Keywords.ContextLog,
            Message = "ContextLog mismatch on dispose")]
        internal void ContextLogMismatchOnDispose(string expectedContext, string actualContext)
        {
            WriteEvent(2, expectedContext, actualContext);
        }

        [Event(3, Keywords = Keywords.ContextLog, Message = "{0}: Begin",
            Level = EventLevel.LogAlways)]
        internal void NestedContextBegin(string context)
        {
            WriteEvent(3, context);
        }

        [Event(4, Keywords = Keywords.ContextLog, Message = "{0}: Began at {1}",
            Level = EventLevel.LogAlways)]
        internal void NestedContextBeganAt(string context, DateTime beganAt)
        {
            WriteEvent(4, context, beganAt);
        }

        [Event(5, Keywords = Keywords.ContextLog, Message = "{0}: End",
            Level = EventLevel.LogAlways)]
        internal void NestedContextEnd(string context, string elapsed)
        {
            WriteEvent(5, context, elapsed);
        }

        private CalipseServerEventSource()
        {
        }

        private static Lazy<CalipseServerEventSource> s_Log =
            new Lazy<CalipseServerEventSource>(() => new CalipseServerEventSource());

        public sealed class ContextLogImpl
        {
            /// <summary>
            /// Top of this thread's context stack; null when no nested context is open.
            /// </summary>
            private NestedContextImpl m_Last;

            /// <summary>
            /// These wrappers prepend the current context path before writing, so callers pass only
            /// the event data.
            /// </summary>
            public void UnknownClilFelCode(int idEnregistrement, string dilicomArticleTheme)
            {
                CalipseServerEventSource.Log.UnknownClilFelCode(GetContext(), idEnregistrement,
                    dilicomArticleTheme);
            }

            public void UpdateInfo(int toAddOrUpdateCount, int toDeleteCount, long changeTrackingVersion)
            {
                CalipseServerEventSource.Log.UpdateInfo(GetContext(), toAddOrUpdateCount, 
                    toDeleteCount, changeTrackingVersion);
            }

            internal ContextLogImpl()
            {
            }

            /// <summary>
            /// Pushes a new context on top of the current one. Disposing the returned object pops
            /// it, so contexts must be disposed in reverse order of opening.
            /// </summary>
            public IDisposable NestedContext(string localContext, 
                LogContextBeginEnd logBeginEnd = LogContextBeginEnd.NO)
            {
                return new NestedContextImpl(localContext, logBeginEnd, 
                    this, m_Last);
            }

            internal string GetContext()
            {
                // Events written outside any context carry an empty context string.
                if (m_Last == null) return "";
                return m_Last.GetContext();
            }

            class NestedContextImpl : IDisposable
            {
                private bool m_Disposed = false;
                private readonly string m_LocalContext;
                private readonly LogContextBeginEnd m_LogContextBeginEnd;
                private readonly ContextLogImpl m_ContextLog;
                private readonly NestedContextImpl m_Prev;
                private Stopwatch m_Stopwatch;

                private string m_Context;

                internal NestedContextImpl(string localContext, LogContextBeginEnd logContextBeginEnd, 
                    ContextLogImpl contextLog, NestedContextImpl prev)
                {
                    m_LocalContext = localContext;
                    m_LogContextBeginEnd = logContextBeginEnd;
                    m_ContextLog = contextLog;
                    m_Prev = prev;
                    // Becomes the current context at once, so later NestedContext calls chain onto
                    // it.
                    m_ContextLog.m_Last = this;
                    if (m_LogContextBeginEnd == LogContextBeginEnd.YES)
                    {
                        Log.NestedContextBegin(GetContext());
                    }
                    // YES and IFNEEDED both time the context. NO creates no stopwatch and so never
                    // logs End.
                    if (m_LogContextBeginEnd != LogContextBeginEnd.NO)
                    {
                        m_Stopwatch = new Stopwatch();
                        m_Stopwatch.Start();
                    }
                }

                public void Dispose()
                {
                    // A second Dispose does nothing, and this also holds after a mismatch.
                    if (m_Disposed) return;
                    m_Disposed = true;
                    // While an inner context is still open, the mismatch is logged with this
                    // context's path and the calling thread's current path, and the stack is not
                    // popped.
                    if (!object.ReferenceEquals(m_ContextLog.m_Last, this))
                    {
                        Log.ContextLogMismatchOnDispose(GetContext(), ContextLog.GetContext());
                        return;
                    }
                    if (m_Stopwatch != null)
                    {
                        m_Stopwatch.Stop();
                        TimeSpan elapsed = m_Stopwatch.Elapsed;
                        // For IFNEEDED, this GetContext call may be the first one, in which case
                        // it writes BeganAt just before End.
                        Log.NestedContextEnd(GetContext(), elapsed.ToString());
                    }
                    // Pops this context and restores the previous one as current.
                    m_ContextLog.m_Last = m_Prev;
                }

                internal string GetContext()
                {
                    // The path is built once and cached. For example, opening Import and then
                    // Livres inside it gives Import/Livres.
                    if (m_Context == null)
                    {
                        if (m_Prev == null)
                        {
                            m_Context = m_LocalContext;
                        }
                        else
                        {
                            m_Context = m_Prev.GetContext() + "/" + m_LocalContext;
                        }
                        // IFNEEDED writes its start only when its path is first needed. That
                        // happens through an event inside it, a nested context's path, or at
                        // latest its own End. The start time is back-computed from the stopwatch.
                        if (m_LogContextBeginEnd == LogContextBeginEnd.IFNEEDED)
                        {
                            DateTime beganAt = DateTime.Now.Subtract(m_Stopwatch.Elapsed);
                            Log.NestedContextBeganAt(m_Context, beganAt);
                        }
                    }
                    return m_Context;
                }

            }
        }
    }
}
