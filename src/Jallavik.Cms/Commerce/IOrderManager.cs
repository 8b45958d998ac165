namespace Jallavik.Cms.Commerce
{
    using System;
    using Jallavik.Cms.Common;

    /// <summary>
    /// Reads and changes orders for the workflows.
    /// </summary>
    public interface IOrderManager
    {
        /// <summary>
        /// null when there is no such order.
        /// </summary>
        OrderData GetItem(long orderId);

        void SetOrderStatus(long orderId, EkEnumeration.OrderStatus status, bool fromWorkflow);

        void SetOrderWorkflowId(long orderId, Guid workflowId);

        /// <summary>
        /// true when every item's quantity is within its product's units in stock.
        /// </summary>
        bool ItemsInStock(long orderId);

        void Capture(long orderId);

        void Void(long orderId);

        void MarkPaymentAsSettled(long orderId);

        /// <summary>
        /// The subject and text of that message type, about that order.
        /// </summary>
        EmailMessageData GetOrderMessage(EkEnumeration.EmailMessageTypes messageType, long orderId);
    }
}
