/*
 * Result of a site registration: a success flag, an optional error code taken from the
 * SiteRegistrationErrorCode constants, and free-text details, plus a multi-line text form. The
 * constructor creates the details list, and its setter is private, so callers append to it rather
 * than replace it.
 */
using System.Collections.Generic;
using System.Text;

namespace Jallavik.Cms.Search.Contracts.Solr
{
    public class SolrSiteRegistrationResponse
    {
        public SolrSiteRegistrationResponse()
        {
            Details = new List<string>();
        }

        public bool Success { get; set; }
        public string ErrorCode { get; set; }
        public List<string> Details { get; private set; }

        /// <summary>
        /// Writes one line for success and one for the error code, showing "None" when it is null.
        /// A "Details:" header and one line per detail follow only if details exist. For example,
        /// Success false, ErrorCode CREATE_CORE_FAILED and no details gives exactly two lines.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();

            builder.AppendFormat("Site Registration Response | Success: {0}", Success).AppendLine();
            builder.AppendFormat("Error Code: {0}", ErrorCode ?? "None").AppendLine();
            if (Details.Count > 0)
            {
                builder.AppendLine("Details:");
                foreach (var detail in Details)
                {
                    builder.AppendLine(detail);
                }
            }

            return builder.ToString();
        }
    }

    /// <summary>
    /// Fixed string codes for the response's ErrorCode; compare against these constants rather than
    /// retyped text.
    /// </summary>
    public class SiteRegistrationErrorCode
    {
        public const string RequestValidationFailed = "REQUEST_VALIDATION_FAILED";
        public const string SearchSettingsFailed = "SEARCH_SETTINGS_FAILED";
        public const string CmsSettingsFailed = "CMS_SETTINGS_FAILED";
        public const string ClearCoreFailed = "CLEAR_CORE_FAILED";
        public const string CloneTemplateCoreFailed = "CLONE_CORE_FAILED";
        public const string CreateCoreFailed = "CREATE_CORE_FAILED";
        public const string RemoveOutputConnectorFailed = "REMOVE_OUTPUT_CONNECTOR_FAILED";
        public const string RemoveRepositoryConnectorFailed = "REMOVE_REPO_CONNECTOR_FAILED";
        public const string CreateOutputConnectorFailed = "CREATE_OUTPUT_CONNECTOR_FAILED";
        public const string CreateRepositoryConnectorFailed = "CREATE_REPO_CONNECTOR_FAILED";
        public const string CreateJobsFailed = "CREATE_JOBS_FAILED";
        public const string ManifoldSettingsFailed = "MANIFOLD_SETTINGS_FAILED";
        public const string RefreshTimersFailed = "REFRESH_TIMERS_FAILED";
        public const string StartJobsFailed = "START_JOBS_FAILED";
        public const string UpdateJobsFailed = "UPDATE_JOBS_FAILED";
        public const string DeleteSolrConfigurationFailed = "DELETE_SOLR_CONFIG_FAILED";
        public const string DeleteManifoldConfigurationFailed = "DELETE_MANIFOLD_CONFIG_FAILED";
        public const string DeleteCmsConfigurationFailed = "DELETE_CMS_CONFIG_FAILED";
        public const string AuxiliaryRegistrationFailed = "AUX_REG_FAILED";
        public const string GetMCFJobsCommandFailed="GET_MCF_JOBS_FAILED";
        public const string UpdateZookeeperCollectionCommandFailed = "UPDATE_ZOOKEEPER_CONFIG_FAILED";
        public const string CreateSolrCollectionCommandFailed = "CREATE_SOLR_COLLECTION_FAILED";
        public const string DeleteSolrCollectionCommandFailed = "DELETE_SOLR_COLLECTION_FAILED";
    }
}
