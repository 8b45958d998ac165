/*
 * SolrCrawlRequest names a core and a CrawlType as optional data contract members.
 * SolrCrawlResponse is a data contract with no members, so a serialized instance carries no data.
 */
namespace Jallavik.Cms.Search.Contracts.Solr
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "This instance is created via de-serialization.")]
    [DataContract]
    public class SolrCrawlRequest
    {
        [DataMember]
        public string CoreName { get; set; }

        [DataMember]
        public CrawlType CrawlType { get; set; }
    }

    [SuppressMessage("Microsoft.Design", "CA1052:StaticHolderTypesShouldBeSealed", Justification = "This instance is created via de-serialization.")]
    [DataContract]
    public class SolrCrawlResponse
    {
    }
}
