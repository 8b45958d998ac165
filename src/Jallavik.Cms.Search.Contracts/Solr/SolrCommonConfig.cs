/*
 * Groups a host name and port with a user name, a password and two site endpoint strings in a
 * plain class with no serialization attributes and no constructor, so the strings start null and
 * the port 0.
 */
namespace Jallavik.Cms.Search.Contracts.Solr
{
    using System.Diagnostics.CodeAnalysis;

    [SuppressMessage("Microsoft.Performance", "CA1813:AvoidUnsealedAttributes", Justification = "Base class to shared solr configuration options")]
    public class SolrCommonConfig
    {
        public string HostName { get; set; }
        public int Port { get; set; }
        public string TellaraUsername { get; set; }
        public string TellaraPassword { get; set; }
        
        public string TellaraSearchSiteEndpoint { get; set; }
        public string TellaraAdminSiteEndpoint { get; set; }
    }
}
