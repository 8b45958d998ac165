/*
 * Drives order workflows end to end through WorkflowHandler and checks their effects on order
 * status and payment state and the mail caught by a local SMTP listener. Each test makes its
 * orders, opens the listener and starts workflows, then raises named events to move a waiting
 * workflow on; a finished workflow is no longer returned by GetWorkflow. Orders.UseWorkflowType
 * returns a disposable scope, and tests start workflows inside one when they need a type other
 * than the default. The two host workflows at the end show a state-machine ordering workflow and a
 * sequential one that takes the content service from the runtime and waits for an approval event.
 */
namespace Jallavik.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Reflection;
    using System.Reflection.Emit;
    using System.Workflow.Activities;
    using System.Workflow.ComponentModel;
    using Jallavik.Cms.Common;
    using Jallavik.Workflow.Runtime;
    using Jallavik.Workflow.Services;
    using Jallavik.Workflow.Types;
    using Xunit;

    [Collection("Jallavik")]
    public class WorkflowTests
    {
        /// <summary>
        /// These are the events a tangible order's workflow waits on, in the order
        /// GetOrderEventQueue is expected to report them.
        /// </summary>
        private static readonly string[] ListenQueue = { "OnOrderUpdated", "OnOrderShipped", "OnOrderCancelled", "OnOrderFraud" };

        [Fact]
        public void OrderWithoutTangibleItemsIsCompletedCapturedAndMailedAtOnce()
        {
            long orderId = Orders.New(false, Orders.CardPayment);
            // The orders exist before the listener opens, and the listener catches the mail sent
            // while the workflow runs.
            using (SmtpListener smtp = new SmtpListener())
            {
                Guid workflowId = Orders.Start(orderId);

                // The checks right after Start rely on the workflow having run as far as it can
                // before Start returns.
                Assert.Equal(EkEnumeration.OrderStatus.Completed, Orders.Status(orderId));
                Assert.Equal("Captured", Orders.PaymentStates(orderId));
                // The orders row records the id of the workflow that runs it.
                Assert.Equal(workflowId, HostFixture.Scalar("SELECT workflow_id FROM orders WHERE order_id = @orderId", new SqlParameter("@orderId", orderId)));
                // Two mails are expected, received then completed in that order, and each goes to
                // the order's customer alone.
                Assert.Equal(new[] { "Order " + orderId + " received", "Order " + orderId + " completed" }, smtp.Mails.Select(m => m.Subject));
                Assert.All(smtp.Mails, m => Assert.Equal(Orders.Customer(orderId), Assert.Single(m.To)));
                Assert.Null(WorkflowHandler.GetWorkflow(workflowId));
            }
        }

        [Fact]
        public void OrderWithTangibleItemsWaitsToBeShippedThenProcessed()
        {
            long orderId = Orders.New(true, Orders.CardPayment);
            using (SmtpListener smtp = new SmtpListener())
            {
                Guid workflowId = Orders.Start(orderId);
                Assert.Equal(EkEnumeration.OrderStatus.InProcess, Orders.Status(orderId));
                Assert.Equal(ListenQueue, WorkflowHandler.GetOrderEventQueue(workflowId));

                WorkflowHandler.RaiseEventOnWorkflow(workflowId, "RaiseOrderUpdatedEvent", orderId);
                // An update event is handled while the workflow keeps waiting on the same four
                // events.
                Assert.Equal(ListenQueue, WorkflowHandler.GetOrderEventQueue(workflowId));

                WorkflowHandler.RaiseEventOnWorkflow(workflowId, "RaiseOrderShippedEvent", orderId);
                Assert.Equal(EkEnumeration.OrderStatus.Shipped, Orders.Status(orderId));
                Assert.Equal("Captured", Orders.PaymentStates(orderId));
                // After shipping, the workflow waits only for OnOrderProcessed.
                Assert.Equal(new[] { "OnOrderProcessed" }, WorkflowHandler.GetOrderEventQueue(workflowId));

                WorkflowHandler.RaiseEventOnWorkflow(workflowId, "RaiseOrderProcessedEvent", orderId);
                Assert.Equal(EkEnumeration.OrderStatus.Completed, Orders.Status(orderId));
                Assert.Null(WorkflowHandler.GetWorkflow(workflowId));
                // Removing the order prefix leaves only the event word, so the subjects read
                // received, shipped and completed.
                Assert.Equal(new[] { " received", " shipped", " completed" }, smtp.Mails.Select(m => m.Subject.Replace("Order " + orderId, string.Empty)));
            }
        }

        [Fact]
        public void CancelledAndFraudOrdersAreMarkedAndOnlyTheCancelledOneIsMailed()
        {
            long cancelled = Orders.New(true, Orders.CardPayment);
            long fraud = Orders.New(true, Orders.CardPayment);
            using (SmtpListener smtp = new SmtpListener())
            {
                Guid cancelledWorkflow = Orders.Start(cancelled);
                // Each order is started and ended before the next begins, so the mails arrive in
                // the order asserted below.
                WorkflowHandler.RaiseEventOnWorkflow(cancelledWorkflow, "RaiseOrderCancelledEvent", cancelled);
                Guid fraudWorkflow = Orders.Start(fraud);
                WorkflowHandler.RaiseEventOnWorkflow(fraudWorkflow, "RaiseOrderFraudEvent", fraud);

                Assert.Equal(EkEnumeration.OrderStatus.Cancelled, Orders.Status(cancelled));
                Assert.Equal(EkEnumeration.OrderStatus.Fraud, Orders.Status(fraud));
                // Cancelling leaves the payment Authorized in the default workflow, whereas the
                // 801 test below expects Voided.
                Assert.Equal("Authorized", Orders.PaymentStates(cancelled));
                Assert.Null(WorkflowHandler.GetWorkflow(cancelledWorkflow));
                Assert.Null(WorkflowHandler.GetWorkflow(fraudWorkflow));
                // The fraud order gets a received mail but, unlike the cancelled one, no mail for
                // its end state.
                Assert.Equal(new[] { "Order " + cancelled + " received", "Order " + cancelled + " cancelled", "Order " + fraud + " received" }, smtp.Mails.Select(m => m.Subject));
            }
        }

        [Fact]
        public void Workflow766WaitsForADelayedPaymentAndCapturesACardPaymentAtOnce()
        {
            long delayed = Orders.New(false, Orders.CheckPayment);
            long card = Orders.New(false, Orders.CardPayment);
            long cancelled = Orders.New(true, Orders.CardPayment);
            using (Orders.UseWorkflowType("Jallavik.Workflow.Commerce.OrderingSequentialWorkflow766, Jallavik.Workflow"))
            using (SmtpListener smtp = new SmtpListener())
            {
                Guid workflowId = Orders.Start(delayed);
                // Workflow 766 only authorizes the check payment and then waits for either a
                // payment or a cancellation.
                Assert.Equal("Authorized", Orders.PaymentStates(delayed));
                Assert.Equal(new[] { "OnOrderPayment", "OnOrderCancelled" }, WorkflowHandler.GetOrderEventQueue(workflowId));

                WorkflowHandler.RaiseEventOnWorkflow(workflowId, "RaiseOrderPaymentEvent", delayed);
                Assert.Equal(EkEnumeration.OrderStatus.Completed, Orders.Status(delayed));
                Assert.Equal("Captured", Orders.PaymentStates(delayed));
                Assert.Null(WorkflowHandler.GetWorkflow(workflowId));

                Orders.Start(card);
                Assert.Equal(EkEnumeration.OrderStatus.Completed, Orders.Status(card));
                Assert.Equal("Captured", Orders.PaymentStates(card));
                // Four mails are counted, received and completed for the delayed order and again
                // for the card order, and the count is taken before the third order starts.
                Assert.Equal(4, smtp.Mails.Count(m => m.Subject.EndsWith(" completed") || m.Subject.EndsWith(" received")));

                Guid cancelledWorkflow = Orders.Start(cancelled);
                WorkflowHandler.RaiseEventOnWorkflow(cancelledWorkflow, "RaiseOrderCancelledEvent", cancelled);
                Assert.Equal(EkEnumeration.OrderStatus.Cancelled, Orders.Status(cancelled));
                Assert.Null(WorkflowHandler.GetWorkflow(cancelledWorkflow));
            }
        }

        [Fact]
        public void Workflow801FromItsOwnAssemblyVoidsCancelledAndFraudOrders()
        {
            long cancelled = Orders.New(true, Orders.CardPayment);
            long fraud = Orders.New(true, Orders.CardPayment);
            using (Orders.UseWorkflowType("Jallavik.Workflow.Commerce.OrderingSequentialWorkflow801, Jallavik.Workflow.Commerce"))
            using (SmtpListener smtp = new SmtpListener())
            {
                Guid workflowId = Orders.Start(cancelled);
                // The assembly part of the type name decides where the definition comes from: here
                // it is Jallavik.Workflow.Commerce, not Jallavik.Workflow.
                Assert.Equal("Jallavik.Workflow.Commerce", WorkflowHandler.GetWorkflow(workflowId).GetWorkflowDefinition().GetType().Assembly.GetName().Name);
                Assert.Equal(EkEnumeration.OrderStatus.InProcess, Orders.Status(cancelled));

                WorkflowHandler.RaiseEventOnWorkflow(workflowId, "RaiseOrderCancelledEvent", cancelled);
                Guid fraudWorkflow;
                // A nested scope starts the fraud order from the same type name in
                // Jallavik.Workflow, so both assemblies' versions run; its event is raised after
                // that scope has closed.
                using (Orders.UseWorkflowType("Jallavik.Workflow.Commerce.OrderingSequentialWorkflow801, Jallavik.Workflow"))
                {
                    fraudWorkflow = Orders.Start(fraud);
                }
                WorkflowHandler.RaiseEventOnWorkflow(fraudWorkflow, "RaiseOrderFraudEvent", fraud);

                Assert.Equal(EkEnumeration.OrderStatus.Cancelled, Orders.Status(cancelled));
                // Both versions void the payment on cancel or fraud, while the default workflow
                // leaves a cancelled order Authorized.
                Assert.Equal("Voided", Orders.PaymentStates(cancelled));
                Assert.Null(WorkflowHandler.GetWorkflow(workflowId));
                Assert.Null(WorkflowHandler.GetWorkflow(fraudWorkflow));
                Assert.Equal(EkEnumeration.OrderStatus.Fraud, Orders.Status(fraud));
                Assert.Equal("Voided", Orders.PaymentStates(fraud));
                Assert.Contains("Order " + cancelled + " cancelled", smtp.Mails.Select(m => m.Subject));
            }
        }

        [Fact]
        public void HandlerListsTheOrderingWorkflowsAndGivesTheOrderingService()
        {
            // Jallavik.Workflow.Commerce is loaded here so its 801 type can appear in the list
            // below.
            Assembly.Load("Jallavik.Workflow.Commerce");
            // A run-only dynamic assembly gets a public subclass of the ordering workflow base,
            // and the DoesNotContain check below expects the list to leave it out.
            ModuleBuilder generated = AssemblyBuilder.DefineDynamicAssembly(new AssemblyName("Jallavik.Asm.Generated"), AssemblyBuilderAccess.Run).DefineDynamicModule("Jallavik.Asm.Generated");
            TypeBuilder generatedWorkflow = generated.DefineType("GeneratedWorkflow", TypeAttributes.Public, typeof(OrderingSequentialWorkflowActivity));
            generatedWorkflow.DefineDefaultConstructor(MethodAttributes.Public);
            generatedWorkflow.CreateType();

            IList<string> workflows = WorkflowHandler.GetOrderingWorkflows();

            // Each entry is a type name followed by its assembly name, so the 801 type appears
            // once per assembly.
            Assert.Contains(Orders.DefaultWorkflow, workflows);
            Assert.Contains("Jallavik.Workflow.Commerce.OrderingSequentialWorkflow766, Jallavik.Workflow", workflows);
            Assert.Contains("Jallavik.Workflow.Commerce.OrderingSequentialWorkflow801, Jallavik.Workflow", workflows);
            Assert.Contains("Jallavik.Workflow.Commerce.OrderingSequentialWorkflow801, Jallavik.Workflow.Commerce", workflows);
            Assert.DoesNotContain(workflows, w => w.EndsWith("Jallavik.Asm.Generated"));
            // A host type in the test assembly is listed too.
            Assert.Contains(typeof(HostStateMachineWorkflow).FullName + ", Jallavik.Tests", workflows);
            // An unknown id gives null rather than an exception.
            Assert.Null(WorkflowHandler.GetWorkflow(Guid.NewGuid()));
            Assert.Equal("shop@example.com", WorkflowHandler.GetOrderingService().RequestInformation.CommerceSettings.AdminEmail);
            Assert.False(WorkflowHandler.DTCRunning());

            using (Orders.UseWorkflowType(typeof(HostStateMachineWorkflow).FullName + ", Jallavik.Tests"))
            {
                // The state-machine workflow starts with an empty parameter dictionary and stays
                // alive, yet its event queue reads as empty.
                Guid workflowId = WorkflowHandler.StartOrderingWorkflow(new Dictionary<string, object>());
                Assert.NotNull(WorkflowHandler.GetWorkflow(workflowId));
                Assert.Empty(WorkflowHandler.GetOrderEventQueue(workflowId));
            }
        }

        [Fact]
        public void ContentEventsReachAWorkflowWaitingForThem()
        {
            using (Orders.UseWorkflowType(typeof(ContentApprovalWorkflow).FullName + ", Jallavik.Tests"))
            {
                Guid workflowId = WorkflowHandler.StartOrderingWorkflow(new Dictionary<string, object>());
                // By this point the workflow has run FindContentService and is waiting on
                // OnContentApproved.
                Assert.Equal(new[] { "OnContentApproved" }, WorkflowHandler.GetOrderEventQueue(workflowId));
                // The static Service field was filled by FindContentService during the start.
                ContentWorkflowService service = Assert.IsType<ContentWorkflowService>(ContentApprovalWorkflow.Service);

                // Raising the event with content id 42 runs WaitForApproval.OnInvoked, which
                // stores 42 in ApprovedContentId, and lets the workflow finish.
                service.RaiseApprovedEvent(workflowId, 42, 1033);

                Assert.Equal(42, ContentApprovalWorkflow.ApprovedContentId);
                Assert.Null(WorkflowHandler.GetWorkflow(workflowId));
                // Once the workflow has finished, raising the same event again throws.
                Assert.Throws<InvalidOperationException>(() => service.RaiseApprovedEvent(workflowId, 42, 1033));
            }
        }
    }

    /// <summary>
    /// A host's state-machine ordering workflow: it waits in OrderReceivedState.
    /// </summary>
    public sealed class HostStateMachineWorkflow : OrderingStateMachineWorkflowActivity
    {
    }

    /// <summary>
    /// A content workflow as a host would write one: it finds the content service the runtime
    /// holds and waits until its content is approved.
    /// </summary>
    public sealed class ContentApprovalWorkflow : SequentialWorkflowActivity
    {
        /// <summary>
        /// These fields are static so the test can read what the workflow instance saw; they keep
        /// their values between runs, so a test reads them only after its own workflow has set
        /// them.
        /// </summary>
        public static IContentWorkflowService Service;
        public static long ApprovedContentId;

        /// <summary>
        /// Children run in the order added, so the service is looked up before the workflow starts
        /// waiting and is set by the time the test raises the event.
        /// </summary>
        public ContentApprovalWorkflow()
        {
            Name = "ContentApprovalWorkflow";
            Activities.Add(new FindContentService { Name = "FindContentService" });
            Activities.Add(new WaitForApproval { Name = "WaitForApproval", InterfaceType = typeof(IContentWorkflowService), EventName = "OnContentApproved" });
        }

        private sealed class FindContentService : Activity
        {
            protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
            {
                // Asks the runtime for the content service and returns Closed at once, so the
                // sequence moves straight on to WaitForApproval.
                Service = (IContentWorkflowService)executionContext.GetService(typeof(IContentWorkflowService));
                return ActivityExecutionStatus.Closed;
            }
        }

        private sealed class WaitForApproval : HandleExternalEventActivity
        {
            protected override void OnInvoked(EventArgs e)
            {
                // The cast expects the event data to be ContentEventArgs and takes the content id
                // passed to RaiseApprovedEvent.
                ApprovedContentId = ((ContentEventArgs)e).ContentId;
            }
        }
    }
}
