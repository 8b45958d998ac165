/*
 * Drives two orders through the ordering workflow and prints what came of them. Main first notes
 * the highest log id. StartOrder then creates one workflow per order and raises its received
 * event. For order 1001, Main lists the events the workflow waits for, raises shipped and then
 * processed, and checks whether the workflow can still be found. Last, it prints each order's
 * status and the log lines written since the mark. Query is the only database access in this file
 * and returns the first column of every row.
 */
namespace Jallavik.Example
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using Jallavik.Cms;
    using Jallavik.Workflow.Runtime;

    /// <summary>
    /// A host that does the caller's part: it runs two of the schema's orders through the ordering
    /// workflow (1001 with tangible items, 1002 a download) and prints what came of them.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // What .NET Framework did from machine.config.
            DbProviderFactories.RegisterFactory("System.Data.SqlClient", SqlClientFactory.Instance);
            TraceConfiguration.Register();

            // The mark is taken before any workflow starts, so the listing at the end shows only
            // rows written in this run. COALESCE yields 0 for an empty log table, and the
            // aggregate always returns one row, so [0] exists.
            long logMark = Convert.ToInt64(Query("SELECT COALESCE(max(logid), 0) FROM log", 0L)[0]);
            long tangibleOrder = 1001;
            long downloadOrder = 1002;

            Guid tangibleWorkflow = StartOrder(tangibleOrder);
            // The download order's workflow id is not kept; that order is checked only through its
            // status at the end.
            StartOrder(downloadOrder);

            Console.WriteLine("Order {0} waits for: {1}", tangibleOrder, string.Join(", ", WorkflowHandler.GetOrderEventQueue(tangibleWorkflow)));
            WorkflowHandler.RaiseEventOnWorkflow(tangibleWorkflow, "RaiseOrderShippedEvent", tangibleOrder);
            Console.WriteLine("Order {0} waits for: {1}", tangibleOrder, string.Join(", ", WorkflowHandler.GetOrderEventQueue(tangibleWorkflow)));
            WorkflowHandler.RaiseEventOnWorkflow(tangibleWorkflow, "RaiseOrderProcessedEvent", tangibleOrder);
            // Prints True when GetWorkflow returns null for the id after the processed event.
            Console.WriteLine("Order {0} workflow ended: {1}", tangibleOrder, WorkflowHandler.GetWorkflow(tangibleWorkflow) == null);

            foreach (long orderId in new[] { tangibleOrder, downloadOrder })
            {
                Console.WriteLine("Order {0}: {1}", orderId, WorkflowHandler.GetOrderingService().GetOrder(orderId).Status);
            }
            Console.WriteLine("Logged:");
            foreach (object message in Query("SELECT orderid || ': ' || message FROM log WHERE logid > @mark AND orderid IS NOT NULL ORDER BY logid", logMark))
            {
                Console.WriteLine("  " + message);
            }
        }

        private static Guid StartOrder(long orderId)
        {
            Dictionary<string, object> namedArgumentValues = new Dictionary<string, object>();
            namedArgumentValues.Add("RequestInformation", ObjectFactory.GetRequestInfoProvider().GetRequestInformation());
            Guid workflowId = WorkflowHandler.StartOrderingWorkflow(namedArgumentValues);
            WorkflowHandler.RaiseEventOnWorkflow(workflowId, "RaiseOrderReceivedEvent", orderId);
            return workflowId;
        }

        private static List<object> Query(string sql, long mark)
        {
            List<object> values = new List<object>();
            using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["Jallavik.DbConnection"].ConnectionString))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                // Every call adds @mark, whether or not the SQL uses it; the first query in Main
                // ignores it.
                command.Parameters.Add(new SqlParameter("@mark", mark));
                connection.Open();
                using (DbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        values.Add(reader.GetValue(0));
                    }
                }
            }
            return values;
        }
    }
}
