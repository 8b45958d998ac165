using System;
using EkCMS = Jallavik.Cms;
using EkCommon = Jallavik.Cms.Common;
using EkInstrumentation = Jallavik.Cms.Instrumentation;


namespace Jallavik.Workflow.Services
{

    #region OrderWorkflowService

    /// <summary>
    /// OrderWorkflowService provides functionality to workflow related with orders.
    /// </summary>
    [Serializable]
    public class OrderWorkflowService : IOrderWorkflowService
    {
        #region Event Handling Functions

        /// <summary>
        /// A notification for a new order has been received.
        /// </summary>
        public event EventHandler<OrderEventArgs> OnOrderReceived;

        /// <summary>
        /// A notification an order has been shipped.
        /// </summary>
        public event EventHandler<OrderEventArgs> OnOrderShipped;

        /// <summary>
        /// A notification an order has been processed.
        /// </summary>
        public event EventHandler<OrderEventArgs> OnOrderProcessed;

        /// <summary>
        /// A notification an order has been cancelled.
        /// </summary>
        public event EventHandler<OrderEventArgs> OnOrderCancelled;

        /// <summary>
        /// A notification an order has been updated.
        /// </summary>
        public event EventHandler<OrderEventArgs> OnOrderUpdated;

        /// <summary>
        /// A notification an order has been detected as fraud.
        /// </summary>
        public event EventHandler<OrderEventArgs> OnOrderFraud;

        /// <summary>
        /// A notification an order has been captured.
        /// </summary>
        public event EventHandler<OrderEventArgs> OnOrderCaptured;

        #endregion
        #region Variables

        private long _orderId;

        private EkCommon.EkRequestInformation _requestInformation;
        private static object _syncLock = new object();

        public event EventHandler<OrderEventArgs> OnOrderPayment;
        #endregion

        #region Properties

        /// <summary>
        /// Gets the order id.
        /// </summary>
        /// <value>
        /// The order id.
        /// </value>
        public Int64 OrderId
        {
            get { return this._orderId; }
        }

        /// <summary>
        /// Gets or sets the request information.
        /// </summary>
        /// <value>
        /// The request information.
        /// </value>
        public EkCommon.EkRequestInformation RequestInformation
        {
            get
            {
                return this._requestInformation;                
            }
            set
            {
                this._requestInformation = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Updates the order.
        /// </summary>
        /// <param name="orderId">The order id.</param>
        /// <param name="orderStatus">The order status.</param>
        public void UpdateOrder(Int64 orderId, EkCommon.EkEnumeration.OrderStatus orderStatus)
        {
            // The id is recorded before the call, so OrderId reflects this order even when the
            // status change below fails.
            this._orderId = orderId;

            // Failures are logged, not rethrown, so the workflow keeps running and the caller gets
            // no signal that the status was not set.
            try
            {
                
                EkCMS.Commerce.IOrderManager orderMgr = EkCMS.ObjectFactory.GetOrderManager(this.RequestInformation);

                if (orderMgr != null)
                {
                    // If no order manager is returned, nothing happens and nothing is logged.
                    orderMgr.SetOrderStatus(orderId, orderStatus, true);
                }
            }
            catch (Exception exp)
            {
                LogMessage(orderId, "Expection raised when Updating an order:" + exp.ToString());
            }
        }
                
        /// <summary>
        /// Checks the stock.
        /// </summary>
        /// <param name="orderId">The order id.</param>
        /// <returns></returns>
        public bool CheckStock(Int64 orderId)
        {
            // Any exception leaves the result at false, so a failed lookup reads the same as out
            // of stock. An order without tangible items needs no stock.
            this._orderId = orderId;
            bool isInStock = false;

            try
            {
                EkCMS.Commerce.IOrderManager orderMgr = EkCMS.ObjectFactory.GetOrderManager(this.RequestInformation);
                // The order is read through the OrderId property, which the line above has just
                // set to orderId.
                EkCMS.Commerce.OrderData currentOrderData = orderMgr.GetItem(this.OrderId);
                isInStock = orderMgr.ItemsInStock(orderId) || (!currentOrderData.HasTangibleItems);

            }
            catch (Exception exp)
            {
                
                LogMessage(orderId, "Expection raised when checking items in stock:" + exp.ToString());
            }

            return isInStock;

        }

        /// <summary>
        /// Raises the order received event.
        /// </summary>
        /// <param name="instanceId">The instance id.</param>
        /// <param name="orderId">The order id.</param>
        public void RaiseOrderReceivedEvent(Guid instanceId, Int64 orderId)
        {
            // Handler exceptions are caught and logged here, so a failing subscriber never aborts
            // the calling workflow activity.
            try
            {
                // With no subscribers, nothing is raised and the workflow id below is not stored
                // either.
                if (this.OnOrderReceived != null)
                {
                    OrderEventArgs args = new OrderEventArgs(instanceId, orderId);
                    EkCMS.Commerce.IOrderManager orderManager = EkCMS.ObjectFactory.GetOrderManager(this.RequestInformation);
                    // The workflow instance id is stored on the order before handlers run, so
                    // handlers can already find the order by its workflow instance.
                    orderManager.SetOrderWorkflowId(orderId, instanceId);
                    this.OnOrderReceived(this, args);
                }
            }
            catch (Exception exp)
            {
                LogMessage(orderId, "Expection raised when raising an OrderReceivedEvent:" + exp.ToString());
            }
        }
        /// <summary>
        /// Raises the order processed event.
        /// </summary>
        /// <param name="instanceId">The instance id.</param>
        /// <param name="orderId">The order id.</param>
        public void RaiseOrderProcessedEvent(Guid instanceId, Int64 orderId)
        {
            // Same pattern as the other raise methods: raise only when subscribed, and log rather
            // than rethrow handler failures.
            try
            {
                if (this.OnOrderProcessed != null)
                {
                    OrderEventArgs args = new OrderEventArgs(instanceId, orderId);
                    this.OnOrderProcessed(this, args);
                }
            }
            catch (Exception exp)
            {
                LogMessage(orderId, "Expection raised when raising an OrderProcessedEvent:" + exp.ToString());
            }

        }

        /// <summary>
        /// Raises the order shipped event.
        /// </summary>
        /// <param name="instanceId">The instance id.</param>
        /// <param name="orderId">The order id.</param>
        public void RaiseOrderShippedEvent(Guid instanceId, Int64 orderId)
        {
            try
            {
                if (this.OnOrderShipped != null)
                {
                    OrderEventArgs args = new OrderEventArgs(instanceId, orderId);
                    this.OnOrderShipped(this, args);
                }
            }
            catch (Exception exp)
            {
                LogMessage(orderId, "Expection raised when raising an OrderShippedEvent:" + exp.ToString());
            }

        }

        /// <summary>
        /// Raises the payment event under the same rules as the other raise methods.
        /// </summary>
        public void RaiseOrderPaymentEvent(Guid instanceId, Int64 orderId)
        {
            try
            {
                if (this.OnOrderPayment != null)
                {
                    OrderEventArgs args = new OrderEventArgs(instanceId, orderId);
                    this.OnOrderPayment(this, args);
                }
            }
            catch (Exception exp)
            {
                LogMessage(orderId, "Expection raised when raising an OrderPaymentEvent:" + exp.ToString());
            }

        }

        /// <summary>
        /// Raises the order cancelled event.
        /// </summary>
        /// <param name="instanceId">The instance id.</param>
        /// <param name="orderId">The order id.</param>
        public void RaiseOrderCancelledEvent(Guid instanceId, Int64 orderId)
        {
            try
            {
                if (this.OnOrderCancelled != null)
                {
                    OrderEventArgs args = new OrderEventArgs(instanceId, orderId);
                    this.OnOrderCancelled(this, args);
                }
            }
            catch (Exception exp)
            {
                LogMessage(orderId, "Expection raised when raising an OrderCancelledEvent:" + exp.ToString());
            }
        }

        /// <summary>
        /// Raises the order updated event.
        /// </summary>
        /// <param name="instanceId">The instance id.</param>
        /// <param name="orderId">The order id.</param>
        public void RaiseOrderUpdatedEvent(Guid instanceId, Int64 orderId)
        {
            try
            {
                if (this.OnOrderUpdated != null)
                {
                    OrderEventArgs args = new OrderEventArgs(instanceId, orderId);
                    this.OnOrderUpdated(this, args);
                }
            }
            catch (Exception exp)
            {
                LogMessage(orderId, "Expection raised when raising an OrderUpdatedEvent:" + exp.ToString());
            }
        }

        /// <summary>
        /// Raises the order fraud event.
        /// </summary>
        /// <param name="instanceId">The instance id.</param>
        /// <param name="orderId">The order id.</param>
        public void RaiseOrderFraudEvent(Guid instanceId, Int64 orderId)
        {
            try
            {
                if (this.OnOrderFraud != null)
                {
                    OrderEventArgs args = new OrderEventArgs(instanceId, orderId);
                    this.OnOrderFraud(this, args);
                }
            }
            catch (Exception exp)
            {
                LogMessage(orderId, "Expection raised when raising an OrderFraudEvent:" + exp.ToString());
            }
        }

        /// <summary>
        /// Raises the order captured event.
        /// </summary>
        /// <param name="instanceId">The instance id.</param>
        /// <param name="orderId">The order id.</param>
        public void RaiseOrderCapturedEvent(Guid instanceId, Int64 orderId)
        {
            try
            {
                if (this.OnOrderCaptured != null)
                {
                    OrderEventArgs args = new OrderEventArgs(instanceId, orderId);
                    this.OnOrderCaptured(this, args);
                }
            }
            catch (Exception exp)
            {
                LogMessage(orderId, "Expection raised when raising an OrderCapturedEvent:" + exp.ToString());
            }
        }

        /// <summary>
        /// Captures the order.
        /// </summary>
        /// <param name="orderId">The order id.</param>
        public void CaptureOrder(Int64 orderId)
        {
            // As in UpdateOrder, OrderId is set even if the capture fails.
            this._orderId = orderId;
            
            try
            {

                EkCMS.Commerce.IOrderManager orderMgr = EkCMS.ObjectFactory.GetOrderManager(this.RequestInformation);

                if (orderMgr != null)
                {
                    // Capture errors are logged and thrown again, so the workflow does not go on
                    // as if the payment were captured.
                    orderMgr.Capture(orderId);
                }
            }

            catch (Exception exp)
            {
                LogMessage(orderId, "Expection raised when capturing an order:" + exp.ToString());
                throw;
            }
        }

        /// <summary>
        /// Voids the order.
        /// </summary>
        /// <param name="orderId">The order id.</param>
        public void VoidOrder(Int64 orderId)
        {
            // As in UpdateOrder, OrderId is set even if the void fails.
            this._orderId = orderId;
            try
            {

                EkCMS.Commerce.IOrderManager orderMgr = EkCMS.ObjectFactory.GetOrderManager(this.RequestInformation);

                if (orderMgr != null)
                {
                    orderMgr.Void(orderId);
                }
            }

            catch (Exception exp)
            {
                
                // The logged text says "cancelling" because voiding is the payment side of a
                // cancellation.
                LogMessage(orderId, "Expection raised when cancelling an order:" + exp.ToString());
            }
        }

        /// <summary>
        /// Mark payment as settled for the given order.
        /// </summary>
        /// <param name="orderId">The order id.</param>
        public void MarkPaymentAsSettled(Int64 orderId)
        {
            this._orderId = orderId;
            try
            {

                EkCMS.Commerce.IOrderManager orderMgr = EkCMS.ObjectFactory.GetOrderManager(this.RequestInformation);

                if (orderMgr != null)
                {
                    // Errors here are logged and swallowed like the capture and void calls.
                    orderMgr.MarkPaymentAsSettled(orderId);
                }
            }

            catch (Exception exp)
            {

                LogMessage(orderId, "Expection raised when marking payment as settled:" + exp.ToString());
            }
        }

        /// <summary>
        /// Gets the current order.
        /// </summary>
        /// <param name="orderId">The order id.</param>
        /// <returns></returns>
        public EkCMS.Commerce.OrderData GetOrder(Int64 orderId)
        {
            // Unlike the other methods there is no try/catch, so lookup errors reach the workflow.
            EkCMS.Commerce.IOrderManager orderManager = EkCMS.ObjectFactory.GetOrderManager(this.RequestInformation);
            return orderManager.GetItem(orderId);
        }

        /// <summary>
        /// Determines whether the process is pending.
        /// </summary>
        /// <param name="orderId">The order id.</param>
        /// <returns>
        ///   <c>true</c> if [is process pending] [the specified order id]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsProcessPending(Int64 orderId)
        {
            // Fraud, Shipped, Completed and Cancelled are treated as final; every other status
            // counts as still pending.
            EkCMS.Commerce.IOrderManager orderManager = EkCMS.ObjectFactory.GetOrderManager(this.RequestInformation);

            // When no order manager is available the method falls through and reports the order as
            // pending.
            if (orderManager != null)
            {
                EkCMS.Commerce.OrderData order = orderManager.GetItem(orderId);

                if (order.Status == EkCommon.EkEnumeration.OrderStatus.Fraud ||  order.Status == EkCommon.EkEnumeration.OrderStatus.Shipped || order.Status == EkCommon.EkEnumeration.OrderStatus.Completed || order.Status == EkCommon.EkEnumeration.OrderStatus.Cancelled)
                {
                    return false;
                }
            }

            // The default is true, so an order is only treated as finished when one of the four
            // final statuses is read.
            return true;
        }

        /// <summary>
        /// Logs the message.
        /// </summary>
        /// <param name="orderid">The orderid.</param>
        /// <param name="message">The message.</param>
        private void LogMessage(Int64 orderid, string message)
        {
            // This runs inside the callers' catch blocks, so an exception thrown here is not
            // caught by them and leaves the calling method.
            EkCMS.Commerce.OrderData currentOrderData = null;

            // The order is looked up again so that the log entry carries the client IP stored with
            // the order; an unknown order leaves it out.
            EkCMS.Commerce.IOrderManager orderMgr = EkCMS.ObjectFactory.GetOrderManager(this.RequestInformation);
            if (orderMgr != null)
            {
                currentOrderData = orderMgr.GetItem(orderid);
            }

            System.Collections.Generic.Dictionary<string, object> extendedProperties = new System.Collections.Generic.Dictionary<string, object>();

            // These keys become the extended properties of the entry written under the
            // "CommerceOrder" category.
            extendedProperties.Add("UserId", this.RequestInformation.UserId);
            if (currentOrderData != null)
            {
                extendedProperties.Add("IPAddress", currentOrderData.ClientIP);
            }
            extendedProperties.Add("OrderId", orderid);

            EkInstrumentation.Log.WriteMessage(message, "CommerceOrder", extendedProperties);
        }

        #endregion
    }
    #endregion

}
