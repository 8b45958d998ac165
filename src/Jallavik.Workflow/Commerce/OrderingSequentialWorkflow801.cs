/*
 * Waits for the order-received event, whose order id flows through a binding into the workflow's
 * OrderId, which every later activity reads. It then sends the received e-mail and asks
 * CheckTangibleItems for HasTangibleItems. With tangible items the order is set to InProcess and a
 * loop listens for updated, shipped, cancelled or fraud events. Otherwise the order is set to
 * Completed, captured and the completed e-mail sent.
 */
namespace Jallavik.Workflow.Commerce {
	using System;
	using System.CodeDom;
	using System.ComponentModel;
	using System.Diagnostics;
	using Jallavik.Cms.Common;
	using System.Workflow.Activities;
	using System.Workflow.ComponentModel;
	using System.Workflow.ComponentModel.Compiler;
	using System.Workflow.ComponentModel.Serialization;
	using System.Workflow.Runtime;
	using Jallavik.Workflow.Activities.Email;
	using Jallavik.Workflow.Activities.Order;
	using Jallavik.Workflow.Types;
	
	/// <summary>
	/// Order workflow: confirms receipt, then either completes a digital-only order at once or
	/// waits on order events for one with physical goods.
	/// </summary>
	public sealed class OrderingSequentialWorkflow801 : OrderingSequentialWorkflowActivity {
		
		/// <summary>
		/// voidOrderActivity1 runs in the cancelled branch after the status becomes Cancelled, and
		/// before the cancelled e-mail. voidOrderActivity2 runs in the fraud branch after the
		/// status becomes Fraud, and that branch sends no e-mail.
		/// </summary>
		private VoidOrderActivity voidOrderActivity1;
		
		private VoidOrderActivity voidOrderActivity2;
		
		private CheckTangibleItemsActivity CheckTangibleItems;

		private CaptureOrderActivity CaptureOrder;

		/// <summary>
		/// CaptureOrder2 captures payment in the shipped branch right after the Shipped status,
		/// before the shipped e-mail. CaptureOrder does the same in the Intangible branch, after
		/// the Completed status.
		/// </summary>
		private CaptureOrderActivity CaptureOrder2;

		private UpdateOrderActivity UpdateAsFraud;

		private OrderFraudEventActivity HandleFraudEvent;

		private EventDrivenActivity FraudEvent;

		/// <summary>
		/// The updated branch only receives its event, so the loop just re-checks IsProcessPending
		/// and listens again.
		/// </summary>
		private OrderUpdatedEventActivity HandleUpdatedEvent;

		private EventDrivenActivity UpdatedEvent;

		/// <summary>
		/// Repeats OrderEvent while IsProcessPending returns true; the condition is also checked
		/// before the first pass.
		/// </summary>
		private WhileActivity WaitAction;

		private UpdateOrderActivity UpdateCancelled;

		private UpdateOrderActivity UpdateShipped;

		private UpdateOrderActivity UpdateCompleted2;

		private AdvancedEmailActivity SendCancelledEmail;

		private OrderCancelledEventActivity HandleCancelledEvent;

		private AdvancedEmailActivity SendShippedEmail3;

		private OrderShippedEventActivity HandleShippedEvent;

		/// <summary>
		/// The shipped branch blocks a second time, on HandleProcessedEvent, after the shipped
		/// e-mail; only then does it set Completed and send this e-mail.
		/// </summary>
		private AdvancedEmailActivity SendCompletedEmail2;

		private OrderProcessedEventActivity HandleProcessedEvent;

		private EventDrivenActivity CancelledEvent;

		private EventDrivenActivity ShippedEvent;

		/// <summary>
		/// On each pass only the branch whose event arrives first runs; the others are dropped for
		/// that pass.
		/// </summary>
		private ListenActivity OrderEvent;

		private UpdateOrderActivity UpdateInprocess;

		private AdvancedEmailActivity SendCompletedEmail;

		private UpdateOrderActivity UpdateCompleted;

		private IfElseBranchActivity Tangible;

		private IfElseBranchActivity Intangible;

		private IfElseActivity TangibleOrIntangible;

		private AdvancedEmailActivity SendReceivedEmail;

		private OrderReceivedEventActivity HandleReceivedEvent;
		
		/// <summary>
		/// InitializeComponent builds the activity tree and sets OrderId to 0 and
		/// RequestInformation to null.
		/// </summary>
		public OrderingSequentialWorkflow801()
		{
			this.InitializeComponent();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Misc")]
		[Browsable(true)]
		public bool StockInHand
		{
			get
			{
				return ((bool)(this.GetValue(OrderingSequentialWorkflow801.StockInHandProperty)));
			}
			set
			{
				this.SetValue(OrderingSequentialWorkflow801.StockInHandProperty, value);
			}
		}

		public static System.Workflow.ComponentModel.DependencyProperty StockInHandProperty = System.Workflow.ComponentModel.DependencyProperty.Register("StockInHand", typeof(System.Boolean), typeof(OrderingSequentialWorkflow801));

		[Category("Misc")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public bool HasTangibleItems
		{
			get
			{
				return ((bool)(this.GetValue(OrderingSequentialWorkflow801.HasTangibleItemsProperty)));
			}
			set
			{
				this.SetValue(OrderingSequentialWorkflow801.HasTangibleItemsProperty, value);
			}
		}

		/// <summary>
		/// Backs HasTangibleItems so CheckTangibleItems can write its result to it through an
		/// activity binding.
		/// </summary>
		public static System.Workflow.ComponentModel.DependencyProperty HasTangibleItemsProperty = System.Workflow.ComponentModel.DependencyProperty.Register("HasTangibleItems", typeof(System.Boolean), typeof(OrderingSequentialWorkflow801));

		private void CheckStockLevel(object sender, System.Workflow.Activities.ConditionalEventArgs e)
		{
			e.Result = this.StockInHand;
		}

		/// <summary>
		/// Condition of the Tangible branch. It reads the value CheckTangibleItems writes, so that
		/// activity must stay ahead of TangibleOrIntangible in the sequence, or the branch is
		/// chosen before the value is set.
		/// </summary>
		private void CheckTangiblItems(object sender, System.Workflow.Activities.ConditionalEventArgs e) {
			e.Result = this.HasTangibleItems;
		}

		/// <summary>
		/// Asks the order service whether the order is still pending. On each pass only the first
		/// event to arrive runs; the loop ends once a shipped, cancelled or fraud branch has finished.
		/// </summary>
		private void IsProcessPending(object sender, System.Workflow.Activities.ConditionalEventArgs e) {
			// A new OrderWorkflowService is built on every check and carries this workflow's
			// RequestInformation.
			e.Result = new Jallavik.Workflow.Services.OrderWorkflowService { RequestInformation = this.RequestInformation }.IsProcessPending(this.OrderId);
		}
		
		/// <summary>
		/// Intangible has no condition, so it is the else branch. Every activity binds OrderId from
		/// this workflow.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		private void InitializeComponent()
		{
			this.CanModifyActivities = true;
			System.Workflow.ComponentModel.ActivityBind activitybind1 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.ComponentModel.ActivityBind activitybind5 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.ComponentModel.ActivityBind activitybind21 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.ComponentModel.ActivityBind activitybind22 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.ComponentModel.ActivityBind activitybind23 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.ComponentModel.ActivityBind activitybind24 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.ComponentModel.ActivityBind activitybind25 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.ComponentModel.ActivityBind activitybind26 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.ComponentModel.ActivityBind activitybind27 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.ComponentModel.ActivityBind activitybind28 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.ComponentModel.ActivityBind activitybind29 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.ComponentModel.ActivityBind activitybind30 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.ComponentModel.ActivityBind activitybind31 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.ComponentModel.ActivityBind activitybind32 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.ComponentModel.ActivityBind activitybind33 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.ComponentModel.ActivityBind activitybind34 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.ComponentModel.ActivityBind activitybind36 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.Activities.CodeCondition codecondition1 = new System.Workflow.Activities.CodeCondition();
			System.Workflow.ComponentModel.ActivityBind activitybind37 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.Activities.CodeCondition codecondition2 = new System.Workflow.Activities.CodeCondition();
			System.Workflow.ComponentModel.ActivityBind activitybind38 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.ComponentModel.ActivityBind activitybind18 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.ComponentModel.ActivityBind activitybind19 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.ComponentModel.ActivityBind activitybind20 = new System.Workflow.ComponentModel.ActivityBind();
			System.Workflow.ComponentModel.ActivityBind activitybind35 = new System.Workflow.ComponentModel.ActivityBind();
			this.voidOrderActivity2 = new Jallavik.Workflow.Activities.Order.VoidOrderActivity();
			this.UpdateAsFraud = new Jallavik.Workflow.Activities.Order.UpdateOrderActivity();
			this.HandleFraudEvent = new Jallavik.Workflow.Activities.Order.OrderFraudEventActivity();
			this.SendCancelledEmail = new Jallavik.Workflow.Activities.Email.AdvancedEmailActivity();
			this.voidOrderActivity1 = new Jallavik.Workflow.Activities.Order.VoidOrderActivity();
			this.UpdateCancelled = new Jallavik.Workflow.Activities.Order.UpdateOrderActivity();
			this.HandleCancelledEvent = new Jallavik.Workflow.Activities.Order.OrderCancelledEventActivity();
			this.SendCompletedEmail2 = new Jallavik.Workflow.Activities.Email.AdvancedEmailActivity();
			this.UpdateCompleted2 = new Jallavik.Workflow.Activities.Order.UpdateOrderActivity();
			this.HandleProcessedEvent = new Jallavik.Workflow.Activities.Order.OrderProcessedEventActivity();
			this.SendShippedEmail3 = new Jallavik.Workflow.Activities.Email.AdvancedEmailActivity();
			this.CaptureOrder2 = new Jallavik.Workflow.Activities.Order.CaptureOrderActivity();
			this.UpdateShipped = new Jallavik.Workflow.Activities.Order.UpdateOrderActivity();
			this.HandleShippedEvent = new Jallavik.Workflow.Activities.Order.OrderShippedEventActivity();
			this.HandleUpdatedEvent = new Jallavik.Workflow.Activities.Order.OrderUpdatedEventActivity();
			this.FraudEvent = new System.Workflow.Activities.EventDrivenActivity();
			this.CancelledEvent = new System.Workflow.Activities.EventDrivenActivity();
			this.ShippedEvent = new System.Workflow.Activities.EventDrivenActivity();
			this.UpdatedEvent = new System.Workflow.Activities.EventDrivenActivity();
			this.OrderEvent = new System.Workflow.Activities.ListenActivity();
			this.SendCompletedEmail = new Jallavik.Workflow.Activities.Email.AdvancedEmailActivity();
			this.CaptureOrder = new Jallavik.Workflow.Activities.Order.CaptureOrderActivity();
			this.UpdateCompleted = new Jallavik.Workflow.Activities.Order.UpdateOrderActivity();
			this.WaitAction = new System.Workflow.Activities.WhileActivity();
			this.UpdateInprocess = new Jallavik.Workflow.Activities.Order.UpdateOrderActivity();
			this.Intangible = new System.Workflow.Activities.IfElseBranchActivity();
			this.Tangible = new System.Workflow.Activities.IfElseBranchActivity();
			this.TangibleOrIntangible = new System.Workflow.Activities.IfElseActivity();
			this.CheckTangibleItems = new Jallavik.Workflow.Activities.Order.CheckTangibleItemsActivity();
			this.SendReceivedEmail = new Jallavik.Workflow.Activities.Email.AdvancedEmailActivity();
			this.HandleReceivedEvent = new Jallavik.Workflow.Activities.Order.OrderReceivedEventActivity();
			// 
			// voidOrderActivity2
			// 
			this.voidOrderActivity2.Name = "voidOrderActivity2";
			activitybind19.Name = "OrderingSequentialWorkflow801";
			activitybind19.Path = "OrderId";
			this.voidOrderActivity2.SetBinding(Jallavik.Workflow.Activities.Order.VoidOrderActivity.orderIdProperty, activitybind19);
			// 
			// UpdateAsFraud
			// 
			this.UpdateAsFraud.Name = "UpdateAsFraud";
			activitybind20.Name = "OrderingSequentialWorkflow801";
			activitybind20.Path = "OrderId";
			this.UpdateAsFraud.orderStatus = Jallavik.Cms.Common.EkEnumeration.OrderStatus.Fraud;
			this.UpdateAsFraud.SetBinding(Jallavik.Workflow.Activities.Order.UpdateOrderActivity.orderIdProperty, activitybind20);
			// 
			// HandleFraudEvent
			// 
			this.HandleFraudEvent.Name = "HandleFraudEvent";
			activitybind35.Name = "OrderingSequentialWorkflow801";
			activitybind35.Path = "OrderId";
			this.HandleFraudEvent.SetBinding(Jallavik.Workflow.Activities.Order.OrderFraudEventActivity.OrderIdProperty, activitybind35);
			// 
			// SendCancelledEmail
			// 
			this.SendCancelledEmail.Bcc = null;
			this.SendCancelledEmail.Body = null;
			this.SendCancelledEmail.CC = null;
			activitybind33.Name = "OrderingSequentialWorkflow801";
			activitybind33.Path = "OrderId";
			this.SendCancelledEmail.From = "";
			this.SendCancelledEmail.HtmlBody = true;
			this.SendCancelledEmail.MessageType = Jallavik.Workflow.Activities.Email.AdvancedEmailActivity.EmailMessageType.OrderCancelled;
			this.SendCancelledEmail.Name = "SendCancelledEmail";
			this.SendCancelledEmail.orderId = 0L;
			this.SendCancelledEmail.Port = 25;
			this.SendCancelledEmail.ReplyTo = null;
			this.SendCancelledEmail.SetBinding(Jallavik.Workflow.Activities.Email.AdvancedEmailActivity.EmailArgsProperty, activitybind33);
			this.SendCancelledEmail.SmtpHost = "";
			this.SendCancelledEmail.Subject = null;
			this.SendCancelledEmail.To = "";
			// 
			// voidOrderActivity1
			// 
			this.voidOrderActivity1.Name = "voidOrderActivity1";
			activitybind27.Name = "OrderingSequentialWorkflow801";
			activitybind27.Path = "OrderId";
			this.voidOrderActivity1.SetBinding(Jallavik.Workflow.Activities.Order.VoidOrderActivity.orderIdProperty, activitybind27);
			// 
			// UpdateCancelled
			// 
			this.UpdateCancelled.Name = "UpdateCancelled";
			activitybind28.Name = "OrderingSequentialWorkflow801";
			activitybind28.Path = "OrderId";
			this.UpdateCancelled.orderStatus = Jallavik.Cms.Common.EkEnumeration.OrderStatus.Cancelled;
			this.UpdateCancelled.SetBinding(Jallavik.Workflow.Activities.Order.UpdateOrderActivity.orderIdProperty, activitybind28);
			// 
			// HandleCancelledEvent
			// 
			this.HandleCancelledEvent.Name = "HandleCancelledEvent";
			activitybind34.Name = "OrderingSequentialWorkflow801";
			activitybind34.Path = "OrderId";
			this.HandleCancelledEvent.SetBinding(Jallavik.Workflow.Activities.Order.OrderCancelledEventActivity.OrderIdProperty, activitybind34);
			// 
			// SendCompletedEmail2
			// 
			this.SendCompletedEmail2.Bcc = null;
			this.SendCompletedEmail2.Body = null;
			this.SendCompletedEmail2.CC = null;
			activitybind30.Name = "OrderingSequentialWorkflow801";
			activitybind30.Path = "OrderId";
			this.SendCompletedEmail2.From = "";
			this.SendCompletedEmail2.HtmlBody = true;
			this.SendCompletedEmail2.MessageType = Jallavik.Workflow.Activities.Email.AdvancedEmailActivity.EmailMessageType.OrderCompleted;
			this.SendCompletedEmail2.Name = "SendCompletedEmail2";
			this.SendCompletedEmail2.orderId = 0L;
			this.SendCompletedEmail2.Port = 25;
			this.SendCompletedEmail2.ReplyTo = null;
			this.SendCompletedEmail2.SetBinding(Jallavik.Workflow.Activities.Email.AdvancedEmailActivity.EmailArgsProperty, activitybind30);
			this.SendCompletedEmail2.SmtpHost = "";
			this.SendCompletedEmail2.Subject = "";
			this.SendCompletedEmail2.To = "";
			// 
			// UpdateCompleted2
			// 
			this.UpdateCompleted2.Name = "UpdateCompleted2";
			activitybind31.Name = "OrderingSequentialWorkflow801";
			activitybind31.Path = "OrderId";
			this.UpdateCompleted2.orderStatus = Jallavik.Cms.Common.EkEnumeration.OrderStatus.Completed;
			this.UpdateCompleted2.SetBinding(Jallavik.Workflow.Activities.Order.UpdateOrderActivity.orderIdProperty, activitybind31);
			// 
			// HandleProcessedEvent
			// 
			this.HandleProcessedEvent.Name = "HandleProcessedEvent";
			activitybind32.Name = "OrderingSequentialWorkflow801";
			activitybind32.Path = "OrderId";
			this.HandleProcessedEvent.SetBinding(Jallavik.Workflow.Activities.Order.OrderProcessedEventActivity.OrderIdProperty, activitybind32);
			// 
			// SendShippedEmail3
			// 
			this.SendShippedEmail3.Bcc = null;
			this.SendShippedEmail3.Body = null;
			this.SendShippedEmail3.CC = null;
			activitybind29.Name = "OrderingSequentialWorkflow801";
			activitybind29.Path = "OrderId";
			this.SendShippedEmail3.From = "";
			this.SendShippedEmail3.HtmlBody = true;
			this.SendShippedEmail3.MessageType = Jallavik.Workflow.Activities.Email.AdvancedEmailActivity.EmailMessageType.OrderShipped;
			this.SendShippedEmail3.Name = "SendShippedEmail3";
			this.SendShippedEmail3.orderId = 0L;
			this.SendShippedEmail3.Port = 25;
			this.SendShippedEmail3.ReplyTo = null;
			this.SendShippedEmail3.SetBinding(Jallavik.Workflow.Activities.Email.AdvancedEmailActivity.EmailArgsProperty, activitybind29);
			this.SendShippedEmail3.SmtpHost = "";
			this.SendShippedEmail3.Subject = "";
			this.SendShippedEmail3.To = "";
			// 
			// CaptureOrder2
			// 
			this.CaptureOrder2.Name = "CaptureOrder2";
			activitybind24.Name = "OrderingSequentialWorkflow801";
			activitybind24.Path = "OrderId";
			this.CaptureOrder2.SetBinding(Jallavik.Workflow.Activities.Order.CaptureOrderActivity.orderIdProperty, activitybind24);
			// 
			// UpdateShipped
			// 
			this.UpdateShipped.Name = "UpdateShipped";
			activitybind25.Name = "OrderingSequentialWorkflow801";
			activitybind25.Path = "OrderId";
			this.UpdateShipped.orderStatus = Jallavik.Cms.Common.EkEnumeration.OrderStatus.Shipped;
			this.UpdateShipped.SetBinding(Jallavik.Workflow.Activities.Order.UpdateOrderActivity.orderIdProperty, activitybind25);
			// 
			// HandleShippedEvent
			// 
			this.HandleShippedEvent.Name = "HandleShippedEvent";
			activitybind26.Name = "OrderingSequentialWorkflow801";
			activitybind26.Path = "OrderId";
			this.HandleShippedEvent.SetBinding(Jallavik.Workflow.Activities.Order.OrderShippedEventActivity.OrderIdProperty, activitybind26);
			// 
			// HandleUpdatedEvent
			// 
			this.HandleUpdatedEvent.Name = "HandleUpdatedEvent";
			activitybind23.Name = "OrderingSequentialWorkflow801";
			activitybind23.Path = "OrderId";
			this.HandleUpdatedEvent.SetBinding(Jallavik.Workflow.Activities.Order.OrderUpdatedEventActivity.OrderIdProperty, activitybind23);
			// 
			// FraudEvent
			// 
			this.FraudEvent.Activities.Add(this.HandleFraudEvent);
			this.FraudEvent.Activities.Add(this.UpdateAsFraud);
			this.FraudEvent.Activities.Add(this.voidOrderActivity2);
			this.FraudEvent.Name = "FraudEvent";
			// 
			// CancelledEvent
			// 
			this.CancelledEvent.Activities.Add(this.HandleCancelledEvent);
			this.CancelledEvent.Activities.Add(this.UpdateCancelled);
			this.CancelledEvent.Activities.Add(this.voidOrderActivity1);
			this.CancelledEvent.Activities.Add(this.SendCancelledEmail);
			this.CancelledEvent.Name = "CancelledEvent";
			// 
			// ShippedEvent
			// 
			this.ShippedEvent.Activities.Add(this.HandleShippedEvent);
			this.ShippedEvent.Activities.Add(this.UpdateShipped);
			this.ShippedEvent.Activities.Add(this.CaptureOrder2);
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
			// OrderEvent
			// 
			this.OrderEvent.Activities.Add(this.UpdatedEvent);
			this.OrderEvent.Activities.Add(this.ShippedEvent);
			this.OrderEvent.Activities.Add(this.CancelledEvent);
			this.OrderEvent.Activities.Add(this.FraudEvent);
			this.OrderEvent.Name = "OrderEvent";
			// 
			// SendCompletedEmail
			// 
			this.SendCompletedEmail.Bcc = null;
			this.SendCompletedEmail.Body = null;
			this.SendCompletedEmail.CC = null;
			activitybind21.Name = "OrderingSequentialWorkflow801";
			activitybind21.Path = "OrderId";
			this.SendCompletedEmail.From = "";
			this.SendCompletedEmail.HtmlBody = true;
			this.SendCompletedEmail.MessageType = Jallavik.Workflow.Activities.Email.AdvancedEmailActivity.EmailMessageType.OrderCompleted;
			this.SendCompletedEmail.Name = "SendCompletedEmail";
			this.SendCompletedEmail.orderId = 0L;
			this.SendCompletedEmail.Port = 25;
			this.SendCompletedEmail.ReplyTo = null;
			this.SendCompletedEmail.SetBinding(Jallavik.Workflow.Activities.Email.AdvancedEmailActivity.EmailArgsProperty, activitybind21);
			this.SendCompletedEmail.SmtpHost = "";
			this.SendCompletedEmail.Subject = "";
			this.SendCompletedEmail.To = "";
			// 
			// CaptureOrder
			// 
			this.CaptureOrder.Name = "CaptureOrder";
			activitybind22.Name = "OrderingSequentialWorkflow801";
			activitybind22.Path = "OrderId";
			this.CaptureOrder.SetBinding(Jallavik.Workflow.Activities.Order.CaptureOrderActivity.orderIdProperty, activitybind22);
			// 
			// UpdateCompleted
			// 
			this.UpdateCompleted.Name = "UpdateCompleted";
			activitybind18.Name = "OrderingSequentialWorkflow801";
			activitybind18.Path = "OrderId";
			this.UpdateCompleted.orderStatus = Jallavik.Cms.Common.EkEnumeration.OrderStatus.Completed;
			this.UpdateCompleted.SetBinding(Jallavik.Workflow.Activities.Order.UpdateOrderActivity.orderIdProperty, activitybind18);
			// 
			// WaitAction
			// 
			this.WaitAction.Activities.Add(this.OrderEvent);
			codecondition1.Condition += new System.EventHandler<System.Workflow.Activities.ConditionalEventArgs>(this.IsProcessPending);
			this.WaitAction.Condition = codecondition1;
			this.WaitAction.Name = "WaitAction";
			// 
			// UpdateInprocess
			// 
			this.UpdateInprocess.Name = "UpdateInprocess";
			activitybind5.Name = "OrderingSequentialWorkflow801";
			activitybind5.Path = "OrderId";
			this.UpdateInprocess.orderStatus = Jallavik.Cms.Common.EkEnumeration.OrderStatus.InProcess;
			this.UpdateInprocess.SetBinding(Jallavik.Workflow.Activities.Order.UpdateOrderActivity.orderIdProperty, activitybind5);
			// 
			// Intangible
			// 
			this.Intangible.Activities.Add(this.UpdateCompleted);
			this.Intangible.Activities.Add(this.CaptureOrder);
			this.Intangible.Activities.Add(this.SendCompletedEmail);
			this.Intangible.Name = "Intangible";
			// 
			// Tangible
			// 
			this.Tangible.Activities.Add(this.UpdateInprocess);
			this.Tangible.Activities.Add(this.WaitAction);
			this.Tangible.Name = "Tangible";
			codecondition2.Condition += new System.EventHandler<System.Workflow.Activities.ConditionalEventArgs>(this.CheckTangiblItems);
			this.Tangible.Condition = codecondition2;
			// 
			// TangibleOrIntangible
			// 
			this.TangibleOrIntangible.Activities.Add(this.Tangible);
			this.TangibleOrIntangible.Activities.Add(this.Intangible);
			this.TangibleOrIntangible.Name = "TangibleOrIntangible";
			// 
			// CheckTangibleItems
			// 
			this.CheckTangibleItems.Name = "CheckTangibleItems";
			activitybind36.Name = "OrderingSequentialWorkflow801";
			activitybind36.Path = "OrderId";
			activitybind38.Name = "OrderingSequentialWorkflow801";
			activitybind38.Path = "HasTangibleItems";
			this.CheckTangibleItems.SetBinding(Jallavik.Workflow.Activities.CommerceActivity.orderIdProperty, activitybind36);
			this.CheckTangibleItems.SetBinding(Jallavik.Workflow.Activities.Order.CheckTangibleItemsActivity.ReturnValueProperty, activitybind38);
			// 
			// SendReceivedEmail
			// 
			this.SendReceivedEmail.Bcc = null;
			this.SendReceivedEmail.Body = null;
			this.SendReceivedEmail.CC = null;
			activitybind37.Name = "OrderingSequentialWorkflow801";
			activitybind37.Path = "OrderId";
			this.SendReceivedEmail.From = "";
			this.SendReceivedEmail.HtmlBody = true;
			this.SendReceivedEmail.MessageType = Jallavik.Workflow.Activities.Email.AdvancedEmailActivity.EmailMessageType.OrderReceived;
			this.SendReceivedEmail.Name = "SendReceivedEmail";
			this.SendReceivedEmail.orderId = 0L;
			this.SendReceivedEmail.Port = 25;
			this.SendReceivedEmail.ReplyTo = null;
			this.SendReceivedEmail.SetBinding(Jallavik.Workflow.Activities.Email.AdvancedEmailActivity.EmailArgsProperty, activitybind37);
			this.SendReceivedEmail.SmtpHost = "";
			this.SendReceivedEmail.Subject = null;
			this.SendReceivedEmail.To = "";
			// 
			// HandleReceivedEvent
			// 
			this.HandleReceivedEvent.Name = "HandleReceivedEvent";
			activitybind1.Name = "OrderingSequentialWorkflow801";
			activitybind1.Path = "OrderId";
			this.HandleReceivedEvent.SetBinding(Jallavik.Workflow.Activities.Order.OrderReceivedEventActivity.OrderIdProperty, activitybind1);
			// 
			// OrderingSequentialWorkflow801
			// 
			this.Activities.Add(this.HandleReceivedEvent);
			this.Activities.Add(this.SendReceivedEmail);
			this.Activities.Add(this.CheckTangibleItems);
			this.Activities.Add(this.TangibleOrIntangible);
			this.Name = "OrderingSequentialWorkflow801";
			this.OrderId = 0L;
			this.RequestInformation = null;
			this.CanModifyActivities = false;
		}
	}
}
