// Replacement of the logging block's extension points, which no registry serves: the base of a
// custom trace listener, its formatter and the configuration attribute it carries.
namespace Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners
{
    using System.Diagnostics;
    using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;

    public abstract class CustomTraceListener : TraceListener
    {
        public ILogFormatter Formatter { get; set; }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Formatters
{
    public interface ILogFormatter
    {
        string Format(LogEntry log);
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Configuration
{
    public class CustomTraceListenerData
    {
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    using System;

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ConfigurationElementTypeAttribute : Attribute
    {
        public ConfigurationElementTypeAttribute(Type configurationType)
        {
        }
    }
}
