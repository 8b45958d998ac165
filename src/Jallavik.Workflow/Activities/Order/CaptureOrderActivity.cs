/*
 * Workflow step that calls CaptureOrder on the host's IOrderWorkflowService with the order id held
 * in orderId. The constructor fixes the interface and method name, and the overridden properties
 * throw if either is set again. OnMethodInvoking copies orderId into the call's parameter binding
 * before each invocation.
 */
using System;
using System.ComponentModel;
using System.Workflow.Activities;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using Jallavik.Workflow.Services;

namespace Jallavik.Workflow.Activities.Order
{
    /// <summary>
    /// Asks the host's IOrderWorkflowService to capture the order given by orderId; the call
    /// returns no result.
    /// </summary>
    [ToolboxItem(typeof(System.Workflow.ComponentModel.Design.ActivityToolboxItem))]
    public class CaptureOrderActivity : System.Workflow.Activities.CallExternalMethodActivity
    {
        #region Dependency Properties
        /// <summary>
        /// A dependency property, so orderId can be bound to other workflow data rather than fixed.
        /// </summary>
        public static DependencyProperty orderIdProperty = DependencyProperty.Register("orderId", typeof(long), typeof(CaptureOrderActivity));
        #endregion

        #region Contructor
        public CaptureOrderActivity()
        {
            // Set through base because this class's own setters throw.
            base.InterfaceType = typeof(IOrderWorkflowService);
            base.MethodName = "CaptureOrder";
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public override Type InterfaceType
        {
            get { return base.InterfaceType; }
            // Any attempt to set it after construction throws, so the activity always targets
            // IOrderWorkflowService.
            set { throw new InvalidOperationException("Cannot set InterfaceType on a derived CallExternalMethodActivity."); }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public override string MethodName
        {
            get { return base.MethodName; }
            set { throw new InvalidOperationException("Cannot set MethodName on a derived CallExternalMethodActivity."); }
        }

        /// <summary>
        /// Workflow validation reports an error when orderId has no value or binding.
        /// </summary>
        [ValidationOption(ValidationOption.Required)]
        public long orderId
        {
            get
            {
                return (long)
                    base.GetValue(CaptureOrderActivity.orderIdProperty);
            }
            set
            {
                base.SetValue(CaptureOrderActivity.orderIdProperty, value);
            }
        }

        protected override void OnMethodInvoking(EventArgs e)
        {
            // The "orderId" binding key must match the CaptureOrder parameter name, or the lookup
            // fails at run time.
            this.ParameterBindings["orderId"].Value = this.orderId;
        }
        #endregion
    }
}
