// Replacement of the logging block's Logger, which no registry serves: each entry goes to the
// trace listeners that the config file's <system.diagnostics> names.
namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    using System.Diagnostics;

    public static class Logger
    {
        public static void Write(LogEntry log)
        {
            TraceEventCache eventCache = new TraceEventCache();
            foreach (TraceListener listener in Trace.Listeners)
            {
                listener.TraceData(eventCache, string.Empty, log.Severity, log.EventId, log);
            }
        }
    }
}
