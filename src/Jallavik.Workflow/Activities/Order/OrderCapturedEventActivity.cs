/*
 * Waits inside an order workflow for the OnOrderCaptured event of IOrderWorkflowService. When the
 * workflow runtime delivers that event, it copies the event's order id into OrderId, where later
 * activities can bind to it. The interface and event are fixed in the constructor and cannot be
 * changed afterward.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Serialization;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Design;
using System.Workflow.Runtime;
using System.Workflow.Activities;
using Jallavik.Workflow.Services;

namespace Jallavik.Workflow.Activities.Order
{
    [ToolboxItem(typeof(ActivityToolboxItem))]
    public class OrderCapturedEventActivity : HandleExternalEventActivity
    {
        /// <summary>
        /// Assigns through base because the overriding setters below throw.
        /// </summary>
        public OrderCapturedEventActivity()
        {
            base.InterfaceType = typeof(IOrderWorkflowService);
            base.EventName = "OnOrderCaptured";
        }

        /// <summary>
        /// Hidden from serialization and from the property grid, so the designer never calls the
        /// throwing setter. Any other assignment of InterfaceType or EventName throws
        /// InvalidOperationException.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override Type InterfaceType
        {
            get { return base.InterfaceType; }
            set { throw new InvalidOperationException("Cannot set InterfaceType on a derived HandleExternalEventActivity."); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override string EventName
        {
            get { return base.EventName; }
            set { throw new InvalidOperationException("Cannot set EventName on a derived HandleExternalEventActivity."); }
        }

        public static DependencyProperty OrderIdProperty = DependencyProperty.Register("OrderId", typeof(long), typeof(OrderCapturedEventActivity));

        /// <summary>
        /// Marked required, so workflow validation expects this property to be set or bound.
        /// </summary>
        [ValidationOption(ValidationOption.Required)]
        public long OrderId
        {
            get
            {
                return ((long)(base.GetValue(OrderCapturedEventActivity.OrderIdProperty)));
            }
            set
            {
                base.SetValue(OrderCapturedEventActivity.OrderIdProperty, value);
            }
        }

        /// <summary>
        /// Runs when the event arrives. The cast throws InvalidCastException if the service raised
        /// the event with arguments that are not OrderEventArgs.
        /// </summary>
        protected override void OnInvoked(EventArgs e)
        {
            OrderEventArgs args = (OrderEventArgs)e;
            this.OrderId = args.OrderId;
        }
    }
}
