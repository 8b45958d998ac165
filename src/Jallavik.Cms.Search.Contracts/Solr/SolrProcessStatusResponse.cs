using System.Collections.Generic;

namespace Jallavik.Cms.Search.Contracts.Solr
{
    /// <summary>
    /// This class is used to send back to the WebService so that some information
    /// around any issues that we have when trying to communicate with a particular
    /// search node.
    /// </summary>
    public class SolrProcessStatusResponse
    {
        /// <summary>
        /// Defaults to success with an empty Details list; a failure must set Success false and an
        /// ErrorCode.
        /// </summary>
        public SolrProcessStatusResponse()
        {
            Details = new List<string>();
            Success = true;
        }

        public bool Success { get; set; }
        public string ErrorCode { get; set; }
        public List<string> Details { get; set; }
    }

    /// <summary>
    /// Error codes for SolrProcessStatusResponse.ErrorCode; the strings travel to callers, so
    /// changing one breaks code that matches on it.
    /// </summary>
    public class SolrProcessStatusResponseCode
    {
        /// <summary>
        /// Each value is distinct, so callers can tell connection, authorization, timeout, missing
        /// endpoint and unknown failures apart.
        /// </summary>
        public const string NoResponseException = "NO_RESPONSE_EXCEPTION"; // no response at all back from the service, could be a connection issue or firewall issue
        public const string UnauthorizedException = "NOT_AUTHORIZED_EXCEPTION"; // we have an unauthorized exception back from the service, the response is only when we are trying to communicate with the search agent and the agent responds appropriately
        public const string RequestTimeout = "REQUEST_TIMEOUT_EXCEPTION"; // the call to the service is taking longer than a particular time
        public const string NotFoundException = "ENDPOINT_NOT_FOUND_EXCEPTION"; // the service endpoint returns with a 404 error, this is the response back from the Search Agent
        public const string UnknownException = "UNKNOWN_ERROR"; // we have no idea what is going on with this service call
    }
}
