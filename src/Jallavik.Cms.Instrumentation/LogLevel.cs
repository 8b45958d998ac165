/*
 * Severity levels, from most severe (1) to most detailed (4).
 */
#region Using Directives


#endregion

namespace Jallavik.Cms.Instrumentation {
    public enum LogLevel {
        Error = 1,
        Warning=2,
        Information=3,
        Verbose=4
    }
}
