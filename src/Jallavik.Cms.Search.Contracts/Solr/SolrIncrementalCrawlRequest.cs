/*
 * Incremental crawl request whose only addition is a serialized Delayed flag, false by default.
 */
using System.Runtime.Serialization;
using Jallavik.Cms.Search.Contracts;

namespace Jallavik.Cms.Search.Contracts.Solr
{
    [DataContract]
    public class SolrIncrementalCrawlRequest : SolrCrawlRequest
    {
        [DataMember]
        public bool Delayed { get; set; }
    }
}
