namespace Jallavik.Workflow.Runtime
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Configuration;
    using System.Data.SqlClient;
    using System.Data;
    using System.Reflection;
    using System.Diagnostics;
    using System.ServiceProcess;

    using System.Workflow.Runtime;
    using System.Workflow.Activities;
    using System.Workflow.ComponentModel;
    using System.Workflow.Runtime.Hosting;
    using System.Workflow.Runtime.Tracking;
    using System.Workflow.Runtime.Configuration;

    using Jallavik.Cms.Commerce;
    using Jallavik.Workflow.Services;
    using Jallavik.Cms;
    using Jallavik.Cms.Common;

    /// <summary>
    /// WorkflowHandler is the central point for all sequential and state machine workflow activation
    /// It is responsible for making sure the workflow class instances are sent to it's appropriarte
    /// workflow runtime.
    /// </summary>
    public class WorkflowHandler
    {
        // Holds the overall WorkflowRuntime
        private static readonly WorkflowRuntime _workflowRuntime = null;

        /// <summary>
        /// Format for an assembly-qualified type name: type full name, then the simple assembly
        /// name, e.g. "Shop.OrderFlow, Shop.Workflows".
        /// </summary>
        private static readonly string _formattedType = "{0}, {1}";

        /// <summary>
        /// Assigned only in the static constructor, either from the WorkflowRuntime section's
        /// ConnectionString or from the Jallavik.DbConnection connection string; every SQL helper
        /// below connects with it.
        /// </summary>
        private static readonly string _workflowSource = string.Empty;

        /// <summary>
        /// Default service name checked by DTCRunning; replaced when the jallavikCommerce section
        /// supplies DTCServiceName.
        /// </summary>
        private static string _dtcServiceName = "Distributed Transaction Coordinator";

        /// <summary>
        /// Static constructor.
        /// </summary>
        static WorkflowHandler()
        {
            if (_workflowRuntime == null)
            {
                // Both hooks stop the runtime so running instances get a chance to persist before
                // the process or domain goes away.
                AppDomain.CurrentDomain.ProcessExit += CurrentDomain_ProcessExit;
                AppDomain.CurrentDomain.DomainUnload += CurrentDomain_DomainUnload;

                // Throws a NullReferenceException a few lines down if the WorkflowRuntime section
                // is missing, because the section is read without a null check.
                WorkflowRuntimeSection workflowRuntimeSection = ConfigurationManager.GetSection("WorkflowRuntime") as WorkflowRuntimeSection;
                _workflowRuntime = new WorkflowRuntime(workflowRuntimeSection);

                // Event Workflow Idled.  When idle, flush the state of the workflow out of memory
                // and to the instance store.
                _workflowRuntime.WorkflowIdled += _workflowRuntime_WorkflowIdled;

                // Check to see if ConnectionString is set in config
                if (null == workflowRuntimeSection.CommonParameters["ConnectionString"] || string.IsNullOrEmpty(workflowRuntimeSection.CommonParameters["ConnectionString"].Value))
                {
                    // if not, set default from Jallavik settings.
                    _workflowSource = ConfigurationManager.ConnectionStrings["Jallavik.DbConnection"].ConnectionString;

                    // Services from config are swapped out only when config gave no connection
                    // string, so they use the Jallavik database instead.
                    object currentService = null;

                    // now do it for the persistence service
                    currentService = _workflowRuntime.GetService(typeof(SqlWorkflowPersistenceService));
                    // Replaced only if config already registered a persistence service; none is
                    // added otherwise.
                    if (null != currentService)
                    {
                        // remove existing service from the runtime
                        _workflowRuntime.RemoveService(currentService);

                        // add new service with connectionstring that we figured out earlier
                        var parameters = new System.Collections.Specialized.NameValueCollection();
                        parameters.Add("ConnectionString", _workflowSource);
                        // Unloading on idle keeps waiting order workflows out of memory until an
                        // event arrives.
                        parameters.Add("UnloadOnIdle", true.ToString());
                        _workflowRuntime.AddService(new SqlWorkflowPersistenceService(parameters));
                    }

                    // now do it for the tracking service
                    currentService = _workflowRuntime.GetService(typeof(SqlTrackingService));
                    if (null != currentService)
                    {
                        // remove existing service from the runtime
                        _workflowRuntime.RemoveService(currentService);
                        // add new service with connectionstring that we figured out earlier
                        _workflowRuntime.AddService(new SqlTrackingService(_workflowSource));
                    }
                }
                else
                {
                    _workflowSource = workflowRuntimeSection.CommonParameters["ConnectionString"].Value;
                }

                // Started only after the services are swapped, since services cannot be added or
                // removed once the runtime has started.
                _workflowRuntime.StartRuntime();

                // read the commerce configuration section, determine which DTC service we're supposed to be watching.
                System.Collections.Specialized.NameValueCollection ekcommercesection = (System.Collections.Specialized.NameValueCollection)System.Configuration.ConfigurationManager.GetSection("jallavikCommerce");

                // Throws if the jallavikCommerce section is missing, because the indexer runs on a
                // null collection.
                if (null != ekcommercesection["DTCServiceName"])
                {
                    _dtcServiceName = ekcommercesection["DTCServiceName"];
                }
            }
        }

        /// <summary>
        /// Starts the ordering workflow.
        /// </summary>
        /// <param name="namedArgumentValues">Named argument values for the workflow.</param>
        /// <returns>Instance for running workflow.</returns>
        public static Guid StartOrderingWorkflow(Dictionary<string, object> namedArgumentValues)
        {
            Guid instanceId = Guid.Empty;

            // The type comes from the first row of the workflowtypes table; an empty table gives a
            // null type and CreateWorkflow fails.
            Type workflowType = GetWorkflowType();

            WorkflowInstance instance = Runtime.CreateWorkflow(workflowType, namedArgumentValues);
            instanceId = instance.InstanceId;

            // The id is read before Start so the caller gets it even if the instance soon unloads.
            instance.Start();

            return instanceId;
        }

        /// <summary>
        /// Returns a workflow instance
        /// </summary>
        /// <param name="instanceId">Instance Identifier.</param>
        /// <returns>Workflow instance.</returns>
        public static WorkflowInstance GetWorkflow(Guid instanceId)
        {
            try
            {
                // Loads a persisted instance back from the store when it is not in memory;
                // failures such as an unknown id give null.
                return Runtime.GetWorkflow(instanceId);
            }
            catch
            {
                //Most of the time, this exception is safe to ignore.
            }
            return null;
        }

        /// <summary>
        /// Gets the ordering workflows.
        /// </summary>
        /// <returns>A list of the ordering workflows</returns>
        public static IList<string> GetOrderingWorkflows()
        {
            List<string> orderingWorkflows = new List<string>();
            try
            {
                AppDomain currentDomain = AppDomain.CurrentDomain;
                Assembly[] assemblies = currentDomain.GetAssemblies();

                foreach (Assembly assembly in assemblies)
                {
                    try
                    {
                        if (IsValidAssembly(assembly.FullName))
                        {
                            foreach (Type type in assembly.GetTypes())
                            {
                                // Only activities with a parameterless constructor qualify,
                                // because the runtime needs one to create the workflow.
                                if ((typeof(Activity).IsAssignableFrom(type))
                                     && (type.GetConstructor(Type.EmptyTypes) != null)
                                     && (type.BaseType != null)
                                     && (type.BaseType.FullName != null))
                                {
                                    // Matched by base type name, so only direct subclasses of the
                                    // two ordering bases are listed.
                                    if (type.BaseType.FullName.Contains("OrderingSequentialWorkflowActivity") || type.BaseType.FullName.Contains("OrderingStateMachineWorkflowActivity"))
                                    {
                                        // Gives "Namespace.Type, AssemblyName", the form
                                        // Type.GetType accepts.
                                        orderingWorkflows.Add(GetFormattedType(type.FullName, assembly.FullName));
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure in one assembly, such as a type load error, is logged and the
                        // scan goes on with the others.
                        EkException.LogException(ex, EventLogEntryType.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                EkException.LogException(ex, EventLogEntryType.Warning);
            }

            return orderingWorkflows;
        }

        private static bool IsValidAssembly(string fullName)
        {
            // Checks only the first 13 characters, so only names starting with "jallavik.asm." are
            // excluded; this throws for names shorter than 13 characters.
            if (fullName.ToLower().IndexOf("jallavik.asm.", 0, "jallavik.asm.".Length) != -1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the ordering service.
        /// </summary>
        /// <returns></returns>
        public static OrderWorkflowService GetOrderingService()
        {
            OrderWorkflowService orderWorkflowService = Runtime.GetService<OrderWorkflowService>();
            // Request information is refreshed on every call because the service instance is
            // shared by the runtime.
            orderWorkflowService.RequestInformation = ObjectFactory.GetRequestInfoProvider().GetRequestInformation();
            return orderWorkflowService;
        }

        /// <summary>
        /// Raise generic event on the workflow
        /// </summary>
        /// <param name="workflowId">Workflow Id</param>
        /// <param name="methodName">Method or event to execute</param>
        /// <param name="OrderId">Order Id in case this is a cancel event</param>
        public static void RaiseEventOnWorkflow(Guid workflowId, string methodName, long OrderId)
        {
            // The runtime's own error for an unknown or finished instance reaches the caller.
            WorkflowInstance instance = Runtime.GetWorkflow(workflowId);
            // The event service type is looked up in the workflow's own assembly so a custom
            // OrderWorkflowService with the same full name is used instead of the base one.
            Assembly workflowAssembly = instance.GetWorkflowDefinition().GetType().Assembly;

            ExternalDataExchangeService externalDataExchangeService = Runtime.GetService<ExternalDataExchangeService>();
            Type customServiceType = workflowAssembly.GetType(typeof(OrderWorkflowService).FullName);

            //If not found in assembly, search referenced assemblies
            if (customServiceType == null)
            {
                // Only referenced assemblies with "Jallavik.Workflow" in their name are searched;
                // the first one that has the type wins.
                IEnumerable<AssemblyName> referencedAssemblies = workflowAssembly.GetReferencedAssemblies().Where(p => p.Name.Contains("Jallavik.Workflow"));
                foreach (AssemblyName referenceAssembly in referencedAssemblies)
                {
                    customServiceType = Assembly.Load(referenceAssembly).GetType(typeof(OrderWorkflowService).FullName);
                    if (customServiceType != null)
                    {
                        break;
                    }
                }
            }

            object customService = externalDataExchangeService.GetService(customServiceType);
            if (customService == null)
            {
                // Created and registered on first use so that later events reuse the same service
                // instance.
                customService = Activator.CreateInstance(customServiceType);
                customServiceType.GetProperty("RequestInformation").SetValue(customService, ObjectFactory.GetRequestInfoProvider().GetRequestInformation(), null);
                externalDataExchangeService.AddService(customService);
            }

            try
            {
                // Set again so an existing service carries the current request; failures are
                // ignored.
                customServiceType.GetProperty("RequestInformation").SetValue(customService, ObjectFactory.GetRequestInfoProvider().GetRequestInformation(), null);
            }
            catch
            {
            }

            //Raise event.
            MethodInfo method = customServiceType.GetMethod(methodName);
            // The method named by the caller must be public and take (Guid, long), or the lookup
            // or Invoke fails.
            method.Invoke(customService, new object[] { workflowId, OrderId });
        }

        /// <summary>
        /// Gets the order event queue.
        /// </summary>
        /// <returns></returns>
        public static IList<string> GetOrderEventQueue(Guid instanceId)
        {
            // hold the queue information
            IList<string> eventQueue = new List<string>();

            WorkflowInstance instance = null;
            try
            {
                // Uses the field directly; this is the same runtime as the Runtime property.
                instance = _workflowRuntime.GetWorkflow(instanceId);
                ReadOnlyCollection<WorkflowQueueInfo> wfQueueInfo = instance.GetWorkflowQueueData();
                foreach (WorkflowQueueInfo wfInfo in wfQueueInfo)
                {
                    // Only queues that some activity is waiting on count as events that can be
                    // raised now.
                    if (wfInfo.SubscribedActivityNames.Count > 0)
                    {
                        EventQueueName eventQueueName = wfInfo.QueueName as EventQueueName;
                        // OnOrderReceived is left out, as that event is not one a caller should
                        // raise again.
                        if (eventQueueName != null && eventQueueName.MethodName != "OnOrderReceived")
                        {
                            eventQueue.Add(eventQueueName.MethodName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrowing with throw ex resets the stack trace to this method.
                throw ex;
            }
            return eventQueue;
        }

        /// <summary>
        /// It's necessary to check that DTC is running or the workflow will not be able to run, setting the state
        /// of the workflow to suspended.
        /// </summary>
        /// <returns></returns>
        public static bool DTCRunning()
        {
            try
            {
                ServiceControllerStatus DTCStatus;
                // Falls back to the default name when configuration gave an empty name.
                if (null != _dtcServiceName
                    && _dtcServiceName != "")
                {
                    using (System.ServiceProcess.ServiceController controller = new System.ServiceProcess.ServiceController(_dtcServiceName))
                    {
                        DTCStatus = controller.Status;
                    }
                }
                else
                {
                    using (System.ServiceProcess.ServiceController controller = new System.ServiceProcess.ServiceController("Distributed Transaction Coordinator"))
                    {
                        DTCStatus = controller.Status;
                    }
                }

                return DTCStatus == ServiceControllerStatus.Running;
            }
            catch
            {
                // A missing service or no access to the service manager reports DTC as not
                // running.
                return false;
            }
        }

        #region Event Handlers

        /// <summary>
        /// Handles the DomainUnload event of the CurrentDomain control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private static void CurrentDomain_DomainUnload(object sender, EventArgs e)
        {
            StopWorkflowRuntime(sender, e);
        }

        /// <summary>
        /// Handles the ProcessExit event of the CurrentDomain control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private static void CurrentDomain_ProcessExit(object sender, EventArgs e)
        {
            StopWorkflowRuntime(sender, e);
        }

        /// <summary>
        /// Handles the workflow idled event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private static void _workflowRuntime_WorkflowIdled(object sender, WorkflowEventArgs e)
        {
            // Persists and removes the idle instance from memory; it is reloaded when an event is
            // raised on it.
            e.WorkflowInstance.TryUnload();
        }

        /// <summary>
        /// Stops the workflow runtime.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private static void StopWorkflowRuntime(object sender, EventArgs e)
        {
            // Both ProcessExit and DomainUnload can fire; the IsStarted check makes the second
            // call do nothing.
            if ((_workflowRuntime != null) && _workflowRuntime.IsStarted)
            {
                try
                {
                    _workflowRuntime.StopRuntime();
                }
                catch (ObjectDisposedException)
                {
                    // Just swallow this exception.
                }
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Gets the formatted type.
        /// </summary>
        /// <param name="typeName">Name of the type.</param>
        /// <param name="assemblyName">Name of the assembly.</param>
        /// <returns></returns>
        private static string GetFormattedType(string typeName, string assemblyName)
        {
            return string.Format(_formattedType, typeName, assemblyName.Split(',')[0]);
        }

        /// <summary>
        /// Returns current runtime
        /// </summary>
        private static WorkflowRuntime Runtime
        {
            get
            {
                return _workflowRuntime;
            }
        }

        /// <summary>
        /// Gets the ordering workflow type.
        /// </summary>
        /// <returns></returns>
        private static Type GetWorkflowType()
        {
            return Type.GetType(GetDefaultType());
        }

        /// <summary>
        /// This method returns the default workflow type name.
        /// </summary>
        /// <returns></returns>
        private static string GetDefaultType()
        {
            string typeName = string.Empty;
            using (SqlConnection connect = new SqlConnection(_workflowSource))
            {
                // No WHERE or ORDER BY, so the default is whichever row SQL Server returns first;
                // an empty table gives an empty string.
                using (SqlCommand selectDefaultType = new SqlCommand("select type_name from workflowtypes", connect))
                {
                    connect.Open();
                    typeName = Convert.ToString(selectDefaultType.ExecuteScalar());
                }
            }

            return typeName;
        }

        private static string GetTypeByInstance(Guid instanceId)
        {
            string typeName = string.Empty;
            using (SqlConnection connect = new SqlConnection(_workflowSource))
            {
                // Reads the type name from the persistence and tracking tables, joined by the
                // instance's workflow type id.
                using (SqlCommand selectType = new SqlCommand("select typefullname from type where TypeId in (select workflowtypeid from WorkflowInstance where WorkflowInstanceId =@instanceid)", connect))
                {
                    selectType.Parameters.Add("@instanceid", SqlDbType.UniqueIdentifier).Value = instanceId;
                    connect.Open();
                    typeName = Convert.ToString(selectType.ExecuteScalar());
                }
            }

            return typeName;
        }

        /// <summary>
        /// Run queries against the sql server to retrieve the status.
        /// </summary>
        /// <param name="instanceId"></param>
        /// <returns></returns>
        private static IList<string> GetActivityExecutionStatus(Guid instanceId)
        {
            // hold the activity execution status
            List<string> activityExecStatus = new List<string>();

            SqlTrackingQuery trackingQuery = new SqlTrackingQuery(_workflowSource);
            SqlTrackingWorkflowInstance sqlTrackingWorkflowInst;
            if (trackingQuery.TryGetWorkflow(instanceId, out sqlTrackingWorkflowInst)
                && sqlTrackingWorkflowInst != null
                && sqlTrackingWorkflowInst.WorkflowDefinition != null)
            {
                // Walks tracking records from newest to oldest, so each activity name is added at
                // its latest event and the list is newest first.
                for (int counter = sqlTrackingWorkflowInst.ActivityEvents.Count; counter >= 1; counter--)
                {
                    ActivityTrackingRecord actTrackRec = sqlTrackingWorkflowInst.ActivityEvents[counter - 1];
                    // Keeps each qualified name once, even when an activity has many events.
                    if (!activityExecStatus.Contains(actTrackRec.QualifiedName))
                    {
                        activityExecStatus.Add(actTrackRec.QualifiedName);
                    }
                }
            }

            return activityExecStatus;
        }

        #endregion
    }
}
