/*
 * Bundles the settings for one search setup as a data contract: a provider, a unique id string, a
 * content source, an interval, admin and query service strings, a crawl filter and an extended
 * configuration string. Every member except ExtendedConfiguration is required on deserialization.
 */
namespace Jallavik.Cms.Search.Contracts
{
    using System.Runtime.Serialization;

    [DataContract]
    public class SearchSettings
    {
        [DataMember(IsRequired = true)]
        public SearchProvider Provider
        {
            get;
            set;
        }

        [DataMember(IsRequired = true)]
        public string UniqueId
        {
            get;
            set;
        }

        [DataMember(IsRequired = true)]
        public string ContentSource
        {
            get;
            set;
        }

        [DataMember(IsRequired = true)]
        public long Interval
        {
            get;
            set;
        }

        [DataMember(IsRequired = true)]
        public string AdminService
        {
            get;
            set;
        }

        [DataMember(IsRequired = true)]
        public string QueryService
        {
            get;
            set;
        }

        [DataMember(IsRequired = true)]
        public CrawlFilter Filter
        {
            get;
            set;
        }

        /// <summary>
        /// Unlike the other members this one is optional, so it may be absent from the incoming
        /// data and stay null.
        /// </summary>
        [DataMember]
        public string ExtendedConfiguration
        {
            get;
            set;
        }        
    }
}
