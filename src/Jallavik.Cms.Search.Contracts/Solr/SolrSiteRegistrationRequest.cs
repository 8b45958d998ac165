/*
 * Settings for registering a site with search: connection strings, asset paths, crawl interval, an
 * auxiliary flag, and nested query, completion, crawl filter and blob storage settings.
 */
namespace Jallavik.Cms.Search.Contracts.Solr
{
    public class SolrSiteRegistrationRequest
    {
        public SolrSiteRegistrationRequest()
        {
            IsAuxilaryRegistration = false;
        }

        /// <summary>
        /// Copies strings, numbers and the flag directly. Each nested settings object is passed to
        /// its own type's constructor, so the copy holds new instances of them rather than the
        /// source's references. A null request throws a NullReferenceException on the first
        /// property read.
        /// </summary>
        public SolrSiteRegistrationRequest(SolrSiteRegistrationRequest request)
        {
            ConnectionString = request.ConnectionString;
            SiteConnectionString = request.SiteConnectionString;
            PublicAssetsPath = request.PublicAssetsPath;
            PrivateAssetsPath = request.PrivateAssetsPath;
            CrawlInterval = request.CrawlInterval;
            IsAuxilaryRegistration = request.IsAuxilaryRegistration;
            CrawlFilter = new CrawlFilter(request.CrawlFilter);
            QueryConfiguration = new SolrQueryData(request.QueryConfiguration);
            QueryCompletionConfiguration = new QueryPropositionSettings(request.QueryCompletionConfiguration);
            BlobStorageData = new SolrBlobStorageData(request.BlobStorageData);
        }

        public string ConnectionString { get; set; }
        public string SiteConnectionString { get; set; }
        public string PublicAssetsPath { get; set; }
        public string PrivateAssetsPath { get; set; }
        public int CrawlInterval { get; set; }

        public SolrQueryData QueryConfiguration { get; set; }
        public QueryPropositionSettings QueryCompletionConfiguration { get; set; }
        public CrawlFilter CrawlFilter { get; set; }
        public SolrBlobStorageData BlobStorageData { get; set; }

        //This allows us to add to a registration scheme- but we end up with slightly different significance
        public bool IsAuxilaryRegistration { get; set; }
    }
}
