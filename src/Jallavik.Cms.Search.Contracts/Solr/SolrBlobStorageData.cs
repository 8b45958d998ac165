/*
 * Holds the account, key, bucket name and storage kind for a blob storage target, with a copy
 * constructor for duplicating them.
 */
namespace Jallavik.Cms.Search.Contracts.Solr
{
    public class SolrBlobStorageData
    {
        public SolrBlobStorageData()
        {
            this.Type = SolrBlobStorageType.None;
        }

        /// <summary>
        /// Copies each property from data; a null data leaves the strings null and Type at the
        /// enum's default value, since this constructor does not set None.
        /// </summary>
        public SolrBlobStorageData(SolrBlobStorageData data)
        {
            if (null != data)
            {
                this.AccountId = data.AccountId;
                this.AccountKey = data.AccountKey;
                this.BucketName = data.BucketName;
                this.Type = data.Type;
            }
        }

        #region Properties

        public string AccountId { get; set; }

        public string AccountKey { get; set; }

        public string BucketName { get; set; }

        public SolrBlobStorageType Type { get; set; }

        #endregion Properties
    }
}
