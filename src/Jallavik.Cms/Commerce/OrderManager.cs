/*
 * Reads and updates orders in the database named by the Jallavik.DbConnection connection string.
 * Every public method opens its own connection through OpenConnection, runs parameterized SQL and
 * disposes the connection before returning, so calls share no state but the connection string.
 * GetItem builds an order from two queries. Capture, Void and MarkPaymentAsSettled differ only in
 * the state text they pass to SetPaymentState. GetOrderMessage fills the stored message templates
 * with the order id.
 */
namespace Jallavik.Cms.Commerce
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data.Common;
    using System.Data.SqlClient;
    using Jallavik.Cms.Common;

    /// <summary>
    /// The orders of the Jallavik.DbConnection database (tables orders, order_items, products,
    /// order_payments and order_messages).
    /// </summary>
    public class OrderManager : IOrderManager
    {
        /// <summary>
        /// Read once in the constructor; each call builds a new connection from it.
        /// </summary>
        private readonly string _connectionString;

        /// <summary>
        /// The orders read and written do not depend on the requesting user, so the request
        /// information is not kept.
        /// </summary>
        public OrderManager(EkRequestInformation requestInformation)
        {
            // ConnectionStrings returns null for an unknown name, so a missing entry throws here,
            // when the manager is created, rather than at the first query.
            _connectionString = ConfigurationManager.ConnectionStrings["Jallavik.DbConnection"].ConnectionString;
        }

        public OrderData GetItem(long orderId)
        {
            using (SqlConnection connection = OpenConnection())
            {
                OrderData order = null;
                using (SqlCommand command = new SqlCommand(
                    "SELECT o.order_id, o.status, o.client_ip, o.customer_email, " +
                    "EXISTS (SELECT 1 FROM order_items i JOIN products p ON p.product_id = i.product_id " +
                    "WHERE i.order_id = o.order_id AND p.is_tangible) AS has_tangible_items " +
                    "FROM orders o WHERE o.order_id = @orderId", connection))
                {
                    command.Parameters.Add(new SqlParameter("@orderId", orderId));
                    using (DbDataReader reader = command.ExecuteReader())
                    {
                        // With no order row, null is returned and the payments query is not run.
                        if (!reader.Read())
                        {
                            return null;
                        }
                        order = new OrderData();
                        order.Id = reader.GetInt64(0);
                        // orders.status holds the enum's numbers; a number with no named member
                        // still converts and is kept as that number.
                        order.Status = (EkEnumeration.OrderStatus)reader.GetInt32(1);
                        // The as cast turns a NULL client_ip into null, whereas GetString at index
                        // 3 throws on a NULL customer_email, so that column must have a value.
                        order.ClientIP = reader["client_ip"] as string;
                        order.Customer = new CustomerData();
                        order.Customer.EmailAddress = reader.GetString(3);
                        // Computed in the query: true when at least one of the order's items joins
                        // to a product with is_tangible set.
                        order.HasTangibleItems = reader.GetBoolean(4);
                    }
                }

                // The first reader is closed when its using block ends, which lets the second
                // command run on the same connection. Payments is never null: an order without
                // payments gets an empty list, others get their rows in payment_id order.
                order.Payments = new List<OrderPaymentData>();
                using (SqlCommand command = new SqlCommand("SELECT payment_type FROM order_payments WHERE order_id = @orderId ORDER BY payment_id", connection))
                {
                    command.Parameters.Add(new SqlParameter("@orderId", orderId));
                    using (DbDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            OrderPaymentData payment = new OrderPaymentData();
                            payment.PaymentType = reader["payment_type"] as string;
                            order.Payments.Add(payment);
                        }
                    }
                }
                return order;
            }
        }

        /// <summary>
        /// fromWorkflow does not affect what is written. An unknown order id updates no row and
        /// raises no error, since the affected-row count is not checked.
        /// </summary>
        public void SetOrderStatus(long orderId, EkEnumeration.OrderStatus status, bool fromWorkflow)
        {
            using (SqlConnection connection = OpenConnection())
            using (SqlCommand command = new SqlCommand("UPDATE orders SET status = @status WHERE order_id = @orderId", connection))
            {
                command.Parameters.Add(new SqlParameter("@status", (int)status));
                command.Parameters.Add(new SqlParameter("@orderId", orderId));
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// As with SetOrderStatus, an order id with no row is left unchanged without error.
        /// </summary>
        public void SetOrderWorkflowId(long orderId, Guid workflowId)
        {
            using (SqlConnection connection = OpenConnection())
            using (SqlCommand command = new SqlCommand("UPDATE orders SET workflow_id = @workflowId WHERE order_id = @orderId", connection))
            {
                command.Parameters.Add(new SqlParameter("@workflowId", workflowId));
                command.Parameters.Add(new SqlParameter("@orderId", orderId));
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// True unless some item asks for more than its product has in stock: quantity 3 against 2
        /// units gives false, and 2 against 2 gives true. An order with no items, or an unknown id,
        /// also gives true.
        /// </summary>
        public bool ItemsInStock(long orderId)
        {
            using (SqlConnection connection = OpenConnection())
            using (SqlCommand command = new SqlCommand(
                "SELECT NOT EXISTS (SELECT 1 FROM order_items i JOIN products p ON p.product_id = i.product_id " +
                "WHERE i.order_id = @orderId AND i.quantity > p.units_in_stock)", connection))
            {
                command.Parameters.Add(new SqlParameter("@orderId", orderId));
                return (bool)command.ExecuteScalar();
            }
        }

        public void Capture(long orderId)
        {
            SetPaymentState(orderId, "Captured");
        }

        public void Void(long orderId)
        {
            SetPaymentState(orderId, "Voided");
        }

        public void MarkPaymentAsSettled(long orderId)
        {
            SetPaymentState(orderId, "Settled");
        }

        /// <summary>
        /// The stored subject and text of the message type with the token {OrderId} replaced by
        /// the order id; null when the message type has no stored text.
        /// </summary>
        public EmailMessageData GetOrderMessage(EkEnumeration.EmailMessageTypes messageType, long orderId)
        {
            using (SqlConnection connection = OpenConnection())
            using (SqlCommand command = new SqlCommand("SELECT subject, body FROM order_messages WHERE message_type = @messageType", connection))
            {
                // The enum member's name is the key, e.g. OrderShipped.
                command.Parameters.Add(new SqlParameter("@messageType", messageType.ToString()));
                using (DbDataReader reader = command.ExecuteReader())
                {
                    if (!reader.Read())
                    {
                        return null;
                    }
                    EmailMessageData message = new EmailMessageData();
                    // Only the first row read is used. Convert.ToString turns a NULL column into
                    // an empty string. Example: the subject "Order {OrderId} shipped" for order
                    // 1001 becomes "Order 1001 shipped"; every occurrence of the token is
                    // replaced.
                    message.Subject = Convert.ToString(reader["subject"]).Replace("{OrderId}", orderId.ToString());
                    message.Text = Convert.ToString(reader["body"]).Replace("{OrderId}", orderId.ToString());
                    return message;
                }
            }
        }

        /// <summary>
        /// Sets the state on every payment row of the order at once, without looking at the current
        /// state, so nothing here enforces an order of capture, void and settle.
        /// </summary>
        private void SetPaymentState(long orderId, string state)
        {
            using (SqlConnection connection = OpenConnection())
            using (SqlCommand command = new SqlCommand("UPDATE order_payments SET state = @state WHERE order_id = @orderId", connection))
            {
                command.Parameters.Add(new SqlParameter("@state", state));
                command.Parameters.Add(new SqlParameter("@orderId", orderId));
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns an open connection that the caller must dispose; every caller here does so with
        /// using.
        /// </summary>
        private SqlConnection OpenConnection()
        {
            SqlConnection connection = new SqlConnection(_connectionString);
            connection.Open();
            return connection;
        }
    }
}
