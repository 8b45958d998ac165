/*
 * Sort order for spelling results: by popularity or alphabetical.
 */
namespace Jallavik.Cms.Search.Contracts.Solr
{
    public enum SpellingSortMode
    {
        Popularity,
        Alphabetical
    }
}
