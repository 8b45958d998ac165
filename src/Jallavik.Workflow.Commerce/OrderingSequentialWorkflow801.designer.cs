namespace Jallavik.Workflow.Commerce {
    using System.Workflow.ComponentModel.Compiler;
    using System.Workflow.ComponentModel.Serialization;
    using System.Workflow.ComponentModel;
    using System.Workflow.ComponentModel.Design;
    using System.Workflow.Runtime;
    using System.Workflow.Activities.Rules;
    using System.Workflow.Activities;
    using System;
    
    
    public sealed partial class OrderingSequentialWorkflow801 : Jallavik.Workflow.Types.OrderingSequentialWorkflowActivity {
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitializeComponent() {
            this.CanModifyActivities = true;
            System.Workflow.ComponentModel.ActivityBind activitybind1 = new System.Workflow.ComponentModel.ActivityBind();
            System.Workflow.ComponentModel.ActivityBind activitybind2 = new System.Workflow.ComponentModel.ActivityBind();
            System.Workflow.ComponentModel.ActivityBind activitybind3 = new System.Workflow.ComponentModel.ActivityBind();
            System.Workflow.ComponentModel.ActivityBind activitybind4 = new System.Workflow.ComponentModel.ActivityBind();
            System.Workflow.ComponentModel.ActivityBind activitybind5 = new System.Workflow.ComponentModel.ActivityBind();
            System.Workflow.ComponentModel.ActivityBind activitybind6 = new System.Workflow.ComponentModel.ActivityBind();
            System.Workflow.ComponentModel.ActivityBind activitybind7 = new System.Workflow.ComponentModel.ActivityBind();
            System.Workflow.ComponentModel.ActivityBind activitybind8 = new System.Workflow.ComponentModel.ActivityBind();
            System.Workflow.ComponentModel.ActivityBind activitybind9 = new System.Workflow.ComponentModel.ActivityBind();
            System.Workflow.ComponentModel.ActivityBind activitybind10 = new System.Workflow.ComponentModel.ActivityBind();
            System.Workflow.ComponentModel.ActivityBind activitybind11 = new System.Workflow.ComponentModel.ActivityBind();
            System.Workflow.ComponentModel.ActivityBind activitybind12 = new System.Workflow.ComponentModel.ActivityBind();
            System.Workflow.ComponentModel.ActivityBind activitybind13 = new System.Workflow.ComponentModel.ActivityBind();
            System.Workflow.ComponentModel.ActivityBind activitybind14 = new System.Workflow.ComponentModel.ActivityBind();
            System.Workflow.ComponentModel.ActivityBind activitybind15 = new System.Workflow.ComponentModel.ActivityBind();
            System.Workflow.ComponentModel.ActivityBind activitybind16 = new System.Workflow.ComponentModel.ActivityBind();
            System.Workflow.ComponentModel.ActivityBind activitybind17 = new System.Workflow.ComponentModel.ActivityBind();
            System.Workflow.ComponentModel.ActivityBind activitybind18 = new System.Workflow.ComponentModel.ActivityBind();
            System.Workflow.Activities.CodeCondition codecondition1 = new System.Workflow.Activities.CodeCondition();
            System.Workflow.ComponentModel.ActivityBind activitybind19 = new System.Workflow.ComponentModel.ActivityBind();
            System.Workflow.Activities.CodeCondition codecondition2 = new System.Workflow.Activities.CodeCondition();
            System.Workflow.ComponentModel.ActivityBind activitybind20 = new System.Workflow.ComponentModel.ActivityBind();
            System.Workflow.ComponentModel.ActivityBind activitybind21 = new System.Workflow.ComponentModel.ActivityBind();
            System.Workflow.ComponentModel.ActivityBind activitybind22 = new System.Workflow.ComponentModel.ActivityBind();
            System.Workflow.ComponentModel.ActivityBind activitybind23 = new System.Workflow.ComponentModel.ActivityBind();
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
            activitybind1.Name = "OrderingSequentialWorkflow801";
            activitybind1.Path = "OrderId";
            this.voidOrderActivity2.SetBinding(Jallavik.Workflow.Activities.Order.VoidOrderActivity.orderIdProperty, activitybind1);
            // 
            // UpdateAsFraud
            // 
            this.UpdateAsFraud.Name = "UpdateAsFraud";
            activitybind2.Name = "OrderingSequentialWorkflow801";
            activitybind2.Path = "OrderId";
            this.UpdateAsFraud.orderStatus = Cms.Common.EkEnumeration.OrderStatus.Fraud;
            this.UpdateAsFraud.SetBinding(Jallavik.Workflow.Activities.Order.UpdateOrderActivity.orderIdProperty, activitybind2);
            // 
            // HandleFraudEvent
            // 
            this.HandleFraudEvent.Name = "HandleFraudEvent";
            activitybind3.Name = "OrderingSequentialWorkflow801";
            activitybind3.Path = "OrderId";
            this.HandleFraudEvent.SetBinding(Jallavik.Workflow.Activities.Order.OrderFraudEventActivity.OrderIdProperty, activitybind3);
            // 
            // SendCancelledEmail
            // 
            this.SendCancelledEmail.Bcc = null;
            this.SendCancelledEmail.Body = null;
            this.SendCancelledEmail.CC = null;
            activitybind4.Name = "OrderingSequentialWorkflow801";
            activitybind4.Path = "OrderId";
            this.SendCancelledEmail.From = "";
            this.SendCancelledEmail.HtmlBody = true;
            this.SendCancelledEmail.MessageType = Jallavik.Workflow.Activities.Email.AdvancedEmailActivity.EmailMessageType.OrderCancelled;
            this.SendCancelledEmail.Name = "SendCancelledEmail";
            this.SendCancelledEmail.orderId = 0L;
            this.SendCancelledEmail.Port = 25;
            this.SendCancelledEmail.ReplyTo = null;
            this.SendCancelledEmail.SmtpHost = "";
            this.SendCancelledEmail.Subject = null;
            this.SendCancelledEmail.To = "";
            this.SendCancelledEmail.SetBinding(Jallavik.Workflow.Activities.Email.AdvancedEmailActivity.EmailArgsProperty, activitybind4);
            // 
            // voidOrderActivity1
            // 
            this.voidOrderActivity1.Name = "voidOrderActivity1";
            activitybind5.Name = "OrderingSequentialWorkflow801";
            activitybind5.Path = "OrderId";
            this.voidOrderActivity1.SetBinding(Jallavik.Workflow.Activities.Order.VoidOrderActivity.orderIdProperty, activitybind5);
            // 
            // UpdateCancelled
            // 
            this.UpdateCancelled.Name = "UpdateCancelled";
            activitybind6.Name = "OrderingSequentialWorkflow801";
            activitybind6.Path = "OrderId";
            this.UpdateCancelled.orderStatus = Cms.Common.EkEnumeration.OrderStatus.Cancelled;
            this.UpdateCancelled.SetBinding(Jallavik.Workflow.Activities.Order.UpdateOrderActivity.orderIdProperty, activitybind6);
            // 
            // HandleCancelledEvent
            // 
            this.HandleCancelledEvent.Name = "HandleCancelledEvent";
            activitybind7.Name = "OrderingSequentialWorkflow801";
            activitybind7.Path = "OrderId";
            this.HandleCancelledEvent.SetBinding(Jallavik.Workflow.Activities.Order.OrderCancelledEventActivity.OrderIdProperty, activitybind7);
            // 
            // SendCompletedEmail2
            // 
            this.SendCompletedEmail2.Bcc = null;
            this.SendCompletedEmail2.Body = null;
            this.SendCompletedEmail2.CC = null;
            activitybind8.Name = "OrderingSequentialWorkflow801";
            activitybind8.Path = "OrderId";
            this.SendCompletedEmail2.From = "";
            this.SendCompletedEmail2.HtmlBody = true;
            this.SendCompletedEmail2.MessageType = Jallavik.Workflow.Activities.Email.AdvancedEmailActivity.EmailMessageType.OrderCompleted;
            this.SendCompletedEmail2.Name = "SendCompletedEmail2";
            this.SendCompletedEmail2.orderId = 0L;
            this.SendCompletedEmail2.Port = 25;
            this.SendCompletedEmail2.ReplyTo = null;
            this.SendCompletedEmail2.SmtpHost = "";
            this.SendCompletedEmail2.Subject = "";
            this.SendCompletedEmail2.To = "";
            this.SendCompletedEmail2.SetBinding(Jallavik.Workflow.Activities.Email.AdvancedEmailActivity.EmailArgsProperty, activitybind8);
            // 
            // UpdateCompleted2
            // 
            this.UpdateCompleted2.Name = "UpdateCompleted2";
            activitybind9.Name = "OrderingSequentialWorkflow801";
            activitybind9.Path = "OrderId";
            this.UpdateCompleted2.orderStatus = Cms.Common.EkEnumeration.OrderStatus.Completed;
            this.UpdateCompleted2.SetBinding(Jallavik.Workflow.Activities.Order.UpdateOrderActivity.orderIdProperty, activitybind9);
            // 
            // HandleProcessedEvent
            // 
            this.HandleProcessedEvent.Name = "HandleProcessedEvent";
            activitybind10.Name = "OrderingSequentialWorkflow801";
            activitybind10.Path = "OrderId";
            this.HandleProcessedEvent.SetBinding(Jallavik.Workflow.Activities.Order.OrderProcessedEventActivity.OrderIdProperty, activitybind10);
            // 
            // SendShippedEmail3
            // 
            this.SendShippedEmail3.Bcc = null;
            this.SendShippedEmail3.Body = null;
            this.SendShippedEmail3.CC = null;
            activitybind11.Name = "OrderingSequentialWorkflow801";
            activitybind11.Path = "OrderId";
            this.SendShippedEmail3.From = "";
            this.SendShippedEmail3.HtmlBody = true;
            this.SendShippedEmail3.MessageType = Jallavik.Workflow.Activities.Email.AdvancedEmailActivity.EmailMessageType.OrderShipped;
            this.SendShippedEmail3.Name = "SendShippedEmail3";
            this.SendShippedEmail3.orderId = 0L;
            this.SendShippedEmail3.Port = 25;
            this.SendShippedEmail3.ReplyTo = null;
            this.SendShippedEmail3.SmtpHost = "";
            this.SendShippedEmail3.Subject = "";
            this.SendShippedEmail3.To = "";
            this.SendShippedEmail3.SetBinding(Jallavik.Workflow.Activities.Email.AdvancedEmailActivity.EmailArgsProperty, activitybind11);
            // 
            // CaptureOrder2
            // 
            this.CaptureOrder2.Name = "CaptureOrder2";
            activitybind12.Name = "OrderingSequentialWorkflow801";
            activitybind12.Path = "OrderId";
            this.CaptureOrder2.SetBinding(Jallavik.Workflow.Activities.Order.CaptureOrderActivity.orderIdProperty, activitybind12);
            // 
            // UpdateShipped
            // 
            this.UpdateShipped.Name = "UpdateShipped";
            activitybind13.Name = "OrderingSequentialWorkflow801";
            activitybind13.Path = "OrderId";
            this.UpdateShipped.orderStatus = Cms.Common.EkEnumeration.OrderStatus.Shipped;
            this.UpdateShipped.SetBinding(Jallavik.Workflow.Activities.Order.UpdateOrderActivity.orderIdProperty, activitybind13);
            // 
            // HandleShippedEvent
            // 
            this.HandleShippedEvent.Name = "HandleShippedEvent";
            activitybind14.Name = "OrderingSequentialWorkflow801";
            activitybind14.Path = "OrderId";
            this.HandleShippedEvent.SetBinding(Jallavik.Workflow.Activities.Order.OrderShippedEventActivity.OrderIdProperty, activitybind14);
            // 
            // HandleUpdatedEvent
            // 
            this.HandleUpdatedEvent.Name = "HandleUpdatedEvent";
            activitybind15.Name = "OrderingSequentialWorkflow801";
            activitybind15.Path = "OrderId";
            this.HandleUpdatedEvent.SetBinding(Jallavik.Workflow.Activities.Order.OrderUpdatedEventActivity.OrderIdProperty, activitybind15);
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
            activitybind16.Name = "OrderingSequentialWorkflow801";
            activitybind16.Path = "OrderId";
            this.SendCompletedEmail.From = "";
            this.SendCompletedEmail.HtmlBody = true;
            this.SendCompletedEmail.MessageType = Jallavik.Workflow.Activities.Email.AdvancedEmailActivity.EmailMessageType.OrderCompleted;
            this.SendCompletedEmail.Name = "SendCompletedEmail";
            this.SendCompletedEmail.orderId = 0L;
            this.SendCompletedEmail.Port = 25;
            this.SendCompletedEmail.ReplyTo = null;
            this.SendCompletedEmail.SmtpHost = "";
            this.SendCompletedEmail.Subject = "";
            this.SendCompletedEmail.To = "";
            this.SendCompletedEmail.SetBinding(Jallavik.Workflow.Activities.Email.AdvancedEmailActivity.EmailArgsProperty, activitybind16);
            // 
            // CaptureOrder
            // 
            this.CaptureOrder.Name = "CaptureOrder";
            activitybind17.Name = "OrderingSequentialWorkflow801";
            activitybind17.Path = "OrderId";
            this.CaptureOrder.SetBinding(Jallavik.Workflow.Activities.Order.CaptureOrderActivity.orderIdProperty, activitybind17);
            // 
            // UpdateCompleted
            // 
            this.UpdateCompleted.Name = "UpdateCompleted";
            activitybind18.Name = "OrderingSequentialWorkflow801";
            activitybind18.Path = "OrderId";
            this.UpdateCompleted.orderStatus = Cms.Common.EkEnumeration.OrderStatus.Completed;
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
            activitybind19.Name = "OrderingSequentialWorkflow801";
            activitybind19.Path = "OrderId";
            this.UpdateInprocess.orderStatus = Cms.Common.EkEnumeration.OrderStatus.InProcess;
            this.UpdateInprocess.SetBinding(Jallavik.Workflow.Activities.Order.UpdateOrderActivity.orderIdProperty, activitybind19);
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
            codecondition2.Condition += new System.EventHandler<System.Workflow.Activities.ConditionalEventArgs>(this.CheckTangiblItems);
            this.Tangible.Condition = codecondition2;
            this.Tangible.Name = "Tangible";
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
            activitybind20.Name = "OrderingSequentialWorkflow801";
            activitybind20.Path = "OrderId";
            activitybind21.Name = "OrderingSequentialWorkflow801";
            activitybind21.Path = "HasTangibleItems";
            this.CheckTangibleItems.SetBinding(Jallavik.Workflow.Activities.CommerceActivity.orderIdProperty, activitybind20);
            this.CheckTangibleItems.SetBinding(Jallavik.Workflow.Activities.Order.CheckTangibleItemsActivity.ReturnValueProperty, activitybind21);
            // 
            // SendReceivedEmail
            // 
            this.SendReceivedEmail.Bcc = null;
            this.SendReceivedEmail.Body = null;
            this.SendReceivedEmail.CC = null;
            activitybind22.Name = "OrderingSequentialWorkflow801";
            activitybind22.Path = "OrderId";
            this.SendReceivedEmail.From = "";
            this.SendReceivedEmail.HtmlBody = true;
            this.SendReceivedEmail.MessageType = Jallavik.Workflow.Activities.Email.AdvancedEmailActivity.EmailMessageType.OrderReceived;
            this.SendReceivedEmail.Name = "SendReceivedEmail";
            this.SendReceivedEmail.orderId = 0L;
            this.SendReceivedEmail.Port = 25;
            this.SendReceivedEmail.ReplyTo = null;
            this.SendReceivedEmail.SmtpHost = "";
            this.SendReceivedEmail.Subject = null;
            this.SendReceivedEmail.To = "";
            this.SendReceivedEmail.SetBinding(Jallavik.Workflow.Activities.Email.AdvancedEmailActivity.EmailArgsProperty, activitybind22);
            // 
            // HandleReceivedEvent
            // 
            this.HandleReceivedEvent.Name = "HandleReceivedEvent";
            activitybind23.Name = "OrderingSequentialWorkflow801";
            activitybind23.Path = "OrderId";
            this.HandleReceivedEvent.SetBinding(Jallavik.Workflow.Activities.Order.OrderReceivedEventActivity.OrderIdProperty, activitybind23);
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
        
        private Jallavik.Workflow.Activities.Order.VoidOrderActivity voidOrderActivity1;
        
        private Jallavik.Workflow.Activities.Order.VoidOrderActivity voidOrderActivity2;
        
        private Jallavik.Workflow.Activities.Order.CheckTangibleItemsActivity CheckTangibleItems;
        
        private Jallavik.Workflow.Activities.Order.CaptureOrderActivity CaptureOrder;
        
        private Jallavik.Workflow.Activities.Order.CaptureOrderActivity CaptureOrder2;
        
        private Jallavik.Workflow.Activities.Order.UpdateOrderActivity UpdateAsFraud;
        
        private Jallavik.Workflow.Activities.Order.OrderFraudEventActivity HandleFraudEvent;
        
        private System.Workflow.Activities.EventDrivenActivity FraudEvent;
        
        private Jallavik.Workflow.Activities.Order.OrderUpdatedEventActivity HandleUpdatedEvent;
        
        private System.Workflow.Activities.EventDrivenActivity UpdatedEvent;
        
        private System.Workflow.Activities.WhileActivity WaitAction;
        
        private Jallavik.Workflow.Activities.Order.UpdateOrderActivity UpdateCancelled;
        
        private Jallavik.Workflow.Activities.Order.UpdateOrderActivity UpdateShipped;
        
        private Jallavik.Workflow.Activities.Order.UpdateOrderActivity UpdateCompleted2;
        
        private Jallavik.Workflow.Activities.Email.AdvancedEmailActivity SendCancelledEmail;
        
        private Jallavik.Workflow.Activities.Order.OrderCancelledEventActivity HandleCancelledEvent;
        
        private Jallavik.Workflow.Activities.Email.AdvancedEmailActivity SendShippedEmail3;
        
        private Jallavik.Workflow.Activities.Order.OrderShippedEventActivity HandleShippedEvent;
        
        private Jallavik.Workflow.Activities.Email.AdvancedEmailActivity SendCompletedEmail2;
        
        private Jallavik.Workflow.Activities.Order.OrderProcessedEventActivity HandleProcessedEvent;
        
        private System.Workflow.Activities.EventDrivenActivity CancelledEvent;
        
        private System.Workflow.Activities.EventDrivenActivity ShippedEvent;
        
        private System.Workflow.Activities.ListenActivity OrderEvent;
        
        private Jallavik.Workflow.Activities.Order.UpdateOrderActivity UpdateInprocess;
        
        private Jallavik.Workflow.Activities.Email.AdvancedEmailActivity SendCompletedEmail;
        
        private Jallavik.Workflow.Activities.Order.UpdateOrderActivity UpdateCompleted;
        
        private System.Workflow.Activities.IfElseBranchActivity Tangible;
        
        private System.Workflow.Activities.IfElseBranchActivity Intangible;
        
        private System.Workflow.Activities.IfElseActivity TangibleOrIntangible;
        
        private Jallavik.Workflow.Activities.Email.AdvancedEmailActivity SendReceivedEmail;
        
        private Jallavik.Workflow.Activities.Order.OrderReceivedEventActivity HandleReceivedEvent;
    }
}
