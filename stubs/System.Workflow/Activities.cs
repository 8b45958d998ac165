// Stand-in for the workflow engine (Windows Workflow Foundation 3), which no registry serves for
// .NET 10: a plain, synchronous, in-memory engine written from what this project's code calls.
// This file: the activities a workflow is built from.
namespace System.Workflow.Activities
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Reflection;
    using System.Workflow.ComponentModel;

    public class SequentialWorkflowActivity : CompositeActivity
    {
    }

    public class EventDrivenActivity : CompositeActivity
    {
    }

    public class IfElseBranchActivity : CompositeActivity
    {
        public ActivityCondition Condition { get; set; }
    }

    /// <summary>
    /// Runs the first branch whose condition is missing or true.
    /// </summary>
    public class IfElseActivity : CompositeActivity
    {
        internal override IEnumerable<IList<HandleExternalEventActivity>> Run(ActivityExecutionContext context)
        {
            IfElseBranchActivity branch = Activities.OfType<IfElseBranchActivity>().FirstOrDefault(b => b.Condition == null || b.Condition.Evaluate(b, context));
            return branch == null ? Enumerable.Empty<IList<HandleExternalEventActivity>>() : branch.Run(context);
        }
    }

    /// <summary>
    /// Runs its child again for as long as the condition is true.
    /// </summary>
    public class WhileActivity : CompositeActivity
    {
        public ActivityCondition Condition { get; set; }

        internal override IEnumerable<IList<HandleExternalEventActivity>> Run(ActivityExecutionContext context)
        {
            while (Condition.Evaluate(this, context))
            {
                foreach (IList<HandleExternalEventActivity> wait in base.Run(context))
                {
                    yield return wait;
                }
            }
        }
    }

    /// <summary>
    /// Waits on the first activity of each event-driven branch; the first event to arrive runs
    /// its branch and the others are dropped.
    /// </summary>
    public class ListenActivity : CompositeActivity
    {
        internal override IEnumerable<IList<HandleExternalEventActivity>> Run(ActivityExecutionContext context)
        {
            List<EventDrivenActivity> branches = Activities.OfType<EventDrivenActivity>().ToList();
            List<HandleExternalEventActivity> events = branches.Select(b => (HandleExternalEventActivity)b.Activities[0]).ToList();
            yield return events;
            foreach (IList<HandleExternalEventActivity> wait in branches[events.IndexOf(context.DeliveredTo)].Run(context))
            {
                yield return wait;
            }
        }
    }

    /// <summary>
    /// Kept in the tree, never run.
    /// </summary>
    public class FaultHandlersActivity : CompositeActivity
    {
    }

    public class StateActivity : CompositeActivity
    {
    }

    /// <summary>
    /// Enters its initial state: closes when that is the completed state, else waits.
    /// </summary>
    public class StateMachineWorkflowActivity : CompositeActivity
    {
        public string InitialStateName { get; set; }

        public string CompletedStateName { get; set; }

        public ActivityCondition DynamicUpdateCondition { get; set; }

        internal override IEnumerable<IList<HandleExternalEventActivity>> Run(ActivityExecutionContext context)
        {
            if (InitialStateName != CompletedStateName)
            {
                yield return new List<HandleExternalEventActivity>();
            }
        }
    }

    public class CodeCondition : ActivityCondition
    {
        public event EventHandler<ConditionalEventArgs> Condition;

        public override bool Evaluate(Activity activity, IServiceProvider provider)
        {
            ConditionalEventArgs e = new ConditionalEventArgs();
            if (Condition != null)
            {
                Condition(activity, e);
            }
            return e.Result;
        }
    }

    public class ConditionalEventArgs : EventArgs
    {
        public bool Result { get; set; }
    }

    /// <summary>
    /// Waits until the event EventName of InterfaceType is raised for its instance.
    /// </summary>
    public class HandleExternalEventActivity : Activity
    {
        public virtual Type InterfaceType { get; set; }

        public virtual string EventName { get; set; }

        protected virtual void OnInvoked(EventArgs e)
        {
        }

        internal override IEnumerable<IList<HandleExternalEventActivity>> Run(ActivityExecutionContext context)
        {
            if (context.DeliveredTo != this)
            {
                yield return new[] { this };
            }
            context.DeliveredTo = null;
            OnInvoked(context.DeliveredArgs);
        }
    }

    /// <summary>
    /// Calls MethodName of the service that implements InterfaceType, with the values of the
    /// parameter bindings named after the method's parameters; "(ReturnValue)" takes the result.
    /// </summary>
    public class CallExternalMethodActivity : Activity
    {
        private const string ReturnValueName = "(ReturnValue)";
        private readonly WorkflowParameterBindingCollection parameterBindings = new WorkflowParameterBindingCollection();

        public virtual Type InterfaceType { get; set; }

        public virtual string MethodName { get; set; }

        public WorkflowParameterBindingCollection ParameterBindings
        {
            get { return parameterBindings; }
        }

        protected virtual void OnMethodInvoking(EventArgs e)
        {
        }

        protected virtual void OnMethodInvoked(EventArgs e)
        {
        }

        protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            MethodInfo method = InterfaceType.GetMethod(MethodName);
            ParameterInfo[] parameters = method.GetParameters();
            foreach (string name in parameters.Select(p => p.Name).Append(ReturnValueName))
            {
                if (!parameterBindings.Contains(name))
                {
                    parameterBindings.Add(new WorkflowParameterBinding(name));
                }
            }
            OnMethodInvoking(EventArgs.Empty);
            object service = executionContext.GetService(InterfaceType);
            if (service == null)
            {
                throw new InvalidOperationException("No service implements " + InterfaceType.FullName + ".");
            }
            object[] arguments = parameters.Select(p => parameterBindings[p.Name].Value).ToArray();
            parameterBindings[ReturnValueName].Value = method.Invoke(service, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            OnMethodInvoked(EventArgs.Empty);
            return ActivityExecutionStatus.Closed;
        }
    }

    public sealed class WorkflowParameterBinding
    {
        public WorkflowParameterBinding(string parameterName)
        {
            ParameterName = parameterName;
        }

        public string ParameterName { get; private set; }

        public object Value { get; set; }
    }

    /// <summary>
    /// Keyed by parameter name; an unknown name throws.
    /// </summary>
    public sealed class WorkflowParameterBindingCollection : KeyedCollection<string, WorkflowParameterBinding>
    {
        protected override string GetKeyForItem(WorkflowParameterBinding item)
        {
            return item.ParameterName;
        }
    }
}

namespace System.Workflow.Activities.Rules
{
    // The project names this namespace but uses none of its types.
    internal static class NamespacePlaceholder
    {
    }
}
