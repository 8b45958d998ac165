/*
 * Crawl targets as combinable bit flags; All is 1 | 2 | 4, which equals 7.
 */
using System;
using System.Runtime.Serialization;

namespace Jallavik.Cms.Search.Contracts
{
    [Flags]
    [DataContract]
    public enum CrawlType
    {
        [EnumMember]
        Content = 1,
        [EnumMember]
        Users = 2,
        [EnumMember]
        CommunityGroups = 4,
        [EnumMember]
        All = Content | Users | CommunityGroups
    }
}
