/*
 * Static logging front end over Enterprise Library's Logger. Most writes check the requested level
 * against a configured TraceSwitch, build a LogEntry whose first category is the level name, and
 * hand it to Logger. A lazily created singleton holds the switch and a per-thread dictionary of
 * method timer stacks. WriteStartMethod pushes a timer for its caller and WriteEndMethod pops it
 * and logs the elapsed time, and both run only when the switch is Verbose. A few overloads write
 * without any level check.
 */
#region Using Directives
using Microsoft.Practices.EnterpriseLibrary.Logging;

using System;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Collections.Generic;

#endregion Using Directives

namespace Jallavik.Cms.Instrumentation {
    public sealed class Log {
        #region Constants
        /// <summary>
        /// Name of the TraceSwitch read from the application's diagnostics configuration; its level
        /// gates every level-checked write and all method timing.
        /// </summary>
        private const string LOG_LEVEL_SWITCH = "LogLevel";
        private const string LOG_LEVEL_DESC = "Logging Level";
        #endregion

        #region Members
        /// <summary>
        /// Volatile so that the unlocked null check in logInstance sees the fully built instance
        /// once another thread has published it.
        /// </summary>
        private static volatile Log _instance = null;
        /// <summary>
        /// One lock object guards both singleton creation and every read or change of
        /// threadSafeMethodStacks.
        /// </summary>
        private static Object objToLockThread = new Object();

        private TraceSwitch setLogLevel;
        /// <summary>
        /// Open method timers keyed by managed thread id. Each stack holds the methods entered but
        /// not yet exited on that thread, with the innermost on top, and a key is removed once its
        /// stack is empty.
        /// </summary>
        private Dictionary<int, Stack<StackTimerInfo>> threadSafeMethodStacks;
        #endregion

        #region Construction
        private Log() {
            setLogLevel = new TraceSwitch(LOG_LEVEL_SWITCH, LOG_LEVEL_DESC);
            threadSafeMethodStacks = new Dictionary<int, Stack<StackTimerInfo>>();
        }
        #endregion

        #region Public

        #region Write...
        /// <summary>
        /// The level-checked overloads share one shape: ShouldLog gates, BuildLogEntry adds the
        /// level name as the first category and maps the severity, and BaseWrite sends. Nothing is
        /// built when the check fails.
        /// </summary>
        public static void WriteMessage(string message, LogLevel level) {
            if(logInstance.ShouldLog(level)) {

                logInstance.BaseWrite(logInstance.BuildLogEntry(message, level, null));
            }
        }

        /// <summary>
        /// Logs the full exception text from ToString, including type, message and stack trace. ex
        /// is read only after the level passes, so a null ex at a suppressed level does not throw.
        /// </summary>
        public static void WriteMessage(Exception ex, LogLevel level) {
            if(logInstance.ShouldLog(level)) {
                logInstance.BaseWrite(logInstance.BuildLogEntry(ex.ToString(), level, null));
            }
        }

        public static void WriteMessage(string message, LogLevel level, IEnumerable<string> categories) {
            if(logInstance.ShouldLog(level)) {
                logInstance.BaseWrite(logInstance.BuildLogEntry(message, level, categories));
            }
        }
        /// <summary>
        /// Adds an empty property bag and goes through the categories path, so the entry is written
        /// at Verbose with no level check.
        /// </summary>
        public static void WriteMessage(string message, string category) {
            WriteMessage(message, category, new Dictionary<string, object>());
        }
        public static void WriteMessage(string message, string category, Dictionary<string, object> extendedProperties) {
            // A null or empty category makes the call write nothing at all.
            if(String.IsNullOrEmpty(category)) {
                return;
            }
            List<string> categories = new List<string>{
                category
            };
            WriteMessage(message, categories, extendedProperties);
        }
        public static void WriteMessage(string message, IEnumerable<string> categories) {
            WriteMessage(message, categories, new Dictionary<string, object>());
        }
        /// <summary>
        /// No switch check here: the entry is always built at Verbose and written, with categories
        /// ["Verbose", caller's categories...]. A null sequence writes nothing, while an empty one
        /// still writes with only the Verbose category.
        /// </summary>
        public static void WriteMessage(string message, IEnumerable<string> categories, Dictionary<string, object> extendedProperties) {
            if(categories == null) {
                return;
            }
            logInstance.BaseWrite(logInstance.BuildLogEntry(message, LogLevel.Verbose, categories, extendedProperties));
        }
        /// <summary>
        /// Sends the caller's entry exactly as given, with no level check.
        /// </summary>
        public static void WriteMessage(LogEntry entry) {
            logInstance.BaseWrite(entry);
        }
        /// <summary>
        /// The level only decides whether to write; the entry's own severity and categories stay as
        /// the caller set them.
        /// </summary>
        public static void WriteMessage(LogEntry entry, LogLevel level) {
            if(logInstance.ShouldLog(level)) {
                logInstance.BaseWrite(entry);
            }
        }

        public static void WriteError(string message) {
            if(logInstance.ShouldLog(LogLevel.Error)) {
                logInstance.BaseWrite(logInstance.BuildLogEntry(message, LogLevel.Error, null));
            }
        }

        public static void WriteError(Exception ex) {
            if(logInstance.ShouldLog(LogLevel.Error)) {
                logInstance.BaseWrite(logInstance.BuildLogEntry(ex.ToString(), LogLevel.Error, null));
            }
        }

        public static void WriteWarning(string message) {
            if(logInstance.ShouldLog(LogLevel.Warning)) {
                logInstance.BaseWrite(logInstance.BuildLogEntry(message, LogLevel.Warning, null));
            }
        }
        public static void WriteInfo(string message) {
            if(logInstance.ShouldLog(LogLevel.Information)) {
                logInstance.BaseWrite(logInstance.BuildLogEntry(message, LogLevel.Information, null));
            }
        }

        public static void WriteVerbose(string message) {
            if(logInstance.ShouldLog(LogLevel.Verbose)) {
                logInstance.BaseWrite(logInstance.BuildLogEntry(message, LogLevel.Verbose, null));
            }
        }

        /// <summary>
        /// Unlike WriteMessage(ex, level), this overload records only ex.Message, so the stack
        /// trace and exception type are not logged.
        /// </summary>
        public static void WriteMessage(Exception ex, LogLevel level, IEnumerable<string> categories) {
            if(logInstance.ShouldLog(level)) {
                logInstance.BaseWrite(logInstance.BuildLogEntry(ex.Message, level, categories));
            }
        }

        #endregion

        #region Method Instrumentation
        /// <summary>
        /// Starts timing the method that called in and logs its entry. The timer is left on this
        /// thread's stack until the matching WriteEndMethod.
        /// </summary>
        public static void WriteStartMethod() {
            string sMethodPrototype = string.Empty;

            // Compared with the switch directly rather than through ShouldLog; Verbose is the
            // highest TraceLevel, so this passes only when the switch is set to Verbose.
            if(logInstance.setLogLevel.Level >= TraceLevel.Verbose) {
                // The stack walk runs before taking the lock because it reads no shared state.
                sMethodPrototype = logInstance.GetCallingMethodInfo();
                lock(objToLockThread) {
                    // The first start on a thread creates its stack; later ones push onto it, so
                    // nested timed calls pile up with the innermost on top.
                    if(logInstance.threadSafeMethodStacks.ContainsKey(Thread.CurrentThread.ManagedThreadId)) {
                        logInstance.threadSafeMethodStacks[Thread.CurrentThread.ManagedThreadId].Push(new StackTimerInfo(sMethodPrototype));
                    }
                    else {
                        Stack<StackTimerInfo> tempTimerInfo = new Stack<StackTimerInfo>();
                        tempTimerInfo.Push(new StackTimerInfo(sMethodPrototype));

                        logInstance.threadSafeMethodStacks.Add(Thread.CurrentThread.ManagedThreadId, tempTimerInfo);
                        tempTimerInfo = null;
                    }
                }
                // Entry categories come out as ["Verbose", "Tracing"], e.g. message "Enter Method:
                // OrderService::Save(Int64 orderId)".
                logInstance.BaseWrite(logInstance.BuildLogEntry(String.Format("Enter Method: {0}", sMethodPrototype), LogLevel.Verbose, new string[] { "Tracing" }));
            }
        }
        /// <summary>
        /// Only the top of this thread's stack is checked, so exits must come in the reverse order
        /// of their entries.
        /// </summary>
        public static void WriteEndMethod() {
            if(logInstance.setLogLevel.Level >= TraceLevel.Verbose) {
                string sTimeInfo = String.Empty;
                string sMethodPrototype = logInstance.GetCallingMethodInfo();

                // The check runs under the same lock as the adds and removes of other threads.
                lock(objToLockThread) {
                    if(logInstance.threadSafeMethodStacks.ContainsKey(Thread.CurrentThread.ManagedThreadId) &&
                       logInstance.threadSafeMethodStacks[Thread.CurrentThread.ManagedThreadId].Count > 0) {
                        StackTimerInfo tempStackInfo = logInstance.threadSafeMethodStacks[Thread.CurrentThread.ManagedThreadId].Peek();
                        // The prototype match ignores case. Example: Start A, Start B, End A
                        // leaves B on top, so End A logs the "missing exit or enter" text and pops
                        // nothing, and both timers stay.
                        if(tempStackInfo.MethodPrototype.ToLower() == sMethodPrototype.ToLower() && tempStackInfo.ThreadId == Thread.CurrentThread.ManagedThreadId) {
                            // Each part is a TimeSpan component, not a total: 1.25 s after entry
                            // prints "0:0:1:250".
                            sTimeInfo = String.Format("Exit Method: {0} - Elapsed time (h:m:s:ms): {1}:{2}:{3}:{4}",
                                        sMethodPrototype,
                                        tempStackInfo.ElapsedTime.Hours,
                                        tempStackInfo.ElapsedTime.Minutes,
                                        tempStackInfo.ElapsedTime.Seconds,
                                        tempStackInfo.ElapsedTime.Milliseconds);
                            logInstance.threadSafeMethodStacks[Thread.CurrentThread.ManagedThreadId].Pop();
                            // Dropping the emptied stack keeps the dictionary from holding a key
                            // for every thread that has ever traced.
                            if(logInstance.threadSafeMethodStacks[Thread.CurrentThread.ManagedThreadId].Count == 0) {
                                logInstance.threadSafeMethodStacks.Remove(Thread.CurrentThread.ManagedThreadId);
                            }
                        }
                        else {
                            sTimeInfo = String.Format("Exit Method: {0} - no timer info available method stack missing exit or enter", sMethodPrototype);
                        }
                    }
                    else {
                        sTimeInfo = String.Format("Exit Method: {0} - no timer info available method stack empty", sMethodPrototype);
                    }
                }
                logInstance.BaseWrite(logInstance.BuildLogEntry(sTimeInfo, LogLevel.Verbose, new string[] { "Tracing" }));
            }
        }
        #endregion

        #endregion

        #region Non-Public

        #region Logic
        /// <summary>
        /// Hands the entry to Enterprise Library's static Logger, whose configuration routes it to
        /// listeners by category.
        /// </summary>
        private void BaseWrite(LogEntry logEntry) {
            Logger.Write(logEntry);
        }

        private LogEntry BuildLogEntry(string message, LogLevel level, IEnumerable<string> categories) {
            return BuildLogEntry(message, level, categories, new Dictionary<string, object>());
        }

        /// <summary>
        /// Categories are the level name followed by the caller's, in order. Example: ("x",
        /// Warning, ["Orders"]) gives categories ["Warning", "Orders"] and severity Warning.
        /// </summary>
        private LogEntry BuildLogEntry(string message, LogLevel level, IEnumerable<string> categories, Dictionary<string, object> extendedProperties) {
            LogEntry entry = new LogEntry();
            entry.Message = message;
            entry.ExtendedProperties = extendedProperties;
            entry.Categories.Clear();
            // all of the logs should be categorized by their level of importance
            entry.Categories.Add(level.ToString());
            if(categories != null) {
                foreach(string category in categories) {
                    entry.Categories.Add(category);
                }
            }

            // Any value outside the four named levels, such as a cast (LogLevel)7, is written as
            // Error, the same fallback ConvertToTraceLevel uses.
            switch(level) {
                case LogLevel.Verbose:
                    entry.Severity = TraceEventType.Verbose;
                    break;
                case LogLevel.Information:
                    entry.Severity = TraceEventType.Information;
                    break;
                case LogLevel.Warning:
                    entry.Severity = TraceEventType.Warning;
                    break;
                case LogLevel.Error:
                    entry.Severity = TraceEventType.Error;
                    break;
                default:
                    entry.Severity = TraceEventType.Error;
                    break;
            }
            return entry;
        }

        /// <summary>
        /// Returns the first stack frame whose declaring type is neither Log nor LogWriter,
        /// formatted as "Type::Method(Type name, ...)", so calls routed through LogWriter report
        /// the original caller.
        /// </summary>
        private string GetCallingMethodInfo() {
            StringBuilder methodLogEntry = new StringBuilder();

            StackTrace st = new StackTrace();
            StackFrame[] sfStackFrames = st.GetFrames();

            // Frames run from innermost outward; the first one not declared by Log or LogWriter is
            // formatted and the loop stops. If none qualifies, the result is an empty string.
            for(int i = 0; i < sfStackFrames.Length; i++) {
                // Get the method information using the method info class
                MethodBase mi = sfStackFrames[i].GetMethod();
                ParameterInfo[] parameterCollection = sfStackFrames[i].GetMethod().GetParameters();

                if(mi.DeclaringType != GetType() && mi.DeclaringType != typeof(LogWriter)) {
                    methodLogEntry.Append(mi.DeclaringType.Name);
                    methodLogEntry.Append("::");
                    methodLogEntry.Append(mi.Name);
                    methodLogEntry.Append("(");
                    int iCount = 1;
                    foreach(ParameterInfo parameterInfo in parameterCollection) {
                        // A by-ref parameter that is not out is a ref parameter.
                        methodLogEntry.Append((parameterInfo.ParameterType.IsByRef && !parameterInfo.IsOut ? "ref " : ""));
                        methodLogEntry.Append((parameterInfo.IsOut ? "out " : ""));
                        // This is the CLR type name, e.g. Int64 for a long parameter.
                        methodLogEntry.Append(parameterInfo.ParameterType.Name);
                        methodLogEntry.Append(" ");
                        methodLogEntry.Append(parameterInfo.Name);
                        // A separator is added only while parameters remain: with three
                        // parameters, after the first and the second.
                        if(parameterCollection.Length > iCount) {
                            methodLogEntry.Append(", ");
                        }
                        iCount++;
                    }
                    methodLogEntry.Append(")");

                    break;
                }
            }

            return methodLogEntry.ToString();
        }

        /// <summary>
        /// Compares numeric TraceLevel values (Error 1, Warning 2, Info 3, Verbose 4). Example: a
        /// switch at Warning (2) passes Error (1) and Warning (2) and drops Information (3); Off
        /// passes nothing.
        /// </summary>
        private bool ShouldLog(LogLevel level) {
            bool retVal = false;

            if(logInstance.setLogLevel.Level != TraceLevel.Off && (Convert.ToInt32(logInstance.setLogLevel.Level) >= Convert.ToInt32(logInstance.ConvertToTraceLevel(level)))) {
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// Maps each named level to the matching TraceLevel; any other value is treated as Error.
        /// </summary>
        private TraceLevel ConvertToTraceLevel(LogLevel level) {
            TraceLevel traceLevel;
            if(level == LogLevel.Verbose) {
                traceLevel = TraceLevel.Verbose;
            }
            else if(level == LogLevel.Information) {
                traceLevel = TraceLevel.Info;
            }
            else if(level == LogLevel.Warning) {
                traceLevel = TraceLevel.Warning;
            }
            else {
                traceLevel = TraceLevel.Error;
            }

            return traceLevel;
        }

        /// <summary>
        /// Returns the level's own name followed by every less severe level's name, e.g. Warning
        /// gives [Warning, Information, Verbose]. An undefined level gives an empty list.
        /// </summary>
        private List<string> GetCategoriesFromLevel(LogLevel level) {
            List<string> lstCategories = new List<string>(Convert.ToInt32(level));

            if(level == LogLevel.Error) {
                lstCategories.Add(LogLevel.Error.ToString());
                lstCategories.Add(LogLevel.Warning.ToString());
                lstCategories.Add(LogLevel.Information.ToString());
                lstCategories.Add(LogLevel.Verbose.ToString());
            }
            else if(level == LogLevel.Warning) {
                lstCategories.Add(LogLevel.Warning.ToString());
                lstCategories.Add(LogLevel.Information.ToString());
                lstCategories.Add(LogLevel.Verbose.ToString());
            }
            else if(level == LogLevel.Information) {
                lstCategories.Add(LogLevel.Information.ToString());
                lstCategories.Add(LogLevel.Verbose.ToString());
            }
            else if(level == LogLevel.Verbose) {
                lstCategories.Add(LogLevel.Verbose.ToString());
            }

            return lstCategories;
        }

        /// <summary>
        /// Lazy creation is locked, so threads racing on first use share one instance; once it
        /// exists, reads take no lock.
        /// </summary>
        private static Log logInstance {
            get {
                if(_instance == null) {
                    lock(objToLockThread) {
                        if(_instance == null) {
                            _instance = new Log();
                        }
                    }
                }
                return _instance;
            }
        }
        #endregion

        #endregion
    }

    #region MethodTimer Implementations
    /// <summary>
    /// One open method's timer: start time, prototype and thread id, all captured when
    /// WriteStartMethod creates it.
    /// </summary>
    internal class StackTimerInfo {
        private DateTime dtStartTime;
        private string sPrototype;
        private int nThreadID;

        internal StackTimerInfo(String methodPrototype) {
            dtStartTime = DateTime.Now;
            sPrototype = methodPrototype;
            nThreadID = Thread.CurrentThread.ManagedThreadId;
        }


        internal TimeSpan ElapsedTime {
            get {
                // Measured from the current time on each read; ticks are 100 ns, so 12,500,000
                // ticks is 1.25 s.
                return new TimeSpan(DateTime.Now.Ticks - dtStartTime.Ticks);
            }
        }

        internal DateTime StartTime {
            get {
                return dtStartTime;
            }
        }

        internal string MethodPrototype {
            get {
                return sPrototype;
            }
        }

        internal int ThreadId {
            get {
                return nThreadID;
            }
        }
        public override int GetHashCode() {
            return base.GetHashCode();
        }

        /// <summary>
        /// Equal when start time, prototype (ignoring case) and thread id all match; the == and !=
        /// operators compare the same three fields.
        /// </summary>
        public override bool Equals(object obj) {
            return ((dtStartTime == ((StackTimerInfo)obj).StartTime) && (sPrototype.ToLower() == ((StackTimerInfo)obj).MethodPrototype.ToLower()) && (nThreadID == ((StackTimerInfo)obj).ThreadId));
        }

        public static bool operator ==(StackTimerInfo left, StackTimerInfo right) {
          return (left.dtStartTime == right.dtStartTime &&
                  left.sPrototype.ToLower() == right.sPrototype.ToLower() &&
                  left.nThreadID == right.nThreadID);
        }

        public static bool operator !=(StackTimerInfo left, StackTimerInfo right) {
            return (left.dtStartTime != right.dtStartTime ||
                    left.sPrototype.ToLower() != right.sPrototype.ToLower() ||
                    left.nThreadID != right.nThreadID);
        }

    }
    #endregion
}
