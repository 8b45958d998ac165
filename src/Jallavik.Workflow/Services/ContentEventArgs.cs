namespace Jallavik.Workflow.Services
{
    using System;
    using System.Workflow.Activities;

    /// <summary>
    /// Content event arguments.
    /// </summary>
    [Serializable]
    public class ContentEventArgs : ExternalDataEventArgs
    {
        /// <summary>
        /// Kept in the event args because the object is [Serializable] and passed to the workflow
        /// runtime.
        /// </summary>
        private long contentId;

        private int contentLanguage;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="instanceId">The instance.</param>
        /// <param name="contentId">The content.</param>
        /// <param name="contentLanguage">The content language.</param>
        public ContentEventArgs(Guid instanceId, long contentId, int contentLanguage)
            : base(instanceId)
        {
            // The base constructor binds the event to the workflow instance with this id.
            ContentId = contentId;
            ContentLanguage = contentLanguage;
        }

        /// <summary>
        /// Gets or sets the content id.
        /// </summary>
        public long ContentId
        {
            get { return contentId; }
            set { contentId = value; }
        }

        /// <summary>
        /// Returns the content language.
        /// </summary>
        public int ContentLanguage
        {
            get { return contentLanguage; }
            set { contentLanguage = value; }
        }
    }
}
