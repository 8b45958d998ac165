// Stand-in for the workflow engine (Windows Workflow Foundation 3), which no registry serves for
// .NET 10: a plain, synchronous, in-memory engine written from what this project's code calls.
// This file: the runtime's configuration section and the persistence and tracking services, which
// exist with the members the project calls; instances stay in memory and no tracking is kept.
namespace System.Workflow.Runtime.Configuration
{
    using System.Collections.Specialized;
    using System.Configuration;

    public class WorkflowRuntimeSection : ConfigurationSection
    {
        [ConfigurationProperty("CommonParameters")]
        public NameValueConfigurationCollection CommonParameters
        {
            get { return (NameValueConfigurationCollection)base["CommonParameters"]; }
        }

        [ConfigurationProperty("Services")]
        public WorkflowRuntimeServiceElementCollection Services
        {
            get { return (WorkflowRuntimeServiceElementCollection)base["Services"]; }
        }
    }

    public class WorkflowRuntimeServiceElementCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new WorkflowRuntimeServiceElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((WorkflowRuntimeServiceElement)element).Type;
        }
    }

    /// <summary>
    /// A service's type; its other attributes are its parameters.
    /// </summary>
    public class WorkflowRuntimeServiceElement : ConfigurationElement
    {
        private readonly NameValueCollection parameters = new NameValueCollection();

        [ConfigurationProperty("type", IsRequired = true)]
        public string Type
        {
            get { return (string)base["type"]; }
        }

        public NameValueCollection Parameters
        {
            get { return parameters; }
        }

        protected override bool OnDeserializeUnrecognizedAttribute(string name, string value)
        {
            parameters.Add(name, value);
            return true;
        }
    }
}

namespace System.Workflow.Runtime.Hosting
{
    using System.Collections.Specialized;

    public class SqlWorkflowPersistenceService
    {
        public SqlWorkflowPersistenceService(NameValueCollection parameters)
        {
        }
    }
}

namespace System.Workflow.Runtime.Tracking
{
    using System.Collections.Generic;
    using System.Workflow.ComponentModel;

    public class SqlTrackingService
    {
        public SqlTrackingService(string connectionString)
        {
        }
    }

    public class SqlTrackingQuery
    {
        public SqlTrackingQuery(string connectionString)
        {
        }

        public bool TryGetWorkflow(Guid workflowInstanceId, out SqlTrackingWorkflowInstance workflowInstance)
        {
            workflowInstance = null;
            return false;
        }
    }

    public class SqlTrackingWorkflowInstance
    {
        public Activity WorkflowDefinition { get; private set; }

        public IList<ActivityTrackingRecord> ActivityEvents { get; private set; }
    }

    public class ActivityTrackingRecord
    {
        public string QualifiedName { get; private set; }
    }
}
