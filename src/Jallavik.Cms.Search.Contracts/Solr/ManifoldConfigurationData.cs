/*
 * Holds a host name, an int port and a web app string for a Manifold service as optional data
 * contract members, so a missing port deserializes as 0 and missing strings as null.
 */
namespace Jallavik.Cms.Search.Contracts.Solr
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "This instance is created via de-serialization.")]
    [DataContract]
    public class ManifoldConfigurationData
    {
        [DataMember]
        public string ManifoldHostName { get; set; }

        [DataMember]
        public int ManifoldPort { get; set; }

        [DataMember]
        public string ManifoldWebApp { get; set; }
    }
}
