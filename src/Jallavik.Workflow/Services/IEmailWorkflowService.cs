using System.Workflow.Activities;
using EkCommon = Jallavik.Cms.Common;

namespace Jallavik.Workflow.Services
{
    /// <summary>
    /// Exposes a email workflow service to send/receive events to/from the workflow engine.
    /// </summary>
    [ExternalDataExchange]
    public interface IEmailWorkflowService
    {
        /// <summary>
        /// Gets/Sets the request information used to communicate with the CMS API.
        /// </summary>
        EkCommon.EkRequestInformation RequestInformation { get; set; }

        /// <summary>
        /// Send email to the participants.
        /// </summary>
        /// <param name="emailWorkItem"></param>
        void SendEmail(EmailWorkItem emailWorkItem);
    }
}
