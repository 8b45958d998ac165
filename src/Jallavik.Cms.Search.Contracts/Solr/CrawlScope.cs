/*
 * Distinguishes a full crawl from an incremental one.
 */
namespace Jallavik.Cms.Search.Contracts.Solr
{
    public enum CrawlScope
    {
        Full,
        Incremental
    }
}
