using System;
using System.Workflow.Activities;


namespace Jallavik.Workflow.Services
{
    /// <summary>
    /// Exposes a content workflow service to send/receive events to/from the workflow engine.
    /// </summary>
    [ExternalDataExchange]
    public interface IContentWorkflowService
    {
        /// <summary>
        /// Workflow is activated.
        /// </summary>
        event EventHandler<OrderEventArgs> OnWorkflowActivated;

        /// <summary>
        /// Content is approved.
        /// </summary>
        event EventHandler<ContentEventArgs> OnContentApproved;

        /// <summary>
        /// Content is rejected.
        /// </summary>
        event EventHandler<ContentEventArgs> OnContentRejected;

        /// <summary>
        /// Content is published.
        /// </summary>
        event EventHandler<ContentEventArgs> OnContentPublished;

        /// <summary>
        /// Content is deleted.
        /// </summary>
        event EventHandler<ContentEventArgs> OnContentDeleted;

        /// <summary>
        /// Approve selected content.
        /// </summary>
        /// <param name="contentId">The id of the content to approve.</param>
        /// <param name="contentLanguage">The language of the content to approve.</param>
        void ApproveContent(long contentId, int contentLanguage);

        /// <summary>
        /// Reject selected content.
        /// </summary>
        /// <param name="contentId">The id of the content to reject.</param>
        /// <param name="contentLanguage">The language of the content to reject.</param>
        void RejectContent(long contentId, int contentLanguage);

        /// <summary>
        /// Publish selected content.
        /// </summary>
        /// <param name="contentId">The id of the content to publish.</param>
        /// <param name="contentLanguage">The language of the content to publish.</param>
        void PublishContent(long contentId, int contentLanguage);

        /// <summary>
        /// Deletes selected content.
        /// </summary>
        /// <param name="contentId">The id of the content to delete.</param>
        /// <param name="contentLanguage">The language of the content to delete.</param>
        void DeleteContent(long contentId, int contentLanguage);
    }
}
