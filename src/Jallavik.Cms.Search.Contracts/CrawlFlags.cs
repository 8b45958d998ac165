/*
 * Reads and writes pending-crawl flags in a SQL Server database through stored procedures, opening
 * a new connection for each call and disposing it afterwards. Get runs get_pending_crawls and maps
 * the first returned row's three bit columns to CrawlType keys. Set and Reset both run
 * set_pending_crawls and treat the CrawlType argument as a bit mask: Set sends true and Reset
 * sends false for each selected kind, and both send DBNull for the kinds not selected. Instances
 * come only from Create, which stores the connection string without checking it.
 */
namespace Jallavik.Cms.Search.Contracts
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;

    public class CrawlFlags
    {
        private const string SetCrawlFlagsProcedure = "set_crawl_flags";
        private const string GetCrawlFlagsProcedure = "get_crawl_flags";

        private string connectionString;

        private CrawlFlags(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public static CrawlFlags Create(string connectionString)
        {
            return new CrawlFlags(connectionString);
        }

        public Dictionary<CrawlType, bool> Get()
        {
            return this.Get(false);
        }

        public Dictionary<CrawlType, bool> Get(bool reset)
        {
            Dictionary<CrawlType, bool> crawlTypes = new Dictionary<CrawlType, bool>();

            using (SqlConnection sqlConnection = new SqlConnection(this.connectionString))
            {
                using (SqlCommand sqlCommand = sqlConnection.CreateCommand())
                {
                    sqlCommand.CommandType = CommandType.StoredProcedure;
                    sqlCommand.CommandText = "get_pending_crawls";
                    sqlCommand.Parameters.Add("@reset", SqlDbType.Bit).Value = reset;

                    sqlConnection.Open();

                    using (IDataReader reader = sqlCommand.ExecuteReader())
                    {
                        // Only the first row is read. When the procedure returns no rows the
                        // dictionary comes back empty, so callers can't assume the three keys
                        // exist.
                        if (reader.Read())
                        {
                            // Unboxing with (bool) throws InvalidCastException if a column holds
                            // DBNull, so each of the three columns must be non-null in the first
                            // row.
                            crawlTypes.Add(CrawlType.Content, (bool)reader["pending_content_crawl"]);
                            crawlTypes.Add(CrawlType.CommunityGroups, (bool)reader["pending_group_crawl"]);
                            crawlTypes.Add(CrawlType.Users, (bool)reader["pending_user_crawl"]);
                        }
                    }
                }
            }

            return crawlTypes;
        }

        /// <summary>
        /// All three parameters are always added, each set to true or DBNull. For example, Content
        /// | Users sends true for content and user and DBNull for group, and CrawlType.None-style
        /// zero sends DBNull for all three.
        /// </summary>
        public void Set(CrawlType crawlType)
        {
            using (SqlConnection sqlConnection = new SqlConnection(this.connectionString))
            {
                using (SqlCommand sqlCommand = sqlConnection.CreateCommand())
                {
                    sqlCommand.CommandText = "set_pending_crawls";
                    sqlCommand.CommandType = CommandType.StoredProcedure;

                    // A non-zero AND means the Content bit is set in the mask, whatever other bits
                    // are set with it.
                    if ((crawlType & CrawlType.Content) != 0)
                    {
                        sqlCommand.Parameters.Add("@is_content_crawl_pending", SqlDbType.Bit).Value = true;
                    }
                    else
                    {
                        sqlCommand.Parameters.Add("@is_content_crawl_pending", SqlDbType.Bit).Value = DBNull.Value;
                    }

                    if ((crawlType & CrawlType.CommunityGroups) != 0)
                    {
                        sqlCommand.Parameters.Add("@is_group_crawl_pending", SqlDbType.Bit).Value = true;
                    }
                    else
                    {
                        sqlCommand.Parameters.Add("@is_group_crawl_pending", SqlDbType.Bit).Value = DBNull.Value;
                    }

                    if ((crawlType & CrawlType.Users) != 0)
                    {
                        sqlCommand.Parameters.Add("@is_user_crawl_pending", SqlDbType.Bit).Value = true;
                    }
                    else
                    {
                        sqlCommand.Parameters.Add("@is_user_crawl_pending", SqlDbType.Bit).Value = DBNull.Value;
                    }

                    // The connection is opened only after every parameter is added, so it stays
                    // open just for the single ExecuteNonQuery.
                    sqlConnection.Open();
                    sqlCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Which of the three parameters get false depends on which bits CrawlType.All includes;
        /// any kind it leaves out is sent as DBNull.
        /// </summary>
        public void Reset()
        {
            this.Reset(CrawlType.All);
        }

        /// <summary>
        /// Mirrors Set parameter for parameter, but sends false for each selected kind; unselected
        /// kinds are sent as DBNull in the same way.
        /// </summary>
        public void Reset(CrawlType crawlType)
        {
            using (SqlConnection sqlConnection = new SqlConnection(this.connectionString))
            {
                using (SqlCommand sqlCommand = sqlConnection.CreateCommand())
                {
                    sqlCommand.CommandText = "set_pending_crawls";
                    sqlCommand.CommandType = CommandType.StoredProcedure;

                    if ((crawlType & CrawlType.Content) != 0)
                    {
                        sqlCommand.Parameters.Add("@is_content_crawl_pending", SqlDbType.Bit).Value = false;
                    }
                    else
                    {
                        sqlCommand.Parameters.Add("@is_content_crawl_pending", SqlDbType.Bit).Value = DBNull.Value;
                    }

                    if ((crawlType & CrawlType.CommunityGroups) != 0)
                    {
                        sqlCommand.Parameters.Add("@is_group_crawl_pending", SqlDbType.Bit).Value = false;
                    }
                    else
                    {
                        sqlCommand.Parameters.Add("@is_group_crawl_pending", SqlDbType.Bit).Value = DBNull.Value;
                    }

                    if ((crawlType & CrawlType.Users) != 0)
                    {
                        sqlCommand.Parameters.Add("@is_user_crawl_pending", SqlDbType.Bit).Value = false;
                    }
                    else
                    {
                        sqlCommand.Parameters.Add("@is_user_crawl_pending", SqlDbType.Bit).Value = DBNull.Value;
                    }

                    sqlConnection.Open();
                    sqlCommand.ExecuteNonQuery();
                }
            }
        }
    }
}
