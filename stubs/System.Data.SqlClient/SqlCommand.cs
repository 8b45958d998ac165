// Replacement of SQL Server's client (System.Data.SqlClient): the command runs on PostgreSQL
// through Npgsql. Text is sent as written with its parameters by name; a stored procedure is
// called as the PostgreSQL function of that name in named notation.
namespace System.Data.SqlClient
{
    using System.Collections.Generic;
    using System.Data.Common;
    using Npgsql;

    public sealed class SqlCommand : DbCommand
    {
        private readonly SqlParameterCollection parameters = new SqlParameterCollection();

        public SqlCommand(string commandText, SqlConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public override string CommandText { get; set; }

        public override int CommandTimeout { get; set; } = 30;

        public override CommandType CommandType { get; set; } = CommandType.Text;

        public new SqlConnection Connection { get; set; }

        public new SqlParameterCollection Parameters
        {
            get { return parameters; }
        }

        public new SqlTransaction Transaction { get; set; }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection
        {
            get { return Connection; }
            set { Connection = (SqlConnection)value; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return parameters; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return Transaction; }
            set { Transaction = (SqlTransaction)value; }
        }

        public override void Cancel()
        {
        }

        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return new SqlParameter();
        }

        /// <summary>
        /// A stored procedure's output parameters take the columns of its first row.
        /// </summary>
        public override int ExecuteNonQuery()
        {
            using (NpgsqlCommand command = Build())
            {
                if (CommandType != CommandType.StoredProcedure)
                {
                    return command.ExecuteNonQuery();
                }
                using (NpgsqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        ReadOutputs(reader);
                    }
                    return reader.RecordsAffected;
                }
            }
        }

        public override object ExecuteScalar()
        {
            using (NpgsqlCommand command = Build())
            {
                return command.ExecuteScalar();
            }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return Build().ExecuteReader(behavior);
        }

        private NpgsqlCommand Build()
        {
            NpgsqlCommand command = new NpgsqlCommand();
            command.Connection = Connection.Inner;
            command.Transaction = Transaction == null ? null : Transaction.Inner;
            command.CommandTimeout = CommandTimeout;
            if (CommandType == CommandType.StoredProcedure)
            {
                // Null values are left out, as SQL Server's client does, so the function's
                // DEFAULT applies; output parameters are read back from the result instead.
                // Names are folded to lower case, as PostgreSQL does for the function's own, and
                // quoted so that a name such as "timestamp" is taken as a name.
                List<string> arguments = new List<string>();
                foreach (SqlParameter parameter in parameters)
                {
                    if (parameter.Value == null || parameter.Direction == ParameterDirection.Output || parameter.Direction == ParameterDirection.ReturnValue)
                    {
                        continue;
                    }
                    command.Parameters.Add(parameter.ToNpgsql(null));
                    arguments.Add(string.Format("\"{0}\" => ${1}", parameter.ParameterName.TrimStart('@').ToLowerInvariant(), command.Parameters.Count));
                }
                command.CommandText = string.Format("SELECT * FROM {0}({1})", CommandText, string.Join(", ", arguments));
            }
            else
            {
                command.CommandText = CommandText;
                foreach (SqlParameter parameter in parameters)
                {
                    command.Parameters.Add(parameter.ToNpgsql(parameter.ParameterName.TrimStart('@')));
                }
            }
            return command;
        }

        private void ReadOutputs(NpgsqlDataReader reader)
        {
            foreach (SqlParameter parameter in parameters)
            {
                if (parameter.Direction == ParameterDirection.Input)
                {
                    continue;
                }
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    if (string.Equals(reader.GetName(i), parameter.ParameterName.TrimStart('@'), StringComparison.OrdinalIgnoreCase))
                    {
                        parameter.Value = reader.GetValue(i);
                    }
                }
            }
        }
    }
}
