using System.Runtime.Serialization;

namespace Jallavik.Cms.Search.Contracts.Solr
{
    /// <summary>
    /// Represents the current status of a Manifold job.
    /// </summary>
    public enum JobStatus
    {
        /// <summary>
        /// The job currently executes
        /// </summary>
        [EnumMember]
        Running = 0,

        /// <summary>
        /// The job_status for this value is never returned from manifold; it has no meaning within the system.
        /// </summary>
        [EnumMember]
        NotYetRun = 1,

        /// <summary>
        /// The job is paused and can be resumed by the user
        /// </summary>
        [EnumMember]
        Paused = 2,

        /// <summary>
        /// The job has run to completion
        /// </summary>
        [EnumMember]
        Done = 3,

        /// <summary>
        /// The job is waiting for a scheduled time as determined by its schedule type.
        /// </summary>
        [EnumMember]
        Waiting = 4,

        /// <summary>
        /// A job can't be deleted until all traces of it are removed from Manifold. Therefore, when the
        /// execution part of the system notices that a job has been signaled for delete, it first attempts to
        /// stop it (the job_status is set to "stopping"). When the job has stopped, the status will be
        /// changed to "done" and the user can then proceed with the delete.
        /// </summary>
        [EnumMember]
        Stopping = 5,

        /// <summary>
        /// This is the status that is set when manifoldcf is first restarted, from the "stopping" state. When
        /// manifold starts up it does not mess with the stopping job states, but they are in an indeterminate
        /// state since immediately on startup it can be considered "stopped". Rather than get next jobtask
        /// and do anything with the jobs in a stopping state, manifold sets each one to "resuming" first.
        /// The "resuming" state is then dealt with by making it the same as a new job start, by (1) blowing
        /// away outstanding jobqueue records, (2) moving all the docs to the "PendingPurge" state if they
        /// were active, and (3) moving the job to its active state. This is the state that will make that happen.
        /// </summary>
        [EnumMember]
        Resuming = 6,

        /// <summary>
        /// This state means that the job thread manager is in the process of starting up the connector base.
        /// Some connector base classes require upfront activity or setup before they can handle
        /// requests for document versions, or document processing. This state therefore means that the
        /// connector is currently setting up, nothing else. Once the connector is done setting up, the state
        /// will transition to "active" (for continuous jobs) or "Document Ingest" (for scan-once jobs).
        /// </summary>
        [EnumMember]
        StartingUp = 7,

        /// <summary>
        /// This state tells us that the connector base seems to be working on some kind of delete request.
        /// Deletes can originate from the job itself (or because the seeding query is no longer valid), or
        /// when a single doc is deleted because it no longer exists. In the case where the job is being
        /// ended (either because it was set to "done" or "deleted"), deletes are considered to have a
        /// lower priority than the first event that started the termination. The thread for this state, which if
        /// present is always singular in nature, makes all possible haste to clear away the job from 
        /// Manifold's queue, and pass on appropriate document deletes to the output connection.
        /// </summary>
        [EnumMember]
        Cleaningup = 8,

        /// <summary>
        /// This state means that either the connector or the connector base has thrown an error. The
        /// connector base will attempt to figure out what the best thing to do is (retry vs.. quit for example),
        /// but if the error is unrecoverable the job will be aborted.
        /// </summary>
        [EnumMember]
        Error = 9,

        /// <summary>
        /// This form of quitting is caused when some unrecoverable error is encountered at startup time, and
        /// the job cannot proceed. This is distinguished from "error" above due to the resetting that will
        /// inevitably be necessary, since nobody will be checking for job status once the status is set in this
        /// fashion.
        /// </summary>
        [EnumMember]
        Aborting = 10,

        /// <summary>
        /// When the job is in "aborting", "restarting", or "error" state, it can either continue after the
        /// condition is cleared, or it can be terminated. During the time that it isSET UP to be restarted, but
        /// is still not up, it is in a state of "restart cleanup."
        /// </summary>
        [EnumMember]
        Restarting = 11,

        /// <summary>
        /// This probably means that there is no "ouput connection" defined for the job and that work is
        /// continuing. When it should not.
        /// </summary>
        [EnumMember]
        RunningNoConnector = 12,

        /// <summary>
        /// Values are set explicitly so stored or sent numbers keep their meaning when members
        /// move. Unknown has no explicit value and takes 15, the next number after Notifying, so
        /// any member added before it shifts Unknown. Members without summary text carry no
        /// described meaning here, and NotYetRun is flagged above as never coming from Manifold.
        /// </summary>
        [EnumMember]
        Terminating = 13,

        /// <summary>
        /// The job was deleted from the system. The job entry itself
        /// is removed from Manifold, so this status is not actually
        /// returned from Manifold, but is rather the default fall-through
        /// status reported from the CMS manifold, armed with the knowledge
        /// that the job no longer exists in Manifold.
        /// </summary>
        [EnumMember]
        Notifying = 14,

        /// <summary>
        /// Indicates that the status of the job is currently unknown
        /// because the response from the Search Agent was invalid.
        /// </summary>
        [EnumMember]
        Unknown
    }
}
