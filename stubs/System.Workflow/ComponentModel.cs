// Stand-in for the workflow engine (Windows Workflow Foundation 3), which no registry serves for
// .NET 10: a plain, synchronous, in-memory engine written from what this project's code calls.
// This file: activities, their dependency properties and bindings, and the execution context.
namespace System.Workflow.ComponentModel
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Reflection;
    using System.Workflow.Activities;
    using System.Workflow.Runtime;

    public sealed class DependencyProperty
    {
        private DependencyProperty(Type propertyType)
        {
            PropertyType = propertyType;
        }

        public Type PropertyType { get; private set; }

        public static DependencyProperty Register(string name, Type propertyType, Type ownerType)
        {
            return new DependencyProperty(propertyType);
        }
    }

    /// <summary>
    /// Binds a property to the member named by Path on the activity named by Name: the root
    /// workflow or one of its descendants.
    /// </summary>
    public sealed class ActivityBind
    {
        public string Name { get; set; }

        public string Path { get; set; }

        internal PropertyInfo Resolve(Activity activity, out Activity target)
        {
            Activity root = activity;
            while (root.Parent != null)
            {
                root = root.Parent;
            }
            target = Find(root);
            if (target == null)
            {
                throw new InvalidOperationException("No activity named " + Name + " for the binding of " + activity.Name + ".");
            }
            PropertyInfo property = target.GetType().GetProperty(Path, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (property == null)
            {
                throw new InvalidOperationException(target.Name + " has no member " + Path + ".");
            }
            return property;
        }

        private Activity Find(Activity activity)
        {
            if (activity.Name == Name)
            {
                return activity;
            }
            CompositeActivity composite = activity as CompositeActivity;
            if (composite != null)
            {
                foreach (Activity child in composite.Activities)
                {
                    Activity found = Find(child);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }
    }

    public enum ActivityExecutionStatus
    {
        Closed
    }

    public class Activity
    {
        private readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();
        private readonly Dictionary<DependencyProperty, ActivityBind> bindings = new Dictionary<DependencyProperty, ActivityBind>();

        public string Name { get; set; }

        public CompositeActivity Parent { get; internal set; }

        /// <summary>
        /// A bound property reads its binding's member; an unset one reads as its type's default.
        /// </summary>
        public object GetValue(DependencyProperty dependencyProperty)
        {
            ActivityBind bind;
            if (bindings.TryGetValue(dependencyProperty, out bind))
            {
                Activity target;
                return bind.Resolve(this, out target).GetValue(target);
            }
            object value;
            if (values.TryGetValue(dependencyProperty, out value))
            {
                return value;
            }
            return dependencyProperty.PropertyType.IsValueType ? Activator.CreateInstance(dependencyProperty.PropertyType) : null;
        }

        public void SetValue(DependencyProperty dependencyProperty, object value)
        {
            ActivityBind bind;
            if (bindings.TryGetValue(dependencyProperty, out bind))
            {
                Activity target;
                bind.Resolve(this, out target).SetValue(target, value);
            }
            else
            {
                values[dependencyProperty] = value;
            }
        }

        public void SetBinding(DependencyProperty dependencyProperty, ActivityBind bind)
        {
            bindings[dependencyProperty] = bind;
        }

        protected internal virtual ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            return ActivityExecutionStatus.Closed;
        }

        /// <summary>
        /// Runs the activity to its end, yielding the event activities it waits on each time it
        /// has to wait.
        /// </summary>
        internal virtual IEnumerable<IList<HandleExternalEventActivity>> Run(ActivityExecutionContext context)
        {
            Execute(context);
            yield break;
        }
    }

    /// <summary>
    /// Runs its activities in order.
    /// </summary>
    public class CompositeActivity : Activity
    {
        public CompositeActivity()
        {
            Activities = new ActivityCollection(this);
        }

        public ActivityCollection Activities { get; private set; }

        protected internal bool CanModifyActivities { get; set; }

        internal override IEnumerable<IList<HandleExternalEventActivity>> Run(ActivityExecutionContext context)
        {
            foreach (Activity activity in Activities)
            {
                foreach (IList<HandleExternalEventActivity> wait in activity.Run(context))
                {
                    yield return wait;
                }
            }
        }
    }

    public sealed class ActivityCollection : Collection<Activity>
    {
        private readonly CompositeActivity owner;

        internal ActivityCollection(CompositeActivity owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, Activity item)
        {
            item.Parent = owner;
            base.InsertItem(index, item);
        }
    }

    public abstract class ActivityCondition
    {
        public abstract bool Evaluate(Activity activity, IServiceProvider provider);
    }

    /// <summary>
    /// Services come from the runtime; an event delivered to the instance waits here until the
    /// event activity it was meant for takes it.
    /// </summary>
    public sealed class ActivityExecutionContext : IServiceProvider
    {
        private readonly WorkflowRuntime runtime;

        internal ActivityExecutionContext(WorkflowRuntime runtime)
        {
            this.runtime = runtime;
        }

        internal HandleExternalEventActivity DeliveredTo { get; set; }

        internal ExternalDataEventArgs DeliveredArgs { get; set; }

        public object GetService(Type serviceType)
        {
            return runtime.GetService(serviceType);
        }
    }
}

namespace System.Workflow.ComponentModel.Compiler
{
    public enum ValidationOption
    {
        Required
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ValidationOptionAttribute : Attribute
    {
        public ValidationOptionAttribute(ValidationOption validationOption)
        {
        }
    }
}

namespace System.Workflow.ComponentModel.Design
{
    public class ActivityToolboxItem
    {
    }
}

namespace System.Workflow.ComponentModel.Serialization
{
    // The project names this namespace but uses none of its types.
    internal static class NamespacePlaceholder
    {
    }
}
