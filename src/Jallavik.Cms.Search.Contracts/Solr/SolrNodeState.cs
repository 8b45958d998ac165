/*
 * Reports one Solr node: its host, Solr and Manifold endpoints, a job state for each of three
 * crawl kinds, a leader flag and a status response. SolrNodeStatusResponse carries a success flag,
 * an error code and detail lines, and SolrNodeStatusResponseCode lists the error code strings,
 * including codes for calls to a peer's admin service.
 */
namespace Jallavik.Cms.Search.Contracts.Solr
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using Jallavik.Cms.Search;
    
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "This instance is created via de-serialization.")]
    [DataContract]
    public class SolrNodeState
    {
        /// <summary>
        /// Fills all three job states and the status response and sets IsLeader to false. The
        /// DataContractSerializer does not run this constructor, so a member missing from the data
        /// deserializes as null.
        /// </summary>
        public SolrNodeState()
        {
            ContentJobState= new JobState();
            UserJobState = new JobState(); 
            CommunityGroupJobState = new JobState();
            SolrNodeStatusResponse = new SolrNodeStatusResponse();
            IsLeader = false;
        }

        [DataMember]
        public string Host { get; set; }

        [DataMember]
        public string SolrEndpoint { get; set; }

        [DataMember]
        public string ManifoldEndpoint { get; set; }

        [DataMember]
        public JobState ContentJobState { get; set; }

        [DataMember]
        public JobState UserJobState { get; set; }

        [DataMember]
        public JobState CommunityGroupJobState { get; set; }
		
        [DataMember]
        public bool IsLeader {get; set; }
	
        [DataMember]
        public SolrNodeStatusResponse SolrNodeStatusResponse { get; set; } 
    }

    /// <summary>
    /// Success starts true, so code recording a failure must set it to false itself; setting
    /// ErrorCode or adding Details alone leaves the response reading as a success.
    /// </summary>
    public class SolrNodeStatusResponse
    {
        public SolrNodeStatusResponse()
        {
            Details = new System.Collections.Generic.List<string>();
            Success = true;
        }

        public bool Success { get; set; }
        public string ErrorCode { get; set; }
        public System.Collections.Generic.List<string> Details { get; set; }
    }

    /// <summary>
    /// The five codes before the peer codes, and GenericException, use the same strings as
    /// CoreStateResponseStatusCode. The five PeerAdminService_ codes add outcomes for no response,
    /// unauthorized, timeout, endpoint not found and unknown errors.
    /// </summary>
    public class SolrNodeStatusResponseCode
    {
        public const string ConfigurationException = "CONFIGURATION_EXCEPTION";
        public const string ConfigurationNotFoundException = "CONFIGURATION_NOTFOUND_EXCEPTION";
        public const string SettingsNotFoundException = "SETTINGS_NOTFOUND_EXCEPTION";
        public const string JobNotFoundException = "JOB_NOTFOUND_EXCEPTION";
        public const string ManifoldResponseException = "MANIFOLD_RESPONSE_EXCEPTION";
        public const string PeerAdminService_NoResponseException = "NO_RESPONSE_EXCEPTION";
        public const string PeerAdminService_UnauthorizedException = "NOT_AUTHORIZED_EXCEPTION";
        public const string PeerAdminService_RequestTimeout = "REQUEST_TIMEOUT_EXCEPTION";
        public const string PeerAdminService_NotFoundException = "ENDPOINT_NOT_FOUND_EXCEPTION";
        public const string PeerAdminService_UnknownException = "PEER_ADMIN_SERVICE_UNKNOWN_EXCEPTION";
        public const string GenericException = "UNKNOWN_ERROR";
    }
}
