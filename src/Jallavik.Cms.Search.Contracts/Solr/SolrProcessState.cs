/*
 * Process-level status for one endpoint: a list of process states and a status response. The
 * constructor gives both non-null defaults, so a fresh instance holds an empty list and a response
 * with Success true.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jallavik.Cms.Search.Contracts.Solr
{
    [DataContract]
    public class SolrProcessState
    {
        public SolrProcessState()
        {
            ProcessState = new List<ProcessState>();
            SolrProcessStatusResponse = new SolrProcessStatusResponse();
        }

        [DataMember]
        public string Endpoint { get; set; }

        [DataMember]
        public List<ProcessState> ProcessState { get; set; }

        [DataMember]
        public SolrProcessStatusResponse SolrProcessStatusResponse { get; set; }
    }
}
