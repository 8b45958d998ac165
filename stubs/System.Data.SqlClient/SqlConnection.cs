// Replacement of SQL Server's client (System.Data.SqlClient): SQL Server cannot be had here, so
// the connection hands every call on to PostgreSQL through Npgsql. Only what the project calls.
namespace System.Data.SqlClient
{
    using System.Data.Common;
    using Npgsql;

    /// <summary>
    /// A SQL Server style connection string (Data Source/Server as host or host,port, Initial
    /// Catalog/Database, User ID, Password) translated for Npgsql.
    /// </summary>
    public sealed class SqlConnection : DbConnection
    {
        private readonly NpgsqlConnection inner = new NpgsqlConnection();
        private string connectionString = string.Empty;

        public SqlConnection()
        {
        }

        public SqlConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        internal NpgsqlConnection Inner
        {
            get { return inner; }
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value ?? string.Empty;
                inner.ConnectionString = Translate(connectionString);
            }
        }

        public override string Database
        {
            get { return inner.Database; }
        }

        public override string DataSource
        {
            get { return inner.DataSource; }
        }

        public override string ServerVersion
        {
            get { return inner.ServerVersion; }
        }

        public override ConnectionState State
        {
            get { return inner.State; }
        }

        public override void ChangeDatabase(string databaseName)
        {
            inner.ChangeDatabase(databaseName);
        }

        public override void Open()
        {
            inner.Open();
        }

        public override void Close()
        {
            inner.Close();
        }

        public new SqlCommand CreateCommand()
        {
            return new SqlCommand(string.Empty, this);
        }

        protected override DbCommand CreateDbCommand()
        {
            return CreateCommand();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new SqlTransaction(this, inner.BeginTransaction(isolationLevel));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                inner.Dispose();
            }
            base.Dispose(disposing);
        }

        private static string Translate(string connectionString)
        {
            // Only the host, port, database, user and password carry over to Npgsql; any other
            // keyword, such as Integrated Security or Connect Timeout, is dropped here, where SQL
            // Server's client would act on it.
            SqlConnectionStringBuilder source = new SqlConnectionStringBuilder(connectionString);
            NpgsqlConnectionStringBuilder target = new NpgsqlConnectionStringBuilder();
            string[] hostAndPort = source.DataSource.Split(',');
            if (hostAndPort[0].Trim().Length > 0)
            {
                target.Host = hostAndPort[0].Trim();
            }
            if (hostAndPort.Length > 1)
            {
                target.Port = int.Parse(hostAndPort[1].Trim());
            }
            target.Database = source.InitialCatalog;
            target.Username = source.Find("User ID");
            target.Password = source.Find("Password");
            return target.ConnectionString;
        }
    }

    /// <summary>
    /// Reads the server and database of a SQL Server style connection string.
    /// </summary>
    public sealed class SqlConnectionStringBuilder : DbConnectionStringBuilder
    {
        public SqlConnectionStringBuilder(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string DataSource
        {
            // Only these two keywords are read in this stub, while SQL Server's builder also takes
            // synonyms such as Address or Addr for the server.
            get { return Find("Data Source", "Server"); }
        }

        public string InitialCatalog
        {
            get { return Find("Initial Catalog", "Database"); }
        }

        internal string Find(params string[] keys)
        {
            foreach (string key in keys)
            {
                object value;
                if (TryGetValue(key, out value))
                {
                    return Convert.ToString(value);
                }
            }
            return string.Empty;
        }
    }

    public sealed class SqlTransaction : DbTransaction
    {
        private readonly SqlConnection connection;

        internal SqlTransaction(SqlConnection connection, NpgsqlTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        internal NpgsqlTransaction Inner { get; private set; }

        protected override DbConnection DbConnection
        {
            get { return connection; }
        }

        public override IsolationLevel IsolationLevel
        {
            get { return Inner.IsolationLevel; }
        }

        public override void Commit()
        {
            Inner.Commit();
        }

        public override void Rollback()
        {
            Inner.Rollback();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Inner.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Registered by the host under "System.Data.SqlClient" so DbProviderFactories finds it.
    /// </summary>
    public sealed class SqlClientFactory : DbProviderFactory
    {
        public static readonly SqlClientFactory Instance = new SqlClientFactory();

        private SqlClientFactory()
        {
        }

        /// <summary>
        /// Only connections come from this factory: the other Create methods keep
        /// DbProviderFactory's defaults and return null, whereas SQL Server's factory also makes
        /// commands, parameters and connection string builders.
        /// </summary>
        public override DbConnection CreateConnection()
        {
            return new SqlConnection();
        }
    }
}
