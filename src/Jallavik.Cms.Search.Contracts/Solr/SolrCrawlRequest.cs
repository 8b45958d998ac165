/*
 * CrawlStateRequest carries a core name as a data contract. SolClusterStateRequest adds a peer
 * flag that starts false and can render both values as a URL query string.
 */
namespace Jallavik.Cms.Search.Contracts.Solr
{
    using System.Runtime.Serialization;

    [DataContract]
    public class CrawlStateRequest
    {
        public CrawlStateRequest()
        {

        }

        [DataMember]
        public string CoreName { get; set; }
        
    }

    [DataContract]
    public class SolClusterStateRequest : CrawlStateRequest
    {
        public SolClusterStateRequest()
        {
            IsPeerRequest = false;
        }

        [DataMember]
        public bool IsPeerRequest { get; set; }

        /// <summary>
        /// UrlEncode encodes the core name, and bool.ToString gives "True" or "False"; for example,
        /// core "a b" with the flag unset gives "CoreName=a+b&amp;IsPeerRequest=False".
        /// </summary>
        public override string ToString()
        {
            return "CoreName=" + System.Web.HttpUtility.UrlEncode(CoreName) +
                "&IsPeerRequest=" + IsPeerRequest.ToString();
        }
    }
}
