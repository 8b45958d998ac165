/*
 * Enterprise Library trace listener that stores log entries in a database. Logger delivers entries
 * through TraceData, which checks the procedure names and calls ExecuteStoredProcedure; plain
 * strings arrive through Write and are first wrapped in an Information entry. Each entry opens its
 * own connection and transaction, calls the write-log procedure to get a new log id from its
 * output parameter, then calls the add-category procedure once per category with that id. It
 * commits only if every call succeeds.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Globalization;
using System.Security.Permissions;

using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners;

using System.Data.Common;

#endregion

namespace Jallavik.Cms.Instrumentation.TraceListeners {
    ///<summary>
    /// The <see cref="DatabaseTraceListener"/> provides the ability to write logging information 
    /// to a database. An instance of <see cref="DatabaseTraceListener"/> is created by the 
    /// tracing and logging configuration tooling.
    ///</summary>
    ///
    ///<remarks>
    /// The <see cref="DatabaseTraceListener"/> uses the provider named in the configured connection string
    /// (<see cref="DbProviderFactories"/>) to connect to the target database.
    /// The data for each log is written via a stored procedure (cms_WriteLog, or ecom_WriteLog when an
    /// order id is present) and the corresponding categories via (cms_AddCategory).
    ///</remarks>
    ///
    [ConfigurationElementType(typeof(CustomTraceListenerData))]
    public class DatabaseTraceListener : CustomTraceListener {
        /// <summary>
        /// Provider and connection come from the "Jallavik.DbConnection" connection string; the
        /// constructor throws if that entry is missing.
        /// </summary>
        private DbProviderFactory _providerFactory;
        private string _connection = string.Empty;
        /// <summary>
        /// Used instead of writeLogStoredProcName when the entry carries an OrderId extended
        /// property.
        /// </summary>
        private string ecom_writeLogStoredProcName = "ecom_WriteLog";
        private string writeLogStoredProcName = "cms_WriteLog";
        private string addCategoryStoredProcName = "cms_AddCategory";
        
        public DatabaseTraceListener() {
            ConnectionStringSettings connection = ConfigurationManager.ConnectionStrings["Jallavik.DbConnection"];
            _connection = connection.ConnectionString;
            _providerFactory = DbProviderFactories.GetFactory(connection.ProviderName);
        }
        public override void Write(string message) {
            // Wraps the raw text with event id 0, priority 0, Information severity, empty title
            // and an empty property bag. This path goes to the database without
            // ValidateParameters.
            LogEntry entry = new LogEntry(message, "", 0, 0, TraceEventType.Information, "", new Dictionary<string,object>());
            ExecuteStoredProcedure(entry);
        }

        /// <summary>
        /// Adds no line break; the text is stored exactly as Write stores it.
        /// </summary>
        public override void WriteLine(string message) {
            
            Write(message);
        }
        
        public override void TraceData(
            TraceEventCache eventCache,
            string source,
            TraceEventType eventType,
            int id,
            object data) {
            // LogEntry data is stored only if the procedure names are set, otherwise it is dropped
            // without error. Strings go through Write, and anything else falls to the base
            // listener's handling.
            if(data is LogEntry) {
                LogEntry logEntry = data as LogEntry;

                if(ValidateParameters(logEntry)) {
                    ExecuteStoredProcedure(logEntry);
                }
            }
            else if(data is string) {
                this.Write(data as string);
            }
            else {
                base.TraceData(eventCache, source, eventType, id, data);
            }
        }

        /// <summary>
        /// Attribute names this listener's configuration element may carry.
        /// </summary>
        protected override string[] GetSupportedAttributes() {
            return new string[] { 
                "formatter", 
                "writeLogStoredProcName", 
                "addCategoryStoredProcName", 
                "databaseInstanceName"
            };
        }

        //
        // Methods implemented by this class
        //

        private bool ValidateParameters(LogEntry logEntry) {
            // Returns false when either procedure name is null or empty, which makes TraceData
            // skip the entry.
            if(null == writeLogStoredProcName || writeLogStoredProcName.Length == 0) {
                return false;
            }

            if(null == addCategoryStoredProcName || addCategoryStoredProcName.Length == 0) {
                return false;
            }

            return true;
        }

        private void ExecuteStoredProcedure(LogEntry logEntry) {
            // A new connection is opened for every entry and closed in the finally block, even
            // when BeginTransaction or a procedure call throws.
            using(DbConnection connection = _providerFactory.CreateConnection()) {
                connection.ConnectionString = _connection;
                
                connection.Open();
                try {
                    // One transaction spans the log row and all its categories, and one command
                    // object is reused for both procedures.
                    using(DbTransaction transaction = connection.BeginTransaction()) {
                        using(DbCommand cmd = connection.CreateCommand()) {
                            try {
                                
                                long logID = ExecuteWriteLogStoredProcedure(logEntry, cmd, transaction);
                                ExecuteAddCategoryStoredProcedure(logEntry, logID, cmd, transaction);
                                
                                transaction.Commit();
                            }
                            catch {
                                // Rolling back before rethrowing means no log row is kept without
                                // its categories; the exception still reaches the caller.
                                transaction.Rollback();
                                throw;
                            }
                        }
                    }
                }
                finally {
                    connection.Close();
                }
            }
        }

        private long ExecuteWriteLogStoredProcedure(LogEntry logEntry, DbCommand cmd, DbTransaction transaction) {
            // Parameters are bound by name, so the procedures must declare these exact names.
            cmd.CommandText = writeLogStoredProcName;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = transaction;

            cmd.Parameters.Clear();
            cmd.Parameters.Add(new SqlParameter("eventID", logEntry.EventId));
            cmd.Parameters.Add(new SqlParameter("priority", logEntry.Priority));
            cmd.Parameters.Add(new SqlParameter("severity", logEntry.Severity.ToString()));
            cmd.Parameters.Add(new SqlParameter("title", logEntry.Title));
            cmd.Parameters.Add(new SqlParameter("timestamp", logEntry.TimeStamp));
            cmd.Parameters.Add(new SqlParameter("machineName", logEntry.MachineName));
            cmd.Parameters.Add(new SqlParameter("AppDomainName", logEntry.AppDomainName));
            cmd.Parameters.Add(new SqlParameter("ProcessID", logEntry.ProcessId));
            cmd.Parameters.Add(new SqlParameter("ProcessName", logEntry.ProcessName));
            // Brackets mark the thread name, so an unnamed thread is stored as "[]".
            cmd.Parameters.Add(new SqlParameter("ThreadName", "[" + logEntry.ManagedThreadName + "]"));
            cmd.Parameters.Add(new SqlParameter("Win32ThreadId", logEntry.Win32ThreadId));
            cmd.Parameters.Add(new SqlParameter("message", logEntry.Message));
            // Without a formatter, formattedmessage repeats the raw message.
            if(Formatter != null) {
                cmd.Parameters.Add(new SqlParameter("formattedmessage", Formatter.Format(logEntry)));
            }
            else {
                cmd.Parameters.Add(new SqlParameter("formattedmessage", logEntry.Message));
            }
            if(logEntry.ExtendedProperties.ContainsKey("UserId")) {
                // The stored value must be a boxed long; a boxed int throws InvalidCastException
                // on unboxing, which rolls back the whole entry. The same holds for OrderId below.
                cmd.Parameters.Add(new SqlParameter("UserId", (long)logEntry.ExtendedProperties["UserId"]));
            }
            if(logEntry.ExtendedProperties.ContainsKey("IPAddress")) {
                // The IPAddress property is passed under the parameter name ClientIP, with
                // whatever type it holds.
                cmd.Parameters.Add(new SqlParameter("ClientIP", logEntry.ExtendedProperties["IPAddress"]));
            }
            if(logEntry.ExtendedProperties.ContainsKey("OrderId")) {
                //Add OrderID only if it exists.
                cmd.Parameters.Add(new SqlParameter("OrderId", (long)logEntry.ExtendedProperties["OrderId"]));
                // Only the procedure changes here; every parameter bound above is still sent to
                // the order procedure.
                cmd.CommandText = ecom_writeLogStoredProcName;
            }
            // LogId is added last on purpose: the return statement reads it as the final
            // parameter, so any parameter added after it would be read instead.
            SqlParameter sqlParameter = new SqlParameter("LogId", SqlDbType.BigInt);
            sqlParameter.Direction = ParameterDirection.Output;
            cmd.Parameters.Add(sqlParameter);

            cmd.ExecuteNonQuery();

            return Convert.ToInt64(cmd.Parameters[cmd.Parameters.Count-1].Value, CultureInfo.InvariantCulture);
        }

        private void ExecuteAddCategoryStoredProcedure(LogEntry logEntry, long logID, DbCommand cmd, DbTransaction transaction) {
            cmd.CommandText = addCategoryStoredProcName;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = transaction;

            // Parameters are cleared on each pass so that each call sends exactly one category and
            // the log id. Example: categories ["Warning", "Orders"] make two calls with the same
            // logID. No categories means no calls, but the log row is still committed.
            foreach(string category in logEntry.Categories) {
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new SqlParameter("categoryName", category));
                cmd.Parameters.Add(new SqlParameter("logID", logID));

                cmd.ExecuteNonQuery();
            }

        }
    }
}
