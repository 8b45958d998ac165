/*
 * Carries the kinds of content a crawl should cover as six boolean flags in a data contract. The
 * copy constructor copies all six flags from another filter, and a null source leaves every flag
 * false.
 */
namespace Jallavik.Cms.Search.Contracts
{
    using System.Runtime.Serialization;

    [DataContract]
    public class CrawlFilter
    {
        public CrawlFilter()
        {
        }

        public CrawlFilter(CrawlFilter data)
        {
            if (data != null)
            {
                this.IncludeCommunityContent = data.IncludeCommunityContent;
                this.IncludeCommunityMembers = data.IncludeCommunityMembers;
                this.IncludeDocuments = data.IncludeDocuments;
                this.IncludeForums = data.IncludeForums;
                this.IncludeHtmlContent = data.IncludeHtmlContent;
                this.IncludeProducts = data.IncludeProducts;
            }
        }

        /// <summary>
        /// IsRequired makes data contract deserialization fail when this member is absent from the
        /// incoming data, so a false value has to be sent explicitly rather than left out; the same
        /// holds for the other five flags.
        /// </summary>
        [DataMember(IsRequired = true)]
        public bool IncludeHtmlContent
        {
            get;
            set;
        }

        [DataMember(IsRequired = true)]
        public bool IncludeDocuments
        {
            get;
            set;
        }

        [DataMember(IsRequired = true)]
        public bool IncludeForums
        {
            get;
            set;
        }

        [DataMember(IsRequired = true)]
        public bool IncludeProducts
        {
            get;
            set;
        }

        [DataMember(IsRequired = true)]
        public bool IncludeCommunityMembers
        {
            get;
            set;
        }

        [DataMember(IsRequired = true)]
        public bool IncludeCommunityContent
        {
            get;
            set;
        }
    }
}
