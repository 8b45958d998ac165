/*
 * Records one crawl job: id, description, crawl type, status, start and end times, duration,
 * current and pending actions, and whether a crawl is scheduled. The constructor sets
 * IsCrawlScheduled to false and both times to DateTime.MinValue; the other members keep their type
 * defaults.
 */
namespace Jallavik.Cms.Search.Contracts.Solr
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using Jallavik.Cms.Search;

    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "This instance is created via de-serialization.")]
    public class JobState
    {
        public JobState()
        {
            IsCrawlScheduled = false;
            CrawlStartTime = DateTime.MinValue;
            CrawlEndTime = DateTime.MinValue;
        }

        [DataMember]
        public long Id
        {
            get;
            set;
        }       

        [DataMember]
        public string Description
        {
            get;
            set;
        }

        [DataMember]
        public CrawlType CrawlType
        {
            get;
            set;
        }

        [DataMember]
        public JobStatus JobStatus
        {
            get;
            set;
        }

        [DataMember]
        public DateTime CrawlStartTime
        {
            get;
            set;
        }

        [DataMember]
        public DateTime CrawlEndTime
        {
            get;
            set;
        }

        /// <summary>
        /// Stored as its own value; nothing here computes it from CrawlStartTime and CrawlEndTime,
        /// so the three can disagree unless the code that fills them keeps them in step.
        /// </summary>
        [DataMember]
        public TimeSpan CrawlDuration
        {
            get;
            set;
        }

        [DataMember]
        public JobAction CurrentAction
        {
            get;
            set;
        }

        [DataMember]
        public JobAction PendingAction
        {
            get;
            set;
        }

        [DataMember]
        public bool IsCrawlScheduled
        {
            get;
            set;
        }
    }
}
