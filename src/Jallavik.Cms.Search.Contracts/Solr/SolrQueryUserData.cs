using System.Runtime.Serialization;
using Jallavik.Cms.Search.Contracts;

namespace Jallavik.Cms.Search.Contracts.Solr
{
    /// <summary>
    /// User and domain carried with cluster state; both stay null unless set.
    /// </summary>
    [DataContract]
    public class SolrQueryUserData
    {
        [DataMember]
        public string Domain { get; set; }

        [DataMember]
        public string User { get; set; }
    }
}
