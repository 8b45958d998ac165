/*
 * Orders facet values either by item count or alphabetically.
 */
namespace Jallavik.Cms.Search.Contracts.Solr
{
    public enum FacetSortMode
    {
        ItemCount,
        Alphabetical
    }
}
