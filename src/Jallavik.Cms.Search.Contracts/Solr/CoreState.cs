/*
 * Reports the state of one search core as a data contract: its name, Solr and Manifold
 * configuration, crawl interval, one job state for each of three crawl kinds, and a response
 * status. CoreStateResponseStatus carries a success flag, an error code and detail lines, and
 * CoreStateResponseStatusCode lists the error code strings.
 */
namespace Jallavik.Cms.Search.Contracts.Solr
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Jallavik.Cms.Search;

    [DataContract]
    public class CoreState 
    {
        /// <summary>
        /// Fills every nested object, so a newly constructed instance has no null reference member
        /// except CoreName. The DataContractSerializer does not run constructors, so after
        /// deserialization a member missing from the data stays null.
        /// </summary>
        public CoreState()
        {
            SolrConfigurationData = new SolrConfigurationData();
            ManifoldConfigurationData = new ManifoldConfigurationData();
            ContentJobState = new JobState();
            UserJobState = new JobState();
            CommunityGroupJobState = new JobState();
            CoreStateResponseStatus = new CoreStateResponseStatus();
        }

        [DataMember]
        public string CoreName { get; set; }
	
        [DataMember]
        public SolrConfigurationData SolrConfigurationData { get; set;}

        [DataMember]
        public ManifoldConfigurationData ManifoldConfigurationData { get; set;}

        [DataMember]
        public TimeSpan CrawlInterval { get; set; }
                
        [DataMember]
        public JobState ContentJobState { get; set; }

        [DataMember]
        public JobState UserJobState { get; set; }

        [DataMember]
        public JobState CommunityGroupJobState { get; set; }

        [DataMember]
        public CoreStateResponseStatus CoreStateResponseStatus { get;set;}

    }

    /// <summary>
    /// Has no DataContract attribute, so when serialized as a member it is treated as a plain type
    /// and all of its public read/write properties are included.
    /// </summary>
    public class CoreStateResponseStatus
    {
        public CoreStateResponseStatus()
        {
            Details = new List<string> ();
        }
        /// <summary>
        /// Starts false, unlike SolrNodeStatusResponse and SolrClusterStatusResponse, which start
        /// with Success true.
        /// </summary>
        public bool Success { get; set;}
        public string ErrorCode { get; set; }
        public List<string> Details { get; set; }
      
    }

    /// <summary>
    /// SolrNodeStatusResponseCode repeats these same strings and adds peer codes, so a code string
    /// alone does not show which of the two classes produced it.
    /// </summary>
    public class CoreStateResponseStatusCode
    {
        public const string ConfigurationException = "CONFIGURATION_EXCEPTION";
        public const string ConfigurationNotFoundException = "CONFIGURATION_NOTFOUND_EXCEPTION";
        public const string SettingsNotFoundException = "SETTINGS_NOTFOUND_EXCEPTION";
        public const string JobNotFoundException = "JOB_NOTFOUND_EXCEPTION";
        public const string ManifoldResponseException = "MANIFOLD_RESPONSE_EXCEPTION";
        public const string GenericException = "UNKNOWN_ERROR";
    }
}
