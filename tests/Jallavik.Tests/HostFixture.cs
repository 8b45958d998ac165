/*
 * Registers the SqlClient provider factory and the trace configuration once, then gives tests SQL
 * helpers that each run on a fresh connection. A test takes a log mark before it acts and reads
 * only the log rows written after it, so rows from earlier tests don't get in the way. Orders
 * creates order rows directly in the tables, starts the ordering workflow for them and reads back
 * their status and payment states. UseWorkflowType changes which workflow type the workflowtypes
 * table names, for the span of a using block.
 */
namespace Jallavik.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using Jallavik.Cms;
    using Jallavik.Cms.Common;
    using Jallavik.Workflow.Runtime;
    using Xunit;

    /// <summary>
    /// Does the host's two start-up lines once, before the first test; every test class shares
    /// it, so the tests run one at a time.
    /// </summary>
    public sealed class HostFixture
    {
        public HostFixture()
        {
            // Under .NET Core, provider factories are not registered from machine configuration,
            // so anything that asks DbProviderFactories for this invariant name would fail without
            // this line.
            DbProviderFactories.RegisterFactory("System.Data.SqlClient", SqlClientFactory.Instance);
            TraceConfiguration.Register();
        }

        public static string ConnectionString
        {
            get { return ConfigurationManager.ConnectionStrings["Jallavik.DbConnection"].ConnectionString; }
        }

        /// <summary>
        /// Returns the first column of the first row, null when no row comes back, and DBNull.Value
        /// when that column is NULL; each call opens and closes its own connection.
        /// </summary>
        public static object Scalar(string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                command.Parameters.AddRange(parameters);
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        public static long LogMark()
        {
            // COALESCE turns an empty log table into 0 rather than NULL, so Convert.ToInt64 always
            // gets a number and every row, whose logid is above 0, counts as written after the
            // mark.
            return Convert.ToInt64(Scalar("SELECT COALESCE(max(logid), 0) FROM log"));
        }

        /// <summary>
        /// The log rows written after the mark, oldest first, each with its categories in the
        /// order they were added.
        /// </summary>
        public static List<LogRow> LogRowsSince(long mark)
        {
            // The subquery joins each log row to its category names and orders them by categorylog
            // id; for example, categories added as Order then Payment come back as
            // "Order,Payment". A row with no categories gets NULL, which is stored as an empty
            // string.
            List<LogRow> rows = new List<LogRow>();
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("SELECT l.message, l.severity, l.userid, l.clientip, l.orderid, " +
                "(SELECT string_agg(c.categoryname, ',' ORDER BY cl.categorylogid) FROM categorylog cl JOIN category c ON c.categoryid = cl.categoryid WHERE cl.logid = l.logid) " +
                "FROM log l WHERE l.logid > @mark ORDER BY l.logid", connection))
            {
                command.Parameters.Add(new SqlParameter("@mark", mark));
                connection.Open();
                using (DbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        rows.Add(new LogRow
                        {
                            Message = reader.GetString(0),
                            Severity = reader.GetString(1),
                            UserId = reader.IsDBNull(2) ? (long?)null : reader.GetInt64(2),
                            ClientIP = reader.IsDBNull(3) ? null : reader.GetString(3),
                            OrderId = reader.IsDBNull(4) ? (long?)null : reader.GetInt64(4),
                            Categories = reader.IsDBNull(5) ? string.Empty : reader.GetString(5),
                        });
                    }
                }
            }
            return rows;
        }

        /// <summary>
        /// Sets the LogLevel switch as if the config file said so; null goes back to the file.
        /// Trace.Refresh drops the listeners the config file made, so they are put back.
        /// </summary>
        public static void SetLogLevel(string level)
        {
            TraceListener[] listeners = new TraceListener[Trace.Listeners.Count];
            Trace.Listeners.CopyTo(listeners, 0);
            // The handler sets a value only for the switch named LogLevel, and only when a level
            // is given; with null, every switch keeps what the config file says.
            EventHandler<InitializingSwitchEventArgs> handler = (sender, e) =>
            {
                if (level != null && e.Switch.DisplayName == "LogLevel")
                {
                    e.Switch.Value = level;
                }
            };
            // The handler is attached only for the length of Refresh, so switches created later
            // are not overridden.
            Switch.Initializing += handler;
            Trace.Refresh();
            Switch.Initializing -= handler;
            // Clearing before AddRange keeps the listeners from being doubled if Refresh created
            // any.
            Trace.Listeners.Clear();
            Trace.Listeners.AddRange(listeners);
        }
    }

    /// <summary>
    /// Orders of their own for each test, started the way a host starts them.
    /// </summary>
    public static class Orders
    {
        public const string CardPayment = "Jallavik.Cms.Commerce.CreditCardPayment";
        public const string CheckPayment = "Jallavik.Cms.Commerce.CheckPayment";
        public const string ClientIP = "198.51.100.7";
        public const string DefaultWorkflow = "Jallavik.Workflow.Commerce.OrderingSequentialWorkflow, Jallavik.Workflow";

        /// <summary>
        /// A new order of one product of the schema: the boots (tangible, 25 in stock) or the
        /// trail guide (a download). Its customer is customer{id}@example.com.
        /// </summary>
        public static long New(bool tangible, string paymentType, int quantity = 1)
        {
            // The new id is one more than the larger of the highest existing order_id and 100000;
            // with a highest id of 100420 the order gets 100421. The item and payment inserts take
            // that id from o, and product 501 is chosen when tangible is true, 502 otherwise.
            return Convert.ToInt64(HostFixture.Scalar(
                "WITH o AS (INSERT INTO orders (order_id, client_ip, customer_email) " +
                "SELECT id, @clientIp, 'customer' || id || '@example.com' FROM (SELECT GREATEST(max(order_id), 100000) + 1 AS id FROM orders) n RETURNING order_id), " +
                "i AS (INSERT INTO order_items (order_id, product_id, quantity) SELECT order_id, @productId, @quantity FROM o), " +
                "p AS (INSERT INTO order_payments (order_id, payment_type) SELECT order_id, @paymentType FROM o) " +
                "SELECT order_id FROM o",
                new SqlParameter("@clientIp", ClientIP), new SqlParameter("@productId", tangible ? 501L : 502L),
                new SqlParameter("@quantity", quantity), new SqlParameter("@paymentType", paymentType)));
        }

        public static string Customer(long orderId)
        {
            // Matches the e-mail address that New writes for the order.
            return "customer" + orderId + "@example.com";
        }

        public static Guid Start(long orderId)
        {
            Dictionary<string, object> namedArgumentValues = new Dictionary<string, object>();
            namedArgumentValues.Add("RequestInformation", ObjectFactory.GetRequestInfoProvider().GetRequestInformation());
            // The workflow is started with only the request information; the order id reaches it
            // afterwards through the order-received event, and the returned id is what later
            // events are raised on.
            Guid workflowId = WorkflowHandler.StartOrderingWorkflow(namedArgumentValues);
            WorkflowHandler.RaiseEventOnWorkflow(workflowId, "RaiseOrderReceivedEvent", orderId);
            return workflowId;
        }

        public static EkEnumeration.OrderStatus Status(long orderId)
        {
            return ObjectFactory.GetOrderManager(null).GetItem(orderId).Status;
        }

        public static string PaymentStates(long orderId)
        {
            // With no ORDER BY, the states follow the order in which the rows are scanned.
            return (string)HostFixture.Scalar("SELECT string_agg(state, ',') FROM order_payments WHERE order_id = @orderId", new SqlParameter("@orderId", orderId));
        }

        /// <summary>
        /// Names the type in the workflowtypes row until the result is disposed, then the default
        /// workflow again.
        /// </summary>
        public static IDisposable UseWorkflowType(string typeName)
        {
            // Dispose writes DefaultWorkflow back rather than whatever name was set before, so a
            // using block restores the default even if the test throws.
            SetWorkflowType(typeName);
            return new DefaultWorkflowType();
        }

        private static void SetWorkflowType(string typeName)
        {
            // There is no WHERE clause, so every row of workflowtypes gets the name.
            HostFixture.Scalar("UPDATE workflowtypes SET type_name = @typeName", new SqlParameter("@typeName", typeName));
        }

        private sealed class DefaultWorkflowType : IDisposable
        {
            public void Dispose()
            {
                SetWorkflowType(DefaultWorkflow);
            }
        }
    }

    public sealed class LogRow
    {
        public string Message;
        public string Severity;
        public long? UserId;
        public string ClientIP;
        public long? OrderId;
        public string Categories;
    }

    /// <summary>
    /// Test classes marked with the collection name "Jallavik" share a single HostFixture instance,
    /// and xUnit does not run tests of the same collection in parallel.
    /// </summary>
    [CollectionDefinition("Jallavik")]
    public class JallavikCollection : ICollectionFixture<HostFixture>
    {
    }
}
