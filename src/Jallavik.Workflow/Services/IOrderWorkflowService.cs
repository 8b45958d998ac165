using System;
using System.Workflow.Activities;
using EkCommon = Jallavik.Cms.Common;
using EkCMS = Jallavik.Cms;

namespace Jallavik.Workflow.Services
{
    /// <summary>
    /// Exposes a order workflow service to send/receive events to/from the workflow engine.
    /// </summary>
    [ExternalDataExchange]
    public interface IOrderWorkflowService
    {
        /// <summary>
        /// Gets or sets the request information.
        /// </summary>
        /// <value>
        /// The request information.
        /// </value>
        EkCommon.EkRequestInformation RequestInformation { get; set; }


        #region Events

        /// <summary>
        /// A notification for a new order has been received.
        /// </summary>
        event EventHandler<OrderEventArgs> OnOrderReceived;

        /// <summary>
        /// A notification an order has been shipped.
        /// </summary>
        event EventHandler<OrderEventArgs> OnOrderShipped;

        /// <summary>
        /// A notification an order has been processed.
        /// </summary>
        event EventHandler<OrderEventArgs> OnOrderProcessed;

        /// <summary>
        /// A notification an order has been cancelled.
        /// </summary>
        event EventHandler<OrderEventArgs> OnOrderCancelled;

        /// <summary>
        /// A notification an order has been detected as fraud.
        /// </summary>
        event EventHandler<OrderEventArgs> OnOrderFraud;

        /// <summary>
        /// A notification an order has been updated.
        /// </summary>
        event EventHandler<OrderEventArgs> OnOrderUpdated;

        /// <summary>
        /// A notification an order has been captured.
        /// </summary>
        event EventHandler<OrderEventArgs> OnOrderCaptured;

        /// <summary>
        /// A notification an order has been paid for.
        /// </summary>
        event EventHandler<OrderEventArgs> OnOrderPayment;

        #endregion
        #region Methods


        /// <summary>
        /// Captures the order.
        /// </summary>
        /// <param name="orderId">The order id.</param>
        void CaptureOrder(Int64 orderId);

        /// <summary>
        /// Voids the order.
        /// </summary>
        /// <param name="orderId">The order id.</param>
        void VoidOrder(Int64 orderId);

        /// <summary>
        /// Mark payment as settled.
        /// </summary>
        /// <param name="orderId">The order id.</param>
        void MarkPaymentAsSettled(Int64 orderId);

        /// <summary>
        /// Updates the order.
        /// </summary>
        /// <param name="orderId">The order id.</param>
        /// <param name="orderStatus">The order status.</param>
        void UpdateOrder(Int64 orderId, EkCommon.EkEnumeration.OrderStatus orderStatus);

        /// <summary>
        /// Checks the stock.
        /// </summary>
        /// <param name="orderId">The order id.</param>
        /// <returns></returns>
        bool CheckStock(Int64 orderId);

        /// <summary>
        /// Determines whether the process is pending.
        /// </summary>
        /// <param name="orderId">The order id.</param>
        /// <returns>
        ///   <c>true</c> if [is process pending] [the specified order id]; otherwise, <c>false</c>.
        /// </returns>
        bool IsProcessPending(Int64 orderId);


        /// <summary>
        /// Gets the order.
        /// </summary>
        /// <param name="orderId">The order id.</param>
        /// <returns></returns>
        EkCMS.Commerce.OrderData GetOrder(Int64 orderId);

        #endregion
    }


}
