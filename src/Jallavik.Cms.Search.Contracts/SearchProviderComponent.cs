/*
 * Describes one provider component as a data contract: its Guid id, an int type, a ProviderId
 * Guid, an endpoint, credentials and an extended configuration string, all required on
 * deserialization. SearchProviderComponentType holds int constants 0 for Content and 1 for Query.
 */
namespace Jallavik.Cms.Search.Contracts
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class SearchProviderComponent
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
        public System.Guid ProviderId
        {
            get;
            set;
        }

        [DataMember(IsRequired = true)]
        public string Endpoint
        {
            get;
            set;
        }

        [DataMember(IsRequired = true)]
        public SearchCredentials Credentials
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
    }

    /// <summary>
    /// These are const fields, so their values are copied into calling assemblies at compile time
    /// and a change takes effect there only after they are rebuilt.
    /// </summary>
    public class SearchProviderComponentType
    {
        public const int Content = 0;
        public const int Query = 1;
    }
}
