/*
 * Carries an endpoint plus a domain, user and password as optional data contract members, so any
 * of the four may deserialize as null.
 */
namespace Jallavik.Cms.Search.Contracts.Solr
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "This instance is created via de-serialization.")]
    [DataContract]
    public class SolrAdminConnectorRequest
    {
        [DataMember]
        public string Endpoint { get; set; }

        [DataMember]
        public string Domain { get; set; }

        [DataMember]
        public string User { get; set; }

        [DataMember]
        public string Password { get; set; }
    }
}
