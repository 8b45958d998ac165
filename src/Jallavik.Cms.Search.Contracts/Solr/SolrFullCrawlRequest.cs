/*
 * Full crawl request type; it adds nothing to its base.
 */
using System.Runtime.Serialization;
using Jallavik.Cms.Search.Contracts;

namespace Jallavik.Cms.Search.Contracts.Solr
{
    [DataContract]
    public class SolrFullCrawlRequest : SolrCrawlRequest { }
}
