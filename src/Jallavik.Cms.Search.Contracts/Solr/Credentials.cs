/*
 * Holds a domain, username and password as data contract members that are optional on
 * deserialization, unlike SearchCredentials, whose members are required.
 */
namespace Jallavik.Cms.Search.Contracts.Solr
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Instantiation is done via deserialization.")]
    [DataContract]
    public class Credentials
    {
        [DataMember]
        public string Domain { get; set;}

        [DataMember]
        public string Username { get; set; }

        [DataMember]
        public string Password { get; set; }
    }
}
