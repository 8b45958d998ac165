/*
 * Drives the ordering and email workflow services against the shared host, with Orders creating
 * orders and SmtpListener capturing mail. Checks that status updates, stock checks and payment
 * moves reach the order. Checks that an event the workflow instance is not waiting for is logged
 * rather than thrown. Checks that emails are built from stored messages, and that a failed send is
 * logged.
 */
namespace Jallavik.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Jallavik.Cms;
    using Jallavik.Cms.Common;
    using Jallavik.Workflow.Runtime;
    using Jallavik.Workflow.Services;
    using Xunit;

    [Collection("Jallavik")]
    public class OrderServiceTests
    {
        [Fact]
        public void OrderWorkflowServiceUpdatesChecksAndMovesPaymentsOfAnOrder()
        {
            OrderWorkflowService service = WorkflowHandler.GetOrderingService();
            long tangible = Orders.New(true, Orders.CardPayment);
            long download = Orders.New(false, Orders.CardPayment);

            // InProcess is expected to count as pending and Shipped not.
            service.UpdateOrder(tangible, EkEnumeration.OrderStatus.InProcess);
            Assert.True(service.IsProcessPending(tangible));
            service.UpdateOrder(tangible, EkEnumeration.OrderStatus.Shipped);
            Assert.False(service.IsProcessPending(tangible));
            Assert.Equal(EkEnumeration.OrderStatus.Shipped, service.GetOrder(tangible).Status);
            // After these calls on the tangible order, the service's OrderId is expected to hold
            // that order's id.
            Assert.Equal(tangible, service.OrderId);

            Assert.True(service.CheckStock(download));
            Assert.True(service.CheckStock(tangible));
            // An order created with 1001 as third argument is expected to fail the stock check.
            Assert.False(service.CheckStock(Orders.New(true, Orders.CardPayment, 1001)));

            // Each payment move on the same order leaves PaymentStates with just the newest state.
            service.CaptureOrder(download);
            Assert.Equal("Captured", Orders.PaymentStates(download));
            service.VoidOrder(download);
            Assert.Equal("Voided", Orders.PaymentStates(download));
            service.MarkPaymentAsSettled(download);
            Assert.Equal("Settled", Orders.PaymentStates(download));
        }

        [Fact]
        public void AnEventTheWorkflowDoesNotWaitForIsLoggedUnderCommerceOrder()
        {
            long orderId = Orders.New(true, Orders.CardPayment);
            Guid workflowId;
            // The listener is open only while the workflow starts, so any mail sent then has
            // somewhere to go; the mark below leaves out rows from starting.
            using (new SmtpListener())
            {
                workflowId = Orders.Start(orderId);
            }
            long mark = HostFixture.LogMark();

            // The instance is not waiting on this event, so WorkflowInstance.Deliver throws
            // InvalidOperationException; the service is expected to catch it and log one row.
            WorkflowHandler.GetOrderingService().RaiseOrderProcessedEvent(workflowId, orderId);
            // A negated id is also logged, and its row carries the negative id passed here.
            WorkflowHandler.GetOrderingService().RaiseOrderProcessedEvent(workflowId, -orderId);

            List<LogRow> rows = HostFixture.LogRowsSince(mark);
            Assert.Equal(2, rows.Count);
            Assert.Equal(-orderId, rows[1].OrderId);
            LogRow row = rows[0];
            Assert.StartsWith("Expection raised when raising an OrderProcessedEvent:", row.Message);
            Assert.Contains("is not waiting for IOrderWorkflowService.OnOrderProcessed", row.Message);
            Assert.Equal("Verbose,CommerceOrder", row.Categories);
            Assert.Equal(orderId, row.OrderId);
            Assert.Equal(Orders.ClientIP, row.ClientIP);
            // The row takes ClientIP from the order's request, and UserId is 0.
            Assert.Equal(0L, row.UserId);
            // The failed events leave the order InProcess.
            Assert.Equal(EkEnumeration.OrderStatus.InProcess, Orders.Status(orderId));
        }

        [Fact]
        public void EmailWorkflowServiceSendsTheStoredMessageToTheCustomer()
        {
            long orderId = Orders.New(false, Orders.CardPayment);
            EmailWorkflowService service = new EmailWorkflowService();
            service.RequestInformation = ObjectFactory.GetRequestInfoProvider().GetRequestInformation();
            using (SmtpListener smtp = new SmtpListener())
            {
                service.SendEmail(new EmailWorkItem { WorkItem = orderId, MessageType = "OrderShipped", CC = "warehouse@example.com" });
                // Emptying AdminEmail switches the From of the next mail from the shop sender to
                // the system sender.
                service.RequestInformation.CommerceSettings.AdminEmail = string.Empty;
                // A given Subject replaces the stored message's subject.
                service.SendEmail(new EmailWorkItem { WorkItem = orderId, MessageType = "OrderCompleted", Subject = "Thank you" });

                Assert.Equal(2, smtp.Mails.Count);
                Assert.Equal(new[] { Orders.Customer(orderId), "warehouse@example.com" }, smtp.Mails[0].To);
                Assert.Equal("Order " + orderId + " shipped", smtp.Mails[0].Subject);
                Assert.Contains("From: shop@example.com", smtp.Mails[0].Data);
                Assert.Contains("on its way", smtp.Mails[0].Data);
                Assert.Equal("Thank you", smtp.Mails[1].Subject);
                Assert.Contains("From: system@example.com", smtp.Mails[1].Data);
            }
        }

        [Fact]
        public void EmailOfAnUnknownTypeSendsNothingAndAFailedSendIsLoggedNotThrown()
        {
            long orderId = Orders.New(false, Orders.CardPayment);
            EmailWorkflowService service = new EmailWorkflowService();
            service.RequestInformation = ObjectFactory.GetRequestInfoProvider().GetRequestInformation();
            long mark = HostFixture.LogMark();
            using (SmtpListener smtp = new SmtpListener())
            {
                // An unknown message type sends no mail, and by the Single below logs nothing.
                service.SendEmail(new EmailWorkItem { WorkItem = orderId, MessageType = "OrderLost" });
                Assert.Empty(smtp.Mails);
            }

            // Outside the listener's scope the send fails; the SmtpException is expected in the
            // log, not thrown.
            service.SendEmail(new EmailWorkItem { WorkItem = orderId, MessageType = "OrderShipped" });

            LogRow row = Assert.Single(HostFixture.LogRowsSince(mark));
            Assert.StartsWith("Exception raised when sending an email:System.Net.Mail.SmtpException", row.Message);
            Assert.Equal("Verbose,CommerceOrder", row.Categories);
            Assert.Equal(orderId, row.OrderId);
        }
    }
}
