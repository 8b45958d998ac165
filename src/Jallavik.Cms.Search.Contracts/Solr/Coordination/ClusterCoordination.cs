/*
 * Holds plain types for coordinating crawls across a cluster: a collection name paired with an
 * action and a source host, a job's current and next actions, and the connection settings, timeout
 * and cluster size for a ZooKeeper client. JobCrawlState is the only type here with a lock; its
 * Set assigns both actions while holding it.
 */
namespace Jallavik.Cms.Search.Contracts.Solr.Coordination
{
    using System;

    public class CoordinationCollections
    {
        public string   CollectionName { get; set; }
        public CoordinateCollectionsAction Action { get; set;}
        public string SourceHost { get; set; }
    }

    public class JobCrawlState
    {
        /// <summary>
        /// Created per instance in the constructor, so each JobCrawlState locks independently of
        /// the others.
        /// </summary>
        private readonly object mLockObject;

        /// <summary>
        /// Both properties have private setters, so from outside they change only through Set,
        /// which assigns the pair inside the lock.
        /// </summary>
        public JobAction Current {get; private set;}
        public JobAction Next { get; private set; }
        

        /// <summary>
        /// A new state has both the current and the next action set to Idle.
        /// </summary>
        public JobCrawlState() : this(JobAction.Idle, JobAction.Idle) { }

        public JobCrawlState(JobAction pCurrentAction, JobAction pNextAction)
        {
            mLockObject = new Object();
            Set(pCurrentAction, pNextAction);            
        }

        public void Set(JobAction pCurrent, JobAction pNext)
        {
            lock (mLockObject)
            {
                Current = pCurrent;
                Next = pNext;
            }
        }        
    }

    public class CrawlCoordinationParameters
    {
        public CrawlCoordinationParameters()
	    {
            ConnectionString = string.Empty;
            BasePath = string.Empty;
            HostName =  string.Empty;
            // 300000 milliseconds is five minutes.
            ZookeeperClientTimeout = new TimeSpan(0, 0, 0, 0, 300000);
            ClusterSize = 3;
	    }

        /// <summary>
        /// Stores the arguments as given, with no checks on null strings, the timeout or the
        /// cluster size.
        /// </summary>
        public CrawlCoordinationParameters(string connectionString, string basePath, string hostName, TimeSpan timeout, int clusterSize)
        {
            ConnectionString = connectionString;
            BasePath = basePath;
            HostName = hostName;
            ZookeeperClientTimeout = timeout;
            ClusterSize = clusterSize;
        }
        public  string ConnectionString { get; set; }
        public string BasePath { get; set; }
        public string HostName { get; set; }
        public TimeSpan ZookeeperClientTimeout { get; set;}
        public int ClusterSize { get; set; }

    }
}
