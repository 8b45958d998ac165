/*
 * Instance wrapper over the static Log class. Each method passes its arguments unchanged to the
 * Log method of the same shape, so filtering, category building and timing all happen in Log. Log
 * skips this class's frames when naming the caller, so timing calls made through it still report
 * the caller's method.
 */
#region Using Directives

using Microsoft.Practices.EnterpriseLibrary.Logging;

using System;
using System.Collections.Generic;

#endregion Using Directives

namespace Jallavik.Cms.Instrumentation {
    /// <summary>
    /// Holds no state, so every instance shares Log's single switch and its per-thread timer
    /// stacks.
    /// </summary>
    public class LogWriter: ILogWriter {
        public void WriteMessage(string message, LogLevel level) {
            Log.WriteMessage(message, level);
        }
        /// <summary>
        /// Full exception text is logged only when the level passes; see the category overload for
        /// the message-only form.
        /// </summary>
        public void WriteMessage(Exception ex, LogLevel level) {
            Log.WriteMessage(ex, level);
        }

        public void WriteMessage(string message, LogLevel level, IEnumerable<string> categories) {
            Log.WriteMessage(message, level, categories);
        }
        public void WriteMessage(string message, string category) {
            Log.WriteMessage(message, category);
        }
        public void WriteMessage(string message, string category, Dictionary<string, object> extendedProperties) {
            Log.WriteMessage(message, category, extendedProperties);
        }
        public void WriteMessage(string message, IEnumerable<string> categories) {
            Log.WriteMessage(message, categories);
        }
        public void WriteMessage(string message, IEnumerable<string> categories, Dictionary<string, object> extendedProperties) {
            Log.WriteMessage(message, categories, extendedProperties);
        }

        public void WriteMessage(LogEntry entry) {
            Log.WriteMessage(entry);
        }
        public void WriteMessage(LogEntry entry, LogLevel level) {
            Log.WriteMessage(entry, level);
        }
        public void WriteError(string message) {
            Log.WriteError(message);
        }
        public void WriteError(Exception ex) {
            Log.WriteError(ex);
        }
        public void WriteWarning(string message) {
            Log.WriteWarning(message);
        }
        public void WriteInfo(string message) {
            Log.WriteInfo(message);
        }
        public void WriteVerbose(string message) {
            Log.WriteVerbose(message);
        }

        public void WriteMessage(Exception ex, LogLevel level, IEnumerable<string> categories) {
            Log.WriteMessage(ex, level, categories);
        }

        /// <summary>
        /// Must be paired with WriteEndMethod, called from the same method on the same thread, so
        /// that the prototypes match and the timer is popped.
        /// </summary>
        public void WriteStartMethod() {
            Log.WriteStartMethod();
        }
        /// <summary>
        /// The caller seen here is the method being timed, because frames declared by Log and
        /// LogWriter are skipped.
        /// </summary>
        public void WriteEndMethod() {
            Log.WriteEndMethod();
        }
    }
}
