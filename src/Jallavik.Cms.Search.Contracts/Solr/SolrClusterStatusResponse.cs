/*
 * Reports a cluster status with a success flag that starts true, an error code string, and detail
 * lines that start as an empty list.
 */
namespace Jallavik.Cms.Search.Contracts.Solr
{
    using System.Collections.Generic;

    public class SolrClusterStatusResponse 
    {
        public SolrClusterStatusResponse()
        {
            Details = new List<string>();
            Success = true;
        }

        public bool Success { get; set; }
        public string ErrorCode { get; set; }
        public List<string> Details { get; set; }
    }
}
