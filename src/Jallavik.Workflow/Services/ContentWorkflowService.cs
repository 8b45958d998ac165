/*
 * Acts as the event source through which content workflows hear about approvals, rejections,
 * publishing and deletion. Each Raise method wraps the workflow instance id, content id and
 * language in a ContentEventArgs and fires the matching event. When no handler is subscribed, it
 * does nothing. The instance id travels in the ExternalDataEventArgs base, which the workflow
 * runtime uses to route the event to that instance.
 */
namespace Jallavik.Workflow.Services
{
    using System;
    using System.Workflow.Activities;

    /// <summary>
    /// The external event provider for interaction between Jallavik and a content workflow
    /// </summary>
    [Serializable]
    public class ContentWorkflowService : IContentWorkflowService
    {
        /// <summary>
        /// Unlike the four content events, this one is typed with OrderEventArgs, so its handlers
        /// receive an order id instead of content fields.
        /// </summary>
        public event EventHandler<OrderEventArgs> OnWorkflowActivated;
        public event EventHandler<ContentEventArgs> OnContentApproved;
        public event EventHandler<ContentEventArgs> OnContentRejected;
        public event EventHandler<ContentEventArgs> OnContentPublished;
        public event EventHandler<ContentEventArgs> OnContentDeleted;

        public void ApproveContent(long contentId, int contentLanguage)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void RejectContent(long contentId, int contentLanguage)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void PublishContent(long contentId, int contentLanguage)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void DeleteContent(long contentId, int contentLanguage)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void RaiseApprovedEvent(Guid instanceId, long contentId, int contentLanguage)
        {
            // The null check is needed because invoking an event with no subscribers throws
            // NullReferenceException; with none, the call returns quietly and the event is
            // dropped.
            if (null != OnContentApproved)
            {
                // create our new event parameter
                ContentEventArgs eventArgs = new ContentEventArgs(instanceId, contentId, contentLanguage);
                // Handlers run synchronously on the caller's thread, so an exception from a
                // handler propagates out of this Raise method; the other three Raise methods
                // behave the same way.
                OnContentApproved(this, eventArgs);
            }
        }

        public void RaiseRejectedEvent(Guid instanceId, long contentId, int contentLanguage)
        {
            if (null != OnContentRejected)
            {
                // create our new event parameter
                ContentEventArgs eventArgs = new ContentEventArgs(instanceId, contentId, contentLanguage);
                OnContentRejected(this, eventArgs);
            }
        }

        public void RaisePublishedEvent(Guid instanceId, long contentId, int contentLanguage)
        {
            if (null != OnContentPublished)
            {
                // create our new event parameter
                ContentEventArgs eventArgs = new ContentEventArgs(instanceId, contentId, contentLanguage);
                OnContentPublished(this, eventArgs);
            }
        }

        public void RaiseDeletedEvent(Guid instanceId, long contentId, int contentLanguage)
        {
            if (null != OnContentDeleted)
            {
                // create our new event parameter
                ContentEventArgs eventArgs = new ContentEventArgs(instanceId, contentId, contentLanguage);
                OnContentDeleted(this, eventArgs);
            }
        }
    }
}
