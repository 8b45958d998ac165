namespace Jallavik.Cms
{
    using System;
    using System.Diagnostics;
    using Jallavik.Cms.Instrumentation;

    public class EkException
    {
        /// <summary>
        /// Writes the exception through Log at the level matching the entry type: Error and
        /// Warning as such, every other type as Information.
        /// </summary>
        public static void LogException(Exception ex, EventLogEntryType type)
        {
            LogLevel level;
            switch (type)
            {
                case EventLogEntryType.Error:
                    level = LogLevel.Error;
                    break;
                case EventLogEntryType.Warning:
                    level = LogLevel.Warning;
                    break;
                default:
                    level = LogLevel.Information;
                    break;
            }
            Log.WriteMessage(ex, level);
        }
    }
}
