/*
 * Describes one search provider as a data contract: a Guid id, an int Type, an admin endpoint with
 * its credentials, an extended configuration string and the list of its components. Every member
 * is required on deserialization.
 */
namespace Jallavik.Cms.Search.Contracts
{
    using System.Collections.Generic;
    using System.Dynamic;
    using System.Runtime.Serialization;

    [DataContract]
    public class SearchProvider
    {
        [DataMember(IsRequired = true)]
        public System.Guid Id
        {
            get;
            set;
        }

        [DataMember(IsRequired = true)]
        public int Type
        {
            get;
            set;
        }

        [DataMember(IsRequired = true)]
        public string AdminEndpoint
        {
            get;
            set;
        }

        [DataMember(IsRequired = true)]
        public SearchCredentials AdminCredentials
        {
            get;
            set;
        }

        [DataMember(IsRequired = true)]
        public string ExtendedConfiguration
        {
            get;
            set;
        }

        /// <summary>
        /// No constructor creates this list, so on a newly constructed instance it is null until
        /// assigned.
        /// </summary>
        [DataMember(IsRequired = true)]
        public List<SearchProviderComponent> Components
        {
            get;
            set;
        }       
    }
}
