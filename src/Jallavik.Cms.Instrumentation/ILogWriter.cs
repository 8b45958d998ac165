/*
 * Declares the logging calls that LogWriter implements by passing each one to the static Log
 * class, so callers can log through an instance instead of the static class. Level, category,
 * exception and method-timing variants all end up in the same Log singleton.
 */
#region Using Directives

using Microsoft.Practices.EnterpriseLibrary.Logging;

using System;
using System.Collections.Generic;

#endregion

namespace Jallavik.Cms.Instrumentation {
    public interface ILogWriter {
        void WriteMessage(string message, LogLevel level);
        void WriteMessage(Exception ex, LogLevel level);

        void WriteMessage(string message, LogLevel level, IEnumerable<string> categories);
        void WriteMessage(string message, string category);
        void WriteMessage(string message, string category, Dictionary<string, object> extendedProperties);
        void WriteMessage(string message, IEnumerable<string> categories);
        void WriteMessage(string message, IEnumerable<string> categories, Dictionary<string, object> extendedProperties);

        void WriteMessage(LogEntry entry);
        void WriteMessage(LogEntry entry, LogLevel level);

        void WriteError(string message);
        void WriteError(Exception ex);
        void WriteWarning(string message);
        void WriteInfo(string message);
        void WriteVerbose(string message);

        void WriteMessage(Exception ex, LogLevel level, IEnumerable<string> categories);

        /// <summary>
        /// WriteStartMethod and WriteEndMethod must be called in matched pairs, from the method
        /// being timed and on the same thread, or the exit is logged without timing.
        /// </summary>
        void WriteStartMethod();
        void WriteEndMethod();
    }
}
