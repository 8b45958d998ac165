namespace Jallavik.Workflow.Services
{
    using System;
    using System.Workflow.Activities;

    /// <summary>
    /// Order event arguments.
    /// </summary>
    [Serializable]
    public class OrderEventArgs : ExternalDataEventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="instanceId">Instance Identifier.</param>
        /// <param name="orderId">Order Id.</param>
        public OrderEventArgs(Guid instanceId, long orderId)
            : base(instanceId)
        {
            // Orders are identified by a long id; the base constructor ties the event to the
            // workflow instance.
            this.orderId = orderId;
        }

        // our wrapped value.
        private long orderId;

        /// <summary>
        /// Gets or sets the order id.
        /// </summary>
        public long OrderId
        {
            get { return orderId; }
            set { orderId = value; }
        }
    }
}
