// Stand-in for the workflow engine (Windows Workflow Foundation 3), which no registry serves for
// .NET 10: a plain, synchronous, in-memory engine written from what this project's code calls.
// This file: the runtime and its instances. Work runs on the calling thread: starting an instance
// and each event delivered to it run it until it closes (then it is forgotten) or waits.
namespace System.Workflow.Runtime
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Reflection;
    using System.Workflow.Activities;
    using System.Workflow.ComponentModel;
    using System.Workflow.Runtime.Configuration;
    using System.Workflow.Runtime.Hosting;

    public class WorkflowRuntime
    {
        private readonly List<object> services = new List<object>();
        private readonly Dictionary<Guid, WorkflowInstance> instances = new Dictionary<Guid, WorkflowInstance>();

        /// <summary>
        /// Creates the services the section lists; a service type with a NameValueCollection
        /// constructor gets the element's other attributes.
        /// </summary>
        public WorkflowRuntime(WorkflowRuntimeSection settings)
        {
            foreach (WorkflowRuntimeServiceElement element in settings.Services)
            {
                Type serviceType = Type.GetType(element.Type, true);
                ConstructorInfo withParameters = serviceType.GetConstructor(new[] { typeof(NameValueCollection) });
                AddService(withParameters != null ? withParameters.Invoke(new object[] { element.Parameters }) : Activator.CreateInstance(serviceType));
            }
        }

        public event EventHandler<WorkflowEventArgs> WorkflowIdled;

        public bool IsStarted { get; private set; }

        public void AddService(object service)
        {
            services.Add(service);
            ExternalDataExchangeService exchangeService = service as ExternalDataExchangeService;
            if (exchangeService != null)
            {
                exchangeService.Start(this);
            }
        }

        public void RemoveService(object service)
        {
            services.Remove(service);
        }

        public object GetService(Type serviceType)
        {
            return services.FirstOrDefault(serviceType.IsInstanceOfType);
        }

        public T GetService<T>()
        {
            return (T)GetService(typeof(T));
        }

        public void StartRuntime()
        {
            IsStarted = true;
        }

        public void StopRuntime()
        {
            IsStarted = false;
        }

        /// <summary>
        /// The named values set the workflow's public properties of those names.
        /// </summary>
        public WorkflowInstance CreateWorkflow(Type workflowType, Dictionary<string, object> namedArgumentValues)
        {
            Activity workflow = (Activity)Activator.CreateInstance(workflowType);
            foreach (KeyValuePair<string, object> argument in namedArgumentValues ?? new Dictionary<string, object>())
            {
                PropertyInfo property = workflowType.GetProperty(argument.Key);
                if (property == null)
                {
                    throw new ArgumentException(workflowType.FullName + " has no property " + argument.Key + ".", "namedArgumentValues");
                }
                property.SetValue(workflow, argument.Value);
            }
            WorkflowInstance instance = new WorkflowInstance(this, workflow);
            instances.Add(instance.InstanceId, instance);
            return instance;
        }

        public WorkflowInstance GetWorkflow(Guid instanceId)
        {
            WorkflowInstance instance;
            if (!instances.TryGetValue(instanceId, out instance))
            {
                throw new InvalidOperationException("Workflow instance " + instanceId + " is unknown or has finished.");
            }
            return instance;
        }

        internal void Idled(WorkflowInstance instance)
        {
            if (WorkflowIdled != null)
            {
                WorkflowIdled(this, new WorkflowEventArgs(instance));
            }
        }

        internal void Closed(WorkflowInstance instance)
        {
            instances.Remove(instance.InstanceId);
        }
    }

    public sealed class WorkflowInstance
    {
        private readonly WorkflowRuntime runtime;
        private readonly Activity workflow;
        private readonly ActivityExecutionContext context;
        private IEnumerator<IList<HandleExternalEventActivity>> execution;
        private IList<HandleExternalEventActivity> waitingOn = new List<HandleExternalEventActivity>();

        internal WorkflowInstance(WorkflowRuntime runtime, Activity workflow)
        {
            this.runtime = runtime;
            this.workflow = workflow;
            context = new ActivityExecutionContext(runtime);
            InstanceId = Guid.NewGuid();
        }

        public Guid InstanceId { get; private set; }

        public Activity GetWorkflowDefinition()
        {
            return workflow;
        }

        public void Start()
        {
            execution = workflow.Run(context).GetEnumerator();
            Resume();
        }

        /// <summary>
        /// One queue for each event activity the instance waits on now.
        /// </summary>
        public ReadOnlyCollection<WorkflowQueueInfo> GetWorkflowQueueData()
        {
            return waitingOn.Select(a => new WorkflowQueueInfo(new EventQueueName(a.InterfaceType, a.EventName), a.Name)).ToList().AsReadOnly();
        }

        /// <summary>
        /// Instances stay in memory; this tells whether a persistence service would take it.
        /// </summary>
        public bool TryUnload()
        {
            return runtime.GetService(typeof(SqlWorkflowPersistenceService)) != null;
        }

        /// <summary>
        /// An event the instance is not waiting on throws to the code that raised it.
        /// </summary>
        internal void Deliver(Type interfaceType, string eventName, ExternalDataEventArgs e)
        {
            HandleExternalEventActivity receiver = waitingOn.FirstOrDefault(a => a.InterfaceType == interfaceType && a.EventName == eventName);
            if (receiver == null)
            {
                throw new InvalidOperationException("Workflow instance " + InstanceId + " is not waiting for " + interfaceType.Name + "." + eventName + ".");
            }
            context.DeliveredTo = receiver;
            context.DeliveredArgs = e;
            Resume();
        }

        /// <summary>
        /// An exception in an activity ends the instance and is written to Trace.
        /// </summary>
        private void Resume()
        {
            waitingOn = new List<HandleExternalEventActivity>();
            bool waiting = false;
            try
            {
                waiting = execution.MoveNext();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("Workflow instance " + InstanceId + " ended by an exception: " + ex);
            }
            if (waiting)
            {
                waitingOn = execution.Current;
                runtime.Idled(this);
            }
            else
            {
                runtime.Closed(this);
            }
        }
    }

    public class WorkflowEventArgs : EventArgs
    {
        internal WorkflowEventArgs(WorkflowInstance instance)
        {
            WorkflowInstance = instance;
        }

        public WorkflowInstance WorkflowInstance { get; private set; }
    }

    public class WorkflowQueueInfo
    {
        internal WorkflowQueueInfo(IComparable queueName, string subscribedActivityName)
        {
            QueueName = queueName;
            SubscribedActivityNames = new ReadOnlyCollection<string>(new[] { subscribedActivityName });
        }

        public IComparable QueueName { get; private set; }

        public ReadOnlyCollection<string> SubscribedActivityNames { get; private set; }
    }
}
