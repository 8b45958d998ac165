namespace Jallavik.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using Xunit;

    /// <summary>
    /// Does the host's two start-up lines once, before the first test; every test class shares
    /// it, so the tests run one at a time.
    /// </summary>
    public sealed class HostFixture
    {
        public HostFixture()
        {
            DbProviderFactories.RegisterFactory("System.Data.SqlClient", SqlClientFactory.Instance);
            TraceConfiguration.Register();
        }

        public static string ConnectionString
        {
            get { return ConfigurationManager.ConnectionStrings["Jallavik.DbConnection"].ConnectionString; }
        }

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
            return Convert.ToInt64(Scalar("SELECT COALESCE(max(logid), 0) FROM log"));
        }

        /// <summary>
        /// The log rows written after the mark, oldest first, each with its categories in the
        /// order they were added.
        /// </summary>
        public static List<LogRow> LogRowsSince(long mark)
        {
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
            EventHandler<InitializingSwitchEventArgs> handler = (sender, e) =>
            {
                if (level != null && e.Switch.DisplayName == "LogLevel")
                {
                    e.Switch.Value = level;
                }
            };
            Switch.Initializing += handler;
            Trace.Refresh();
            Switch.Initializing -= handler;
            Trace.Listeners.Clear();
            Trace.Listeners.AddRange(listeners);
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

    [CollectionDefinition("Jallavik")]
    public class JallavikCollection : ICollectionFixture<HostFixture>
    {
    }
}
