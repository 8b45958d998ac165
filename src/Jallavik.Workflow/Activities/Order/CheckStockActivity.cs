/*
 * Calls CheckStock on the order-workflow service as an external method call. The constructor fixes
 * the interface and method name. OnMethodInvoking copies orderId into the call's parameter binding
 * just before the runtime invokes the method, and OnMethodInvoked copies the boolean result back
 * into ReturnValue.
 */
using System;
using System.ComponentModel;
using System.Workflow.Activities;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using Jallavik.Workflow.Services;

namespace Jallavik.Workflow.Activities.Order
{
    [ToolboxItem(typeof(System.Workflow.ComponentModel.Design.ActivityToolboxItem))]
    public class CheckStockActivity : System.Workflow.Activities.CallExternalMethodActivity
    {
        #region Dependency Properties
        public static DependencyProperty orderIdProperty = DependencyProperty.Register("orderId", typeof(long), typeof(CheckStockActivity));
        public static DependencyProperty ReturnValueProperty = DependencyProperty.Register("ReturnValue", typeof(bool), typeof(CheckStockActivity));
        #endregion

        #region Contructor
        public CheckStockActivity()
        {
            // Assigning through base calls the base setters directly, so the throwing overrides
            // below are not hit during construction.
            base.InterfaceType = typeof(IOrderWorkflowService);
            base.MethodName = "CheckStock";
        }
        /// <summary>
        /// Hidden from the property grid and from serialization, and it throws on set, so the
        /// target interface cannot change after construction.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public override Type InterfaceType
        {
            get { return base.InterfaceType; }
            set { throw new InvalidOperationException("Cannot set InterfaceType on a derived CallExternalMethodActivity."); }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string MethodName
        {
            get { return base.MethodName; }
            set { throw new InvalidOperationException("Cannot set MethodName on a derived CallExternalMethodActivity."); }
        }

        [ValidationOption(ValidationOption.Required)]
        public long orderId
        {
            get
            {
                return (long)base.GetValue(CheckStockActivity.orderIdProperty);
            }
            set
            {
                base.SetValue(CheckStockActivity.orderIdProperty, value);
            }
        }

        [ValidationOption(ValidationOption.Required)]
        public bool ReturnValue
        {
            get
            {
                return (bool)base.GetValue(CheckStockActivity.ReturnValueProperty);
            }
            set
            {
                base.SetValue(CheckStockActivity.ReturnValueProperty, value);
            }
        }

        protected override void OnMethodInvoking(EventArgs e)
        {
            // The key must match the CheckStock parameter name. The binding is filled at call
            // time, so the value of orderId at that moment is used.
            this.ParameterBindings["orderId"].Value = this.orderId;            
        }
        protected override void OnMethodInvoked(EventArgs e)
        {
            // "(ReturnValue)" is the binding key the base activity uses for the method's return
            // value; the unboxing cast requires that value to be a bool.
            ReturnValue = (bool)this.ParameterBindings["(ReturnValue)"].Value;
        }

        #endregion
    }
}
