/*
 * Reports one process: its name, host, activity text, and flags for whether it is running and
 * whether it is initialized. All five are optional data contract members, so missing strings come
 * through as null and missing flags as false.
 */
namespace Jallavik.Cms.Search.Contracts.Solr
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "This instance is created via de-serialization.")]
    [DataContract]
    public class ProcessState
    {
        [DataMember]
        public string Name { get; set; }       

        [DataMember]
        public string Host { get; set; }

        [DataMember]
        public string Activity { get; set; }

        [DataMember]
        public bool IsRunning { get; set; }

        [DataMember]
        public bool IsInitialized { get; set; }        
    }
}
