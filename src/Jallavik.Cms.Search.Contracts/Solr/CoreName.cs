/*
 * Derives a short core name from a database server and database name, either given directly or
 * read from a SQL Server connection string's Data Source and Initial Catalog. The name is an MD5
 * hash of the lowercased text "jallavik" + server + database, cut down to 32 bits and written as
 * hex, so the same server and database always give the same name whatever their letter case.
 */
namespace Jallavik.Cms.Search.Contracts.Solr
{
    using System;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;

    public class CoreName
    {
        private static object sync = null;

        private static HashAlgorithm hashAlgorithm = null;

        static CoreName()
        {
            CoreName.sync = new object();
        }
        
        public CoreName(string connectionString)
        {
            this.Initialize(connectionString);
        }

        public CoreName(string dbServer, string dbName)
        {
            this.Initialize(dbServer, dbName);
        }

        public string DatabaseServer
        {
            get;
            private set;
        }

        public string DatabaseName
        {
            get;
            private set;
        }

        public string Name
        {
            get;
            private set;
        }

        /// <summary>
        /// SqlConnectionStringBuilder throws ArgumentException for a malformed connection string,
        /// so a bad string fails here in the constructor.
        /// </summary>
        private void Initialize(string connectionString)
        {
            SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder(connectionString);

            this.Initialize(sqlBuilder.DataSource, sqlBuilder.InitialCatalog);
        }

        private void Initialize(string databaseServer, string databaseName)
        {
            this.DatabaseServer = databaseServer;
            this.DatabaseName = databaseName;

            // Lower-casing makes the name case-insensitive, for example "jallaviksrvdb" from
            // server "SRV" and database "Db".
            this.Name = Hash(string.Format("jallavik{0}{1}", this.DatabaseServer, this.DatabaseName).ToLower());
        }

        /// <summary>
        /// A new MD5 instance is created for each call and disposed by the using declaration.
        /// Convert.ToString with base 16 writes lowercase hex without leading zeros, and a negative
        /// int as its eight-digit two's complement, so the name is one to eight hex digits: for
        /// example, 255 gives "ff" and -1 gives "ffffffff".
        /// </summary>
        private string Hash(string input)
        {
            using HashAlgorithm hasher = MD5.Create();
            byte[] inputBytes = Encoding.UTF8.GetBytes(input.ToCharArray());
            // MD5 always produces 16 bytes, so only four of them reach the name after the step
            // below.
            byte[] hashBytes = hasher.ComputeHash(inputBytes);

            // On a little-endian platform the reversal makes ToInt32 read the last four digest
            // bytes big-endian.
            if (System.BitConverter.IsLittleEndian)
            {
                hashBytes = hashBytes.Reverse().ToArray();
            }

            return Convert.ToString(BitConverter.ToInt32(hashBytes, 0), 16);
        }
    }
}
