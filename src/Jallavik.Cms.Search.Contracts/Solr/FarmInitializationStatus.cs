/*
 * Wraps one FarmInitializationState value, which starts as NotInitialized.
 */
namespace Jallavik.Cms.Search.Contracts.Solr
{
    public class FarmInitializationStatus
    {
        public FarmInitializationStatus()
        {
            State = FarmInitializationState.NotInitialized;
        }

        public FarmInitializationState State { get; set; }        
    }
}
