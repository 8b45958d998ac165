/*
 * Holds a domain, user name and password as a data contract whose three string members are all
 * required when deserialized.
 */
namespace Jallavik.Cms.Search.Contracts
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    [DataContract]
    public class SearchCredentials
    {
        [DataMember(IsRequired = true)]
        public string Domain
        {
            get;
            set;
        }

        [DataMember(IsRequired = true)]
        public string UserName
        {
            get;
            set;
        }

        [DataMember(IsRequired = true)]
        public string Password
        {
            get;
            set;
        }
    }
}
