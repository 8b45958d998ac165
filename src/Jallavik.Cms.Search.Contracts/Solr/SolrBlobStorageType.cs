/*
 * Selects the blob storage backend: none, Amazon or Azure.
 */
namespace Jallavik.Cms.Search.Contracts.Solr
{
    public enum SolrBlobStorageType
    {
        None,
        Amazon,
        Azure
    }
}
