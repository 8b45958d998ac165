// Replacement of the logging block's LogEntry, which no registry serves: the members the project
// calls, filled from the current process and thread when the entry is made.
namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Threading;

    public class LogEntry
    {
        public LogEntry()
        {
            Message = string.Empty;
            Title = string.Empty;
            Severity = TraceEventType.Information;
            Categories = new List<string>();
            ExtendedProperties = new Dictionary<string, object>();
            TimeStamp = DateTime.UtcNow;
            MachineName = Environment.MachineName;
            AppDomainName = AppDomain.CurrentDomain.FriendlyName;
            using (Process process = Process.GetCurrentProcess())
            {
                ProcessId = process.Id.ToString();
                ProcessName = process.ProcessName;
            }
            ManagedThreadName = Thread.CurrentThread.Name;
            // Holds the managed thread id as text in this stub, whereas the Enterprise Library's
            // LogEntry fills Win32ThreadId with the operating system's id for the thread.
            Win32ThreadId = Environment.CurrentManagedThreadId.ToString();
        }

        /// <summary>
        /// An empty category means no category.
        /// </summary>
        public LogEntry(object message, string category, int priority, int eventId, TraceEventType severity, string title, IDictionary<string, object> properties)
            : this()
        {
            Message = Convert.ToString(message);
            if (!string.IsNullOrEmpty(category))
            {
                Categories.Add(category);
            }
            Priority = priority;
            EventId = eventId;
            Severity = severity;
            Title = title;
            ExtendedProperties = properties;
        }

        public string Message { get; set; }

        public ICollection<string> Categories { get; set; }

        public TraceEventType Severity { get; set; }

        public IDictionary<string, object> ExtendedProperties { get; set; }

        public int EventId { get; set; }

        public int Priority { get; set; }

        public string Title { get; set; }

        public DateTime TimeStamp { get; set; }

        public string MachineName { get; set; }

        public string AppDomainName { get; set; }

        public string ProcessId { get; set; }

        public string ProcessName { get; set; }

        public string ManagedThreadName { get; set; }

        public string Win32ThreadId { get; set; }
    }
}
