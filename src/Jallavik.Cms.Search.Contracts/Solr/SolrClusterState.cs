/*
 * Serializable snapshot of a Solr deployment: endpoints, core name, crawl interval, query user,
 * cluster status, and a per-host map of node and process states. The constructor fills every
 * reference property, so callers can read the nested objects at once. The two setter methods
 * follow one pattern. They lowercase the host name to key the map and update only one half of an
 * existing entry. For a new host they create an entry whose other half is a fresh default object.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Jallavik.Cms.Search.Contracts;

namespace Jallavik.Cms.Search.Contracts.Solr
{
    [DataContract]
    public class SolrClusterState
    {
        public SolrClusterState()
        {
            SolrClusterStatusResponse = new SolrClusterStatusResponse();
            SolrQueryUserData = new SolrQueryUserData();
            SolrNodeSearchState = new Dictionary<string, SolrNodeStatus>();
        }

        [DataMember]
        public bool IsStandalone { get; set; }

        [DataMember]
        public string SolrEndpoint { get; set; }

        [DataMember]
        public string ManifoldEndpoint { get; set; }

        [DataMember]
        public SolrQueryUserData SolrQueryUserData { get; set; }

        [DataMember]
        public string CoreName { get; set; }

        [DataMember]
        public TimeSpan CrawlInterval { get; set; }

        [DataMember]
        public Dictionary<string, SolrNodeStatus> SolrNodeSearchState { get; set; }

        [DataMember]
        public SolrClusterStatusResponse SolrClusterStatusResponse { get; set; }
        
        public void SetCoreStateForHost(string host,
                                        SolrNodeState nodeState)
        {
            // Keys are lowercased, so "NodeA" and "nodea" share one entry. A null host throws from
            // ToLower before the map is touched.
            if (SolrNodeSearchState.ContainsKey(host.ToLower()))
            {
                SolrNodeSearchState[host.ToLower()].SolrNodeState = nodeState;
            }
            else
            {
                SolrNodeSearchState.Add(host.ToLower(),
                                        new SolrNodeStatus
                                            {
                                                SolrNodeState = nodeState,
                                                SolrProcessState = new SolrProcessState()
                                            });
            }
        }

        /// <summary>
        /// Mirrors SetCoreStateForHost for the process half; an existing node state is left
        /// unchanged.
        /// </summary>
        public void SetProcessStateForHost(string host,
                                        SolrProcessState processState)
        {
            if (SolrNodeSearchState.ContainsKey(host.ToLower()))
            {
                SolrNodeSearchState[host.ToLower()].SolrProcessState = processState;
            }
            else
            {
                SolrNodeSearchState.Add(host.ToLower(),
                                        new SolrNodeStatus
                                            {
                                                SolrNodeState = new SolrNodeState(),
                                                SolrProcessState = processState
                                            });
            }
        }
    }
}
