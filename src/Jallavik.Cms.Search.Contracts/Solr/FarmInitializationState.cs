/*
 * Farm initialization stages: not started, in progress, done, or failed.
 */
namespace Jallavik.Cms.Search.Contracts.Solr
{
    public enum FarmInitializationState
    {
        NotInitialized,
        InProgress,
        Initialized,
        Failed
    }
}
