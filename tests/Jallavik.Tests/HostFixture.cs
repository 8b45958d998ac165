namespace Jallavik.Tests
{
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
    }

    [CollectionDefinition("Jallavik")]
    public class JallavikCollection : ICollectionFixture<HostFixture>
    {
    }
}
