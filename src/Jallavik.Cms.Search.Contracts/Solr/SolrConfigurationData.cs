/*
 * Holds a Solr host name, port and web app string together with query user data as a data
 * contract. The constructor creates the SolrQueryUserData object, but the DataContractSerializer
 * does not run constructors, so it deserializes as null when absent from the data.
 */
namespace Jallavik.Cms.Search.Contracts.Solr
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification ="This instance is created via de-serialization.")]
    [DataContract]
    public class SolrConfigurationData
    {
        public SolrConfigurationData()
        {
            SolrQueryUserData = new SolrQueryUserData();
        }

        [DataMember]
        public string SolrHostName { get; set; }

        [DataMember]
        public int SolrPort { get; set; }

        [DataMember]
        public string SolrWebApp { get; set; }

        [DataMember]
        public SolrQueryUserData SolrQueryUserData { get; set;}
    }
}
