/*
 * Names the two collection coordination actions: add or delete.
 */
namespace Jallavik.Cms.Search.Contracts.Solr.Coordination
{
    public enum CoordinateCollectionsAction
    {
        Add,
        Delete
    }
}
