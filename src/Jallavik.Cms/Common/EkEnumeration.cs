namespace Jallavik.Cms.Common
{
    public class EkEnumeration
    {
        /// <summary>
        /// The numbers are stored in orders.status, so they must not change.
        /// </summary>
        public enum OrderStatus
        {
            InProcess = 1,
            Shipped = 2,
            Completed = 3,
            Cancelled = 4,
            Fraud = 6
        }

        /// <summary>
        /// The names are the keys of order_messages.message_type.
        /// </summary>
        public enum EmailMessageTypes
        {
            OrderReceived,
            OrderCancelled,
            OrderShipped,
            OrderCompleted
        }
    }
}
