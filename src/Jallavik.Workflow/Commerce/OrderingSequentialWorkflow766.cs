/*
 * Drives one order through Windows Workflow Foundation activities. InitializeComponent builds the
 * activity tree, and the order of its Activities.Add calls is the order in which they run. Each
 * order activity gets its id through an ActivityBind to the workflow's OrderId. The two check
 * activities write booleans back into this class, and the code conditions then read them. Tangible
 * orders repeat a Listen over order events while the order service reports the order pending.
 * Intangible orders either capture at once or wait on a Listen between an OnOrderPayment external
 * event and an order-cancelled event.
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
using System.Workflow.Activities.Rules;
using Jallavik.Cms.Common;
using Jallavik.Workflow.Activities.Order;
using Jallavik.Workflow.Activities.Email;
using Jallavik.Workflow.Services;
using Jallavik.Workflow.Types;

namespace Jallavik.Workflow.Commerce
{
	/// <summary>
	/// Sequential order workflow. It handles the received event, sends the received email, then
	/// asks CheckTangibleItems whether the order holds tangible items. Tangible orders are marked
	/// in process and then loop on order events. Other orders branch on payment type.
	/// </summary>
	public sealed class OrderingSequentialWorkflow766 : OrderingSequentialWorkflowActivity
	{
		/// <summary>
		/// InitializeComponent resets OrderId to 0 and RequestInformation to null, so any real
		/// values must be assigned after construction.
		/// </summary>
		public OrderingSequentialWorkflow766()
		{
			InitializeComponent();
		}

		#region Public Properties

		/// <summary>
		/// Registered like the other flags, but no activity in this workflow binds to it.
		/// </summary>
		public static DependencyProperty StockInHandProperty = System.Workflow.ComponentModel.DependencyProperty.Register("StockInHand", typeof(System.Boolean), typeof(Jallavik.Workflow.Commerce.OrderingSequentialWorkflow766));

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Misc")]
		[Browsable(true)]
		public bool StockInHand
		{
			get
			{
				return ((bool)(base.GetValue(Jallavik.Workflow.Commerce.OrderingSequentialWorkflow766.StockInHandProperty)));
			}
			set
			{
				base.SetValue(Jallavik.Workflow.Commerce.OrderingSequentialWorkflow766.StockInHandProperty, value);
			}
		}

		/// <summary>
		/// Registered as a dependency property so CheckTangibleItems can bind its ReturnValue here
		/// by the path "HasTangibleItems". Renaming the property breaks that binding.
		/// </summary>
		public static DependencyProperty HasTangibleItemsProperty = System.Workflow.ComponentModel.DependencyProperty.Register("HasTangibleItems", typeof(System.Boolean), typeof(Jallavik.Workflow.Commerce.OrderingSequentialWorkflow766));

		[Category("Misc")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool HasTangibleItems
		{
			get
			{
				return ((bool)(base.GetValue(Jallavik.Workflow.Commerce.OrderingSequentialWorkflow766.HasTangibleItemsProperty)));
			}
			set
			{
				base.SetValue(Jallavik.Workflow.Commerce.OrderingSequentialWorkflow766.HasTangibleItemsProperty, value);
			}
		}

		/// <summary>
		/// Registered as a dependency property so CheckPaymentType can bind its ReturnValue here by
		/// the path "IsDelayedPaymentType". Renaming the property breaks that binding.
		/// </summary>
		public static DependencyProperty IsDelayedPaymentTypeProperty = System.Workflow.ComponentModel.DependencyProperty.Register("IsDelayedPaymentType", typeof(System.Boolean), typeof(Jallavik.Workflow.Commerce.OrderingSequentialWorkflow766));

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Misc")]
		[Browsable(true)]
		public bool IsDelayedPaymentType
		{
			get
			{
				return ((bool)(base.GetValue(Jallavik.Workflow.Commerce.OrderingSequentialWorkflow766.IsDelayedPaymentTypeProperty)));
			}
			set
			{
				base.SetValue(Jallavik.Workflow.Commerce.OrderingSequentialWorkflow766.IsDelayedPaymentTypeProperty, value);
			}
		}

		#endregion

		#region Private Handlers

		/// <summary>
		/// Passes StockInHand straight through as the condition result, so with the flag left unset
		/// the condition is false.
		/// </summary>
		private void CheckStockLevel(object sender, ConditionalEventArgs e)
		{
			e.Result = StockInHand;
		}

		/// <summary>
		/// Condition of the Tangible branch. It reads HasTangibleItems, which the
		/// CheckTangibleItems activity fills through a binding. That activity must stay ahead of
		/// TangibleOrIntangible in the sequence, or this reads the unset default of false and the
		/// order takes the intangible path.
		/// </summary>
		private void CheckTangiblItems(object sender, ConditionalEventArgs e)
		{
			e.Result = HasTangibleItems;
		}

		/// <summary>
		/// Asks the order service whether the order is still pending, so the WaitAction loop ends
		/// once a shipped, cancelled or fraud branch has finished and listens again after an update.
		/// </summary>
		private void IsProcessPending(object sender, ConditionalEventArgs e)
		{
			// A new OrderWorkflowService is built on each evaluation and handed the workflow's
			// RequestInformation. This code keeps no pending state between loop checks.
			e.Result = new OrderWorkflowService { RequestInformation = RequestInformation }.IsProcessPending(OrderId);
		}

		private void PaymentTimeoutFaultHandler(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Condition of the DelayedPayment2 branch. It reads IsDelayedPaymentType, which
		/// CheckPaymentType fills earlier in the Intangible branch. When false, ImmediatePayment3
		/// runs and captures the order at once.
		/// </summary>
		private void CheckDelayedPaymentType(object sender, ConditionalEventArgs e)
		{
			e.Result = IsDelayedPaymentType;
		}

		#endregion

		#region Designer generated code

		/// <summary>
		/// CanModifyActivities is true only while the tree is assembled, and children are
		/// configured before their parents add them. Every ActivityBind names the root as
		/// "OrderingSequentialWorkflow766", the Name assigned at the end, so the two strings must
		/// stay equal.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		private void InitializeComponent()
		{
			this.CanModifyActivities = true;
			ActivityBind activitybind1 = new ActivityBind();
			ActivityBind activitybind2 = new ActivityBind();
			ActivityBind activitybind3 = new ActivityBind();
			ActivityBind activitybind4 = new ActivityBind();
			ActivityBind activitybind5 = new ActivityBind();
			ActivityBind activitybind6 = new ActivityBind();
			ActivityBind activitybind7 = new ActivityBind();
			ActivityBind activitybind8 = new ActivityBind();
			ActivityBind activitybind9 = new ActivityBind();
			ActivityBind activitybind10 = new ActivityBind();
			ActivityBind activitybind11 = new ActivityBind();
			ActivityBind activitybind12 = new ActivityBind();
			ActivityBind activitybind13 = new ActivityBind();
			ActivityBind activitybind14 = new ActivityBind();
			ActivityBind activitybind15 = new ActivityBind();
			ActivityBind activitybind16 = new ActivityBind();
			ActivityBind activitybind17 = new ActivityBind();
			ActivityBind activitybind18 = new ActivityBind();
			ActivityBind activitybind19 = new ActivityBind();
			ActivityBind activitybind20 = new ActivityBind();
			ActivityBind activitybind21 = new ActivityBind();
			ActivityBind activitybind22 = new ActivityBind();
			CodeCondition codecondition1 = new CodeCondition();
			ActivityBind activitybind23 = new ActivityBind();
			ActivityBind activitybind24 = new ActivityBind();
			CodeCondition codecondition2 = new CodeCondition();
			ActivityBind activitybind25 = new ActivityBind();
			CodeCondition codecondition3 = new CodeCondition();
			ActivityBind activitybind26 = new ActivityBind();
			ActivityBind activitybind27 = new ActivityBind();
			ActivityBind activitybind28 = new ActivityBind();
			ActivityBind activitybind29 = new ActivityBind();
			this.SendCancelledEmail2 = new AdvancedEmailActivity();
			this.UpdateCancelled2 = new UpdateOrderActivity();
			this.HandleCancelledEvent2 = new OrderCancelledEventActivity();
			this.SendCompletedEmail = new AdvancedEmailActivity();
			this.UpdateCompleted = new UpdateOrderActivity();
			this.CaptureOrder = new CaptureOrderActivity();
			this.HandlePaymentReceived = new HandleExternalEventActivity();
			this.PaymentTimeout = new EventDrivenActivity();
			this.PaymentReceived = new EventDrivenActivity();
			this.UpdateAsFraud = new UpdateOrderActivity();
			this.HandleFraudEvent = new OrderFraudEventActivity();
			this.SendCancelledEmail = new AdvancedEmailActivity();
			this.UpdateCancelled = new UpdateOrderActivity();
			this.HandleCancelledEvent = new OrderCancelledEventActivity();
			this.SendCompletedEmail2 = new AdvancedEmailActivity();
			this.UpdateCompleted2 = new UpdateOrderActivity();
			this.HandleProcessedEvent = new OrderProcessedEventActivity();
			this.SendShippedEmail3 = new AdvancedEmailActivity();
			this.CaptureOrder1 = new CaptureOrderActivity();
			this.UpdateShipped = new UpdateOrderActivity();
			this.HandleShippedEvent = new OrderShippedEventActivity();
			this.HandleUpdatedEvent = new OrderUpdatedEventActivity();
			this.SendCompletedEmail3 = new AdvancedEmailActivity();
			this.UpdateCompleted3 = new UpdateOrderActivity();
			this.CaptureOrder3 = new CaptureOrderActivity();
			this.WaitForPayment = new ListenActivity();
			this.faultHandlersActivity1 = new FaultHandlersActivity();
			this.FraudEvent = new EventDrivenActivity();
			this.CancelledEvent = new EventDrivenActivity();
			this.ShippedEvent = new EventDrivenActivity();
			this.UpdatedEvent = new EventDrivenActivity();
			this.ImmediatePayment3 = new IfElseBranchActivity();
			this.DelayedPayment2 = new IfElseBranchActivity();
			this.OrderEvent = new ListenActivity();
			this.DelayedOrImmediatePayment2 = new IfElseActivity();
			this.CheckPaymentType = new CheckDelayedPaymentTypeActivity();
			this.WaitAction = new WhileActivity();
			this.UpdateInprocess = new UpdateOrderActivity();
			this.PaymentTimeoutFaultHandler1 = new FaultHandlersActivity();
			this.Intangible = new IfElseBranchActivity();
			this.Tangible = new IfElseBranchActivity();
			this.TangibleOrIntangible = new IfElseActivity();
			this.CheckTangibleItems = new CheckTangibleItemsActivity();
			this.SendReceivedEmail = new AdvancedEmailActivity();
			this.HandleReceivedEvent = new OrderReceivedEventActivity();
			// 
			// SendCancelledEmail2
			// 
			this.SendCancelledEmail2.Bcc = null;
			this.SendCancelledEmail2.Body = null;
			this.SendCancelledEmail2.CC = null;
			activitybind1.Name = "OrderingSequentialWorkflow766";
			activitybind1.Path = "OrderId";
			this.SendCancelledEmail2.From = "";
			this.SendCancelledEmail2.HtmlBody = true;
			this.SendCancelledEmail2.MessageType = AdvancedEmailActivity.EmailMessageType.OrderCancelled;
			this.SendCancelledEmail2.Name = "SendCancelledEmail2";
			this.SendCancelledEmail2.orderId = 0L;
			this.SendCancelledEmail2.Port = 25;
			this.SendCancelledEmail2.ReplyTo = null;
			this.SendCancelledEmail2.SmtpHost = "";
			this.SendCancelledEmail2.Subject = null;
			this.SendCancelledEmail2.To = "";
			this.SendCancelledEmail2.SetBinding(AdvancedEmailActivity.EmailArgsProperty, activitybind1);
			// 
			// UpdateCancelled2
			// 
			this.UpdateCancelled2.Name = "UpdateCancelled2";
			activitybind2.Name = "OrderingSequentialWorkflow766";
			activitybind2.Path = "OrderId";
			this.UpdateCancelled2.orderStatus = EkEnumeration.OrderStatus.Cancelled;
			this.UpdateCancelled2.SetBinding(UpdateOrderActivity.orderIdProperty, activitybind2);
			// 
			// HandleCancelledEvent2
			// 
			this.HandleCancelledEvent2.Name = "HandleCancelledEvent2";
			activitybind3.Name = "OrderingSequentialWorkflow766";
			activitybind3.Path = "OrderId";
			this.HandleCancelledEvent2.SetBinding(OrderCancelledEventActivity.OrderIdProperty, activitybind3);
			// 
			// SendCompletedEmail
			// 
			this.SendCompletedEmail.Bcc = null;
			this.SendCompletedEmail.Body = null;
			this.SendCompletedEmail.CC = null;
			activitybind4.Name = "OrderingSequentialWorkflow766";
			activitybind4.Path = "OrderId";
			this.SendCompletedEmail.From = "";
			this.SendCompletedEmail.HtmlBody = true;
			this.SendCompletedEmail.MessageType = AdvancedEmailActivity.EmailMessageType.OrderCompleted;
			this.SendCompletedEmail.Name = "SendCompletedEmail";
			this.SendCompletedEmail.orderId = 0L;
			this.SendCompletedEmail.Port = 25;
			this.SendCompletedEmail.ReplyTo = null;
			this.SendCompletedEmail.SmtpHost = "";
			this.SendCompletedEmail.Subject = "";
			this.SendCompletedEmail.To = "";
			this.SendCompletedEmail.SetBinding(AdvancedEmailActivity.EmailArgsProperty, activitybind4);
			// 
			// UpdateCompleted
			// 
			this.UpdateCompleted.Name = "UpdateCompleted";
			activitybind5.Name = "OrderingSequentialWorkflow766";
			activitybind5.Path = "OrderId";
			this.UpdateCompleted.orderStatus = EkEnumeration.OrderStatus.Completed;
			this.UpdateCompleted.SetBinding(UpdateOrderActivity.orderIdProperty, activitybind5);
			// 
			// CaptureOrder
			// 
			this.CaptureOrder.Name = "CaptureOrder";
			activitybind6.Name = "OrderingSequentialWorkflow766";
			activitybind6.Path = "OrderId";
			this.CaptureOrder.SetBinding(CaptureOrderActivity.orderIdProperty, activitybind6);
			// 
			// HandlePaymentReceived
			// 
			this.HandlePaymentReceived.EventName = "OnOrderPayment";
			this.HandlePaymentReceived.InterfaceType = typeof(IOrderWorkflowService);
			this.HandlePaymentReceived.Name = "HandlePaymentReceived";
			// 
			// PaymentTimeout
			// 
			this.PaymentTimeout.Activities.Add(this.HandleCancelledEvent2);
			this.PaymentTimeout.Activities.Add(this.UpdateCancelled2);
			this.PaymentTimeout.Activities.Add(this.SendCancelledEmail2);
			this.PaymentTimeout.Name = "PaymentTimeout";
			// 
			// PaymentReceived
			// 
			this.PaymentReceived.Activities.Add(this.HandlePaymentReceived);
			this.PaymentReceived.Activities.Add(this.CaptureOrder);
			this.PaymentReceived.Activities.Add(this.UpdateCompleted);
			this.PaymentReceived.Activities.Add(this.SendCompletedEmail);
			this.PaymentReceived.Name = "PaymentReceived";
			// 
			// UpdateAsFraud
			// 
			this.UpdateAsFraud.Name = "UpdateAsFraud";
			activitybind7.Name = "OrderingSequentialWorkflow766";
			activitybind7.Path = "OrderId";
			this.UpdateAsFraud.orderStatus = EkEnumeration.OrderStatus.Fraud;
			this.UpdateAsFraud.SetBinding(UpdateOrderActivity.orderIdProperty, activitybind7);
			// 
			// HandleFraudEvent
			// 
			this.HandleFraudEvent.Name = "HandleFraudEvent";
			activitybind8.Name = "OrderingSequentialWorkflow766";
			activitybind8.Path = "OrderId";
			this.HandleFraudEvent.SetBinding(OrderFraudEventActivity.OrderIdProperty, activitybind8);
			// 
			// SendCancelledEmail
			// 
			this.SendCancelledEmail.Bcc = null;
			this.SendCancelledEmail.Body = null;
			this.SendCancelledEmail.CC = null;
			activitybind9.Name = "OrderingSequentialWorkflow766";
			activitybind9.Path = "OrderId";
			this.SendCancelledEmail.From = "";
			this.SendCancelledEmail.HtmlBody = true;
			this.SendCancelledEmail.MessageType = AdvancedEmailActivity.EmailMessageType.OrderCancelled;
			this.SendCancelledEmail.Name = "SendCancelledEmail";
			this.SendCancelledEmail.orderId = 0L;
			this.SendCancelledEmail.Port = 25;
			this.SendCancelledEmail.ReplyTo = null;
			this.SendCancelledEmail.SmtpHost = "";
			this.SendCancelledEmail.Subject = null;
			this.SendCancelledEmail.To = "";
			this.SendCancelledEmail.SetBinding(AdvancedEmailActivity.EmailArgsProperty, activitybind9);
			// 
			// UpdateCancelled
			// 
			this.UpdateCancelled.Name = "UpdateCancelled";
			activitybind10.Name = "OrderingSequentialWorkflow766";
			activitybind10.Path = "OrderId";
			this.UpdateCancelled.orderStatus = EkEnumeration.OrderStatus.Cancelled;
			this.UpdateCancelled.SetBinding(UpdateOrderActivity.orderIdProperty, activitybind10);
			// 
			// HandleCancelledEvent
			// 
			this.HandleCancelledEvent.Name = "HandleCancelledEvent";
			activitybind11.Name = "OrderingSequentialWorkflow766";
			activitybind11.Path = "OrderId";
			this.HandleCancelledEvent.SetBinding(OrderCancelledEventActivity.OrderIdProperty, activitybind11);
			// 
			// SendCompletedEmail2
			// 
			this.SendCompletedEmail2.Bcc = null;
			this.SendCompletedEmail2.Body = null;
			this.SendCompletedEmail2.CC = null;
			activitybind12.Name = "OrderingSequentialWorkflow766";
			activitybind12.Path = "OrderId";
			this.SendCompletedEmail2.From = "";
			this.SendCompletedEmail2.HtmlBody = true;
			this.SendCompletedEmail2.MessageType = AdvancedEmailActivity.EmailMessageType.OrderCompleted;
			this.SendCompletedEmail2.Name = "SendCompletedEmail2";
			this.SendCompletedEmail2.orderId = 0L;
			this.SendCompletedEmail2.Port = 25;
			this.SendCompletedEmail2.ReplyTo = null;
			this.SendCompletedEmail2.SmtpHost = "";
			this.SendCompletedEmail2.Subject = "";
			this.SendCompletedEmail2.To = "";
			this.SendCompletedEmail2.SetBinding(AdvancedEmailActivity.EmailArgsProperty, activitybind12);
			// 
			// UpdateCompleted2
			// 
			this.UpdateCompleted2.Name = "UpdateCompleted2";
			activitybind13.Name = "OrderingSequentialWorkflow766";
			activitybind13.Path = "OrderId";
			this.UpdateCompleted2.orderStatus = EkEnumeration.OrderStatus.Completed;
			this.UpdateCompleted2.SetBinding(UpdateOrderActivity.orderIdProperty, activitybind13);
			// 
			// HandleProcessedEvent
			// 
			this.HandleProcessedEvent.Name = "HandleProcessedEvent";
			activitybind14.Name = "OrderingSequentialWorkflow766";
			activitybind14.Path = "OrderId";
			this.HandleProcessedEvent.SetBinding(OrderProcessedEventActivity.OrderIdProperty, activitybind14);
			// 
			// SendShippedEmail3
			// 
			this.SendShippedEmail3.Bcc = null;
			this.SendShippedEmail3.Body = null;
			this.SendShippedEmail3.CC = null;
			activitybind15.Name = "OrderingSequentialWorkflow766";
			activitybind15.Path = "OrderId";
			this.SendShippedEmail3.From = "";
			this.SendShippedEmail3.HtmlBody = true;
			this.SendShippedEmail3.MessageType = AdvancedEmailActivity.EmailMessageType.OrderShipped;
			this.SendShippedEmail3.Name = "SendShippedEmail3";
			this.SendShippedEmail3.orderId = 0L;
			this.SendShippedEmail3.Port = 25;
			this.SendShippedEmail3.ReplyTo = null;
			this.SendShippedEmail3.SmtpHost = "";
			this.SendShippedEmail3.Subject = "";
			this.SendShippedEmail3.To = "";
			this.SendShippedEmail3.SetBinding(AdvancedEmailActivity.EmailArgsProperty, activitybind15);
			// 
			// CaptureOrder1
			// 
			this.CaptureOrder1.Name = "CaptureOrder1";
			activitybind16.Name = "OrderingSequentialWorkflow766";
			activitybind16.Path = "OrderId";
			this.CaptureOrder1.SetBinding(CaptureOrderActivity.orderIdProperty, activitybind16);
			// 
			// UpdateShipped
			// 
			this.UpdateShipped.Name = "UpdateShipped";
			activitybind17.Name = "OrderingSequentialWorkflow766";
			activitybind17.Path = "OrderId";
			this.UpdateShipped.orderStatus = EkEnumeration.OrderStatus.Shipped;
			this.UpdateShipped.SetBinding(UpdateOrderActivity.orderIdProperty, activitybind17);
			// 
			// HandleShippedEvent
			// 
			this.HandleShippedEvent.Name = "HandleShippedEvent";
			activitybind18.Name = "OrderingSequentialWorkflow766";
			activitybind18.Path = "OrderId";
			this.HandleShippedEvent.SetBinding(OrderShippedEventActivity.OrderIdProperty, activitybind18);
			// 
			// HandleUpdatedEvent
			// 
			this.HandleUpdatedEvent.Name = "HandleUpdatedEvent";
			activitybind19.Name = "OrderingSequentialWorkflow766";
			activitybind19.Path = "OrderId";
			this.HandleUpdatedEvent.SetBinding(OrderUpdatedEventActivity.OrderIdProperty, activitybind19);
			// 
			// SendCompletedEmail3
			// 
			this.SendCompletedEmail3.Bcc = null;
			this.SendCompletedEmail3.Body = null;
			this.SendCompletedEmail3.CC = null;
			activitybind20.Name = "OrderingSequentialWorkflow766";
			activitybind20.Path = "OrderId";
			this.SendCompletedEmail3.From = "";
			this.SendCompletedEmail3.HtmlBody = true;
			this.SendCompletedEmail3.MessageType = AdvancedEmailActivity.EmailMessageType.OrderCompleted;
			this.SendCompletedEmail3.Name = "SendCompletedEmail3";
			this.SendCompletedEmail3.orderId = 0L;
			this.SendCompletedEmail3.Port = 25;
			this.SendCompletedEmail3.ReplyTo = null;
			this.SendCompletedEmail3.SmtpHost = "";
			this.SendCompletedEmail3.Subject = "";
			this.SendCompletedEmail3.To = "";
			this.SendCompletedEmail3.SetBinding(AdvancedEmailActivity.EmailArgsProperty, activitybind20);
			// 
			// UpdateCompleted3
			// 
			this.UpdateCompleted3.Name = "UpdateCompleted3";
			activitybind21.Name = "OrderingSequentialWorkflow766";
			activitybind21.Path = "OrderId";
			this.UpdateCompleted3.orderStatus = EkEnumeration.OrderStatus.Completed;
			this.UpdateCompleted3.SetBinding(UpdateOrderActivity.orderIdProperty, activitybind21);
			// 
			// CaptureOrder3
			// 
			this.CaptureOrder3.Name = "CaptureOrder3";
			activitybind22.Name = "OrderingSequentialWorkflow766";
			activitybind22.Path = "OrderId";
			this.CaptureOrder3.SetBinding(CaptureOrderActivity.orderIdProperty, activitybind22);
			// 
			// WaitForPayment
			// 
			this.WaitForPayment.Activities.Add(this.PaymentReceived);
			this.WaitForPayment.Activities.Add(this.PaymentTimeout);
			this.WaitForPayment.Name = "WaitForPayment";
			// 
			// faultHandlersActivity1
			// 
			this.faultHandlersActivity1.Name = "faultHandlersActivity1";
			// 
			// FraudEvent
			// 
			this.FraudEvent.Activities.Add(this.HandleFraudEvent);
			this.FraudEvent.Activities.Add(this.UpdateAsFraud);
			this.FraudEvent.Name = "FraudEvent";
			// 
			// CancelledEvent
			// 
			this.CancelledEvent.Activities.Add(this.HandleCancelledEvent);
			this.CancelledEvent.Activities.Add(this.UpdateCancelled);
			this.CancelledEvent.Activities.Add(this.SendCancelledEmail);
			this.CancelledEvent.Name = "CancelledEvent";
			// 
			// ShippedEvent
			// 
			this.ShippedEvent.Activities.Add(this.HandleShippedEvent);
			this.ShippedEvent.Activities.Add(this.UpdateShipped);
			this.ShippedEvent.Activities.Add(this.CaptureOrder1);
			this.ShippedEvent.Activities.Add(this.SendShippedEmail3);
			this.ShippedEvent.Activities.Add(this.HandleProcessedEvent);
			this.ShippedEvent.Activities.Add(this.UpdateCompleted2);
			this.ShippedEvent.Activities.Add(this.SendCompletedEmail2);
			this.ShippedEvent.Name = "ShippedEvent";
			// 
			// UpdatedEvent
			// 
			this.UpdatedEvent.Activities.Add(this.HandleUpdatedEvent);
			this.UpdatedEvent.Name = "UpdatedEvent";
			// 
			// ImmediatePayment3
			// 
			this.ImmediatePayment3.Activities.Add(this.CaptureOrder3);
			this.ImmediatePayment3.Activities.Add(this.UpdateCompleted3);
			this.ImmediatePayment3.Activities.Add(this.SendCompletedEmail3);
			this.ImmediatePayment3.Name = "ImmediatePayment3";
			// 
			// DelayedPayment2
			// 
			this.DelayedPayment2.Activities.Add(this.WaitForPayment);
			codecondition1.Condition += new EventHandler<ConditionalEventArgs>(this.CheckDelayedPaymentType);
			this.DelayedPayment2.Condition = codecondition1;
			this.DelayedPayment2.Name = "DelayedPayment2";
			// 
			// OrderEvent
			// 
			this.OrderEvent.Activities.Add(this.UpdatedEvent);
			this.OrderEvent.Activities.Add(this.ShippedEvent);
			this.OrderEvent.Activities.Add(this.CancelledEvent);
			this.OrderEvent.Activities.Add(this.FraudEvent);
			this.OrderEvent.Activities.Add(this.faultHandlersActivity1);
			this.OrderEvent.Name = "OrderEvent";
			// 
			// DelayedOrImmediatePayment2
			// 
			this.DelayedOrImmediatePayment2.Activities.Add(this.DelayedPayment2);
			this.DelayedOrImmediatePayment2.Activities.Add(this.ImmediatePayment3);
			this.DelayedOrImmediatePayment2.Name = "DelayedOrImmediatePayment2";
			// 
			// CheckPaymentType
			// 
			this.CheckPaymentType.Name = "CheckPaymentType";
			activitybind23.Name = "OrderingSequentialWorkflow766";
			activitybind23.Path = "OrderId";
			activitybind24.Name = "OrderingSequentialWorkflow766";
			activitybind24.Path = "IsDelayedPaymentType";
			this.CheckPaymentType.SetBinding(Jallavik.Workflow.Activities.CommerceActivity.orderIdProperty, activitybind23);
			this.CheckPaymentType.SetBinding(CheckDelayedPaymentTypeActivity.ReturnValueProperty, activitybind24);
			// 
			// WaitAction
			// 
			this.WaitAction.Activities.Add(this.OrderEvent);
			codecondition2.Condition += new EventHandler<ConditionalEventArgs>(this.IsProcessPending);
			this.WaitAction.Condition = codecondition2;
			this.WaitAction.Name = "WaitAction";
			// 
			// UpdateInprocess
			// 
			this.UpdateInprocess.Name = "UpdateInprocess";
			activitybind25.Name = "OrderingSequentialWorkflow766";
			activitybind25.Path = "OrderId";
			this.UpdateInprocess.orderStatus = EkEnumeration.OrderStatus.InProcess;
			this.UpdateInprocess.SetBinding(UpdateOrderActivity.orderIdProperty, activitybind25);
			// 
			// PaymentTimeoutFaultHandler1
			// 
			this.PaymentTimeoutFaultHandler1.Name = "PaymentTimeoutFaultHandler1";
			// 
			// Intangible
			// 
			this.Intangible.Activities.Add(this.CheckPaymentType);
			this.Intangible.Activities.Add(this.DelayedOrImmediatePayment2);
			this.Intangible.Name = "Intangible";
			// 
			// Tangible
			// 
			this.Tangible.Activities.Add(this.UpdateInprocess);
			this.Tangible.Activities.Add(this.WaitAction);
			codecondition3.Condition += new EventHandler<ConditionalEventArgs>(this.CheckTangiblItems);
			this.Tangible.Condition = codecondition3;
			this.Tangible.Name = "Tangible";
			// 
			// TangibleOrIntangible
			// 
			this.TangibleOrIntangible.Activities.Add(this.Tangible);
			this.TangibleOrIntangible.Activities.Add(this.Intangible);
			this.TangibleOrIntangible.Activities.Add(this.PaymentTimeoutFaultHandler1);
			this.TangibleOrIntangible.Name = "TangibleOrIntangible";
			// 
			// CheckTangibleItems
			// 
			this.CheckTangibleItems.Name = "CheckTangibleItems";
			activitybind26.Name = "OrderingSequentialWorkflow766";
			activitybind26.Path = "OrderId";
			activitybind27.Name = "OrderingSequentialWorkflow766";
			activitybind27.Path = "HasTangibleItems";
			this.CheckTangibleItems.SetBinding(Jallavik.Workflow.Activities.CommerceActivity.orderIdProperty, activitybind26);
			this.CheckTangibleItems.SetBinding(CheckTangibleItemsActivity.ReturnValueProperty, activitybind27);
			// 
			// SendReceivedEmail
			// 
			this.SendReceivedEmail.Bcc = null;
			this.SendReceivedEmail.Body = null;
			this.SendReceivedEmail.CC = null;
			activitybind28.Name = "OrderingSequentialWorkflow766";
			activitybind28.Path = "OrderId";
			this.SendReceivedEmail.From = "";
			this.SendReceivedEmail.HtmlBody = true;
			this.SendReceivedEmail.MessageType = AdvancedEmailActivity.EmailMessageType.OrderReceived;
			this.SendReceivedEmail.Name = "SendReceivedEmail";
			this.SendReceivedEmail.orderId = 0L;
			this.SendReceivedEmail.Port = 25;
			this.SendReceivedEmail.ReplyTo = null;
			this.SendReceivedEmail.SmtpHost = "";
			this.SendReceivedEmail.Subject = null;
			this.SendReceivedEmail.To = "";
			this.SendReceivedEmail.SetBinding(AdvancedEmailActivity.EmailArgsProperty, activitybind28);
			// 
			// HandleReceivedEvent
			// 
			this.HandleReceivedEvent.Name = "HandleReceivedEvent";
			activitybind29.Name = "OrderingSequentialWorkflow766";
			activitybind29.Path = "OrderId";
			this.HandleReceivedEvent.SetBinding(OrderReceivedEventActivity.OrderIdProperty, activitybind29);
			// 
			// OrderingSequentialWorkflow766
			// 
			this.Activities.Add(this.HandleReceivedEvent);
			this.Activities.Add(this.SendReceivedEmail);
			this.Activities.Add(this.CheckTangibleItems);
			this.Activities.Add(this.TangibleOrIntangible);
			this.Name = "OrderingSequentialWorkflow766";
			this.OrderId = 0L;
			this.RequestInformation = null;
			this.CanModifyActivities = false;
		}

		#endregion

		/// <summary>
		/// These fields are the handles InitializeComponent uses to wire nodes together. The Name
		/// string set on each node is separate from the field name.
		/// </summary>
		private OrderCancelledEventActivity HandleCancelledEvent2;
		private AdvancedEmailActivity SendCompletedEmail3;
		private UpdateOrderActivity UpdateCompleted3;
		private CaptureOrderActivity CaptureOrder3;
		private UpdateOrderActivity UpdateCancelled2;
		private AdvancedEmailActivity SendCancelledEmail2;
		/// <summary>
		/// Listens for OnOrderPayment raised through IOrderWorkflowService. Unlike the
		/// order-specific event activities here, it gets no OrderId binding.
		/// </summary>
		private HandleExternalEventActivity HandlePaymentReceived;
		/// <summary>
		/// Its first child is HandleCancelledEvent2, so this branch wins WaitForPayment when an
		/// order-cancelled event arrives first. It then marks the order Cancelled and sends the
		/// cancellation email.
		/// </summary>
		private EventDrivenActivity PaymentTimeout;
		private EventDrivenActivity PaymentReceived;
		/// <summary>
		/// Whichever branch's first event arrives first runs, and the other is cancelled. Nothing
		/// loops around this Listen, so one payment or one cancellation ends the delayed-payment
		/// path.
		/// </summary>
		private ListenActivity WaitForPayment;
		private FaultHandlersActivity faultHandlersActivity1;
		private FaultHandlersActivity PaymentTimeoutFaultHandler1;
		private IfElseBranchActivity ImmediatePayment3;
		private IfElseBranchActivity DelayedPayment2;
		private IfElseActivity DelayedOrImmediatePayment2;
		private CaptureOrderActivity CaptureOrder;
		private CheckDelayedPaymentTypeActivity CheckPaymentType;
		private CheckTangibleItemsActivity CheckTangibleItems;
		private CaptureOrderActivity CaptureOrder1;
		private UpdateOrderActivity UpdateAsFraud;
		private OrderFraudEventActivity HandleFraudEvent;
		private EventDrivenActivity FraudEvent;
		private OrderUpdatedEventActivity HandleUpdatedEvent;
		private EventDrivenActivity UpdatedEvent;
		/// <summary>
		/// The condition is checked before each pass. If the order is no longer pending right after
		/// UpdateInprocess, OrderEvent never runs.
		/// </summary>
		private WhileActivity WaitAction;
		private UpdateOrderActivity UpdateCancelled;
		private UpdateOrderActivity UpdateShipped;
		private UpdateOrderActivity UpdateCompleted2;
		private AdvancedEmailActivity SendCancelledEmail;
		private OrderCancelledEventActivity HandleCancelledEvent;
		private AdvancedEmailActivity SendShippedEmail3;
		private OrderShippedEventActivity HandleShippedEvent;
		private AdvancedEmailActivity SendCompletedEmail2;
		private OrderProcessedEventActivity HandleProcessedEvent;
		private EventDrivenActivity CancelledEvent;
		/// <summary>
		/// One pass handles the shipped event, sets Shipped, captures, and sends the shipped email.
		/// It then waits for the processed event before setting Completed, so both events fall
		/// within a single loop iteration.
		/// </summary>
		private EventDrivenActivity ShippedEvent;
		private ListenActivity OrderEvent;
		private UpdateOrderActivity UpdateInprocess;
		private AdvancedEmailActivity SendCompletedEmail;
		private UpdateOrderActivity UpdateCompleted;
		private IfElseBranchActivity Tangible;
		private IfElseBranchActivity Intangible;
		/// <summary>
		/// Tangible is added first and carries the only condition. Intangible has none and acts as
		/// the else branch.
		/// </summary>
		private IfElseActivity TangibleOrIntangible;
		private AdvancedEmailActivity SendReceivedEmail;
		private OrderReceivedEventActivity HandleReceivedEvent;
	}
}
