/*
 * Calls the UpdateOrder method of the IOrderWorkflowService local service from within a workflow,
 * passing an order id and a new order status that are held in two required dependency properties.
 * The interface and method are fixed in the constructor. Just before the runtime invokes the
 * method, OnMethodInvoking copies both values into the parameter bindings named after the method's
 * parameters.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Serialization;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Design;
using System.Workflow.Activities;
using Jallavik.Cms;
using Jallavik.Cms.Common;
using Jallavik.Workflow.Services;

namespace Jallavik.Workflow.Activities.Order
{
    [ToolboxItem(typeof(ActivityToolboxItem))]
    public class UpdateOrderActivity : CallExternalMethodActivity
    {
        /// <summary>
        /// Assigns through base because the overriding setters below throw.
        /// </summary>
        public UpdateOrderActivity()
        {
            base.InterfaceType = typeof(IOrderWorkflowService);
            base.MethodName = "UpdateOrder";
        }

        /// <summary>
        /// Kept out of serialization and the property grid so designers never hit the throwing
        /// setters. Assignments from code throw InvalidOperationException.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override Type InterfaceType
        {
            get { return base.InterfaceType; }
            set { throw new InvalidOperationException("Cannot set InterfaceType on a derived CallExternalMethodActivity."); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override string MethodName
        {
            get { return base.MethodName; }
            set { throw new InvalidOperationException("Cannot set MethodName on a derived CallExternalMethodActivity."); }
        }
        /// <summary>
        /// Registered under the lowercase name orderId, the same key OnMethodInvoking uses to look
        /// up the parameter binding.
        /// </summary>
        public static DependencyProperty orderIdProperty = System.Workflow.ComponentModel.DependencyProperty.Register("orderId", typeof(System.Int64), typeof(Jallavik.Workflow.Activities.Order.UpdateOrderActivity));

        [ValidationOption(ValidationOption.Required)]
        public long orderId
        {
            get
            {
                return ((long)(base.GetValue(Jallavik.Workflow.Activities.Order.UpdateOrderActivity.orderIdProperty)));
            }
            set
            {
                base.SetValue(Jallavik.Workflow.Activities.Order.UpdateOrderActivity.orderIdProperty, value);
            }
        }
        /// <summary>
        /// Holds an EkEnumeration.OrderStatus value. It is passed unchanged as the orderStatus
        /// argument of UpdateOrder.
        /// </summary>
        public static DependencyProperty orderStatusProperty = System.Workflow.ComponentModel.DependencyProperty.Register("orderStatus", typeof(Jallavik.Cms.Common.EkEnumeration.OrderStatus), typeof(Jallavik.Workflow.Activities.Order.UpdateOrderActivity));

        [ValidationOption(ValidationOption.Required)]
        public Jallavik.Cms.Common.EkEnumeration.OrderStatus orderStatus
        {
            get
            {
                return ((Jallavik.Cms.Common.EkEnumeration.OrderStatus)(base.GetValue(Jallavik.Workflow.Activities.Order.UpdateOrderActivity.orderStatusProperty)));
            }
            set
            {
                base.SetValue(Jallavik.Workflow.Activities.Order.UpdateOrderActivity.orderStatusProperty, value);
            }
        }

        /// <summary>
        /// Runs just before the runtime invokes UpdateOrder, so the service receives whatever
        /// values the two properties hold at that moment, including values set by earlier
        /// activities. The binding keys have to match the parameter names of UpdateOrder.
        /// </summary>
        protected override void OnMethodInvoking(EventArgs e)
        {
            this.ParameterBindings["orderId"].Value = orderId;
            this.ParameterBindings["orderStatus"].Value = orderStatus;
        }
    }
}
