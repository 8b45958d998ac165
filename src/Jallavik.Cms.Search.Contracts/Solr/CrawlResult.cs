/*
 * Outcome states of a crawl, exchanged through data contract serialization by member name.
 */
using System.Runtime.Serialization;

namespace Jallavik.Cms.Search.Contracts.Solr
{
    [DataContract]
    public enum CrawlResult
    {
        [EnumMember]
        Started = 0,
        [EnumMember]
        Completed = 1,
        [EnumMember]
        Interupted = 2,
        [EnumMember]
        Error = 3
    }
}
