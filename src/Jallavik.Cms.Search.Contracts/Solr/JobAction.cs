using System.Runtime.Serialization;

namespace Jallavik.Cms.Search.Contracts.Solr
{
    /// <summary>
    /// Represents the action a Manifold job is supposed to perform
    /// </summary>
    [DataContract]
    public enum JobAction
    {
        /// <summary>
        /// No Action.
        /// </summary>
        [EnumMember]
        Idle = 0,

        /// <summary>
        /// Initiate Incremental Crawl
        /// </summary>
        [EnumMember]
        IncrementalCrawl,

        /// <summary>
        /// Initiate Full Crawl
        /// </summary>
        [EnumMember]
        FullCrawl
    }
}
