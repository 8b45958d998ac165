// Stand-in for the workflow engine (Windows Workflow Foundation 3), which no registry serves for
// .NET 10: a plain, synchronous, in-memory engine written from what this project's code calls.
// This file: local services that raise events to workflow instances and are called by them.
namespace System.Workflow.Activities
{
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Configuration;
    using System.Linq;
    using System.Reflection;
    using System.Workflow.Runtime;
    using System.Workflow.Runtime.Configuration;

    [AttributeUsage(AttributeTargets.Interface)]
    public sealed class ExternalDataExchangeAttribute : Attribute
    {
    }

    [Serializable]
    public class ExternalDataEventArgs : EventArgs
    {
        public ExternalDataEventArgs(Guid instanceId)
        {
            InstanceId = instanceId;
        }

        public Guid InstanceId { get; private set; }
    }

    /// <summary>
    /// Each event of an [ExternalDataExchange] interface that an added service implements is
    /// routed, by the InstanceId of its arguments, to the instance waiting on it; the service also
    /// becomes a runtime service, so activities find it.
    /// </summary>
    public class ExternalDataExchangeService
    {
        private readonly List<object> services = new List<object>();
        private WorkflowRuntime runtime;

        /// <summary>
        /// Adds the services that the section named by "ConfigurationSection" lists.
        /// </summary>
        public ExternalDataExchangeService(NameValueCollection parameters)
        {
            ExternalDataExchangeServiceSection section = (ExternalDataExchangeServiceSection)ConfigurationManager.GetSection(parameters["ConfigurationSection"]);
            foreach (WorkflowRuntimeServiceElement element in section.Services)
            {
                AddService(Activator.CreateInstance(Type.GetType(element.Type, true)));
            }
        }

        public void AddService(object service)
        {
            services.Add(service);
            if (runtime != null)
            {
                Attach(service);
            }
        }

        public object GetService(Type serviceType)
        {
            return services.FirstOrDefault(serviceType.IsInstanceOfType);
        }

        internal void Start(WorkflowRuntime runtime)
        {
            this.runtime = runtime;
            foreach (object service in services)
            {
                Attach(service);
            }
        }

        private void Attach(object service)
        {
            foreach (Type interfaceType in service.GetType().GetInterfaces().Where(i => i.IsDefined(typeof(ExternalDataExchangeAttribute), false)))
            {
                foreach (EventInfo eventInfo in interfaceType.GetEvents())
                {
                    EventRoute route = new EventRoute(runtime, interfaceType, eventInfo.Name);
                    eventInfo.AddEventHandler(service, Delegate.CreateDelegate(eventInfo.EventHandlerType, route, EventRoute.RaiseMethod));
                }
            }
            runtime.AddService(service);
        }

        private sealed class EventRoute
        {
            internal static readonly MethodInfo RaiseMethod = typeof(EventRoute).GetMethod("Raise");

            private readonly WorkflowRuntime runtime;
            private readonly Type interfaceType;
            private readonly string eventName;

            internal EventRoute(WorkflowRuntime runtime, Type interfaceType, string eventName)
            {
                this.runtime = runtime;
                this.interfaceType = interfaceType;
                this.eventName = eventName;
            }

            public void Raise(object sender, ExternalDataEventArgs e)
            {
                runtime.GetWorkflow(e.InstanceId).Deliver(interfaceType, eventName, e);
            }
        }
    }

    public class ExternalDataExchangeServiceSection : ConfigurationSection
    {
        [ConfigurationProperty("Services")]
        public WorkflowRuntimeServiceElementCollection Services
        {
            get { return (WorkflowRuntimeServiceElementCollection)base["Services"]; }
        }
    }

    /// <summary>
    /// Names the queue of an event activity that waits: the event of its interface.
    /// </summary>
    public sealed class EventQueueName : IComparable
    {
        public EventQueueName(Type interfaceType, string operation)
        {
            InterfaceType = interfaceType;
            MethodName = operation;
        }

        public Type InterfaceType { get; private set; }

        public string MethodName { get; private set; }

        public int CompareTo(object obj)
        {
            return string.CompareOrdinal(ToString(), Convert.ToString(obj));
        }

        public override string ToString()
        {
            return InterfaceType.FullName + "." + MethodName;
        }
    }
}
