/*
 * Pairs a node's state with its process state; the constructor creates both, so a newly
 * constructed instance has neither null.
 */
using System.Runtime.Serialization;

namespace Jallavik.Cms.Search.Contracts.Solr
{
    [DataContract]
    public class SolrNodeStatus
    {
        public SolrNodeStatus()
        {
            SolrNodeState = new SolrNodeState();
            SolrProcessState = new SolrProcessState();
        }

        [DataMember]
        public SolrNodeState SolrNodeState { get; set; }

        [DataMember]
        public SolrProcessState SolrProcessState { get; set; }
    }
}
