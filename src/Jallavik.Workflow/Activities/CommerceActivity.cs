/*
 * Base class for order activities that need the order and the request context of the running
 * workflow. A subclass calls GetOrder, which gets the order-workflow service from the execution
 * context, sets the service's RequestInformation from the root OrderingSequentialWorkflowActivity,
 * and asks the service for the order whose id is bound to orderId.
 */
using System;
using System.Linq;
using System.Workflow.Activities;
using System.Workflow.ComponentModel;
using Jallavik.Workflow.Services;
using System.Workflow.ComponentModel.Compiler;
using Jallavik.Workflow.Types;
using Jallavik.Cms.Common;
using Jallavik.Cms.Commerce;

namespace Jallavik.Workflow.Activities
{
    public class CommerceActivity : Activity
    {
        #region Dependency Properties
        /// <summary>
        /// Backing store for orderId, registered under the same name, so the id can be bound from
        /// the enclosing workflow.
        /// </summary>
        public static DependencyProperty orderIdProperty = DependencyProperty.Register("orderId", typeof(long), typeof(CommerceActivity));
        #endregion
    
        #region Constructor
        public CommerceActivity()
        {
        }

        [ValidationOption(ValidationOption.Required)]
        public long orderId
        {
            get { return (long)base.GetValue(CommerceActivity.orderIdProperty); }
            set { base.SetValue(CommerceActivity.orderIdProperty, value); }
        }
        #endregion

        #region Helper Functions

        /// <summary>
        /// Gets the Order from the Commerce Service.
        /// </summary>
        /// <param name="context">The context of the activity</param>
        /// <returns>An instance of the Order Object</returns>
        protected IOrderWorkflowService GetOrderService(ActivityExecutionContext context)
        {
            // The service must be registered with the workflow runtime; if it is not, the as-cast
            // yields null and the next line throws a NullReferenceException.
            IOrderWorkflowService service = context.GetService(typeof(IOrderWorkflowService)) as IOrderWorkflowService;

            // The request information is assigned before each use, so every call through the
            // returned service carries the current workflow's request context.
            service.RequestInformation = this.GetRequestInformation();

            return service;
        }

        protected EkRequestInformation GetRequestInformation()
        {
            EkRequestInformation returnValue = null;
            // Starting at the parent, the loop climbs to the top of the tree. It stops early only
            // on a root that is an OrderingSequentialWorkflowActivity, so a nested one is passed
            // over. A root of any other type, or no parent at all, ends the walk at null and the
            // method returns null.
            CompositeActivity CompActivity = this.Parent;
            // Find the root workflow
            while (CompActivity != null && (CompActivity.Parent != null || !(CompActivity is OrderingSequentialWorkflowActivity)))
            {
                CompActivity = CompActivity.Parent;
            }
            OrderingSequentialWorkflowActivity activity = CompActivity as OrderingSequentialWorkflowActivity;
            if (activity != null)
            {
                returnValue = activity.RequestInformation;
            }
            return returnValue;
        }

        protected OrderData GetOrder(ActivityExecutionContext executionContext)
        {
            IOrderWorkflowService service = this.GetOrderService(executionContext);
            // Returns whatever the service gives for this id; the subclasses treat null as no
            // order.
            return service.GetOrder(this.orderId);
        }
        #endregion

        [System.Diagnostics.DebuggerNonUserCode]
        private void InitializeComponent()
        {
            this.Name = "CommerceActivity";
        }
    }
}
