/*
 * Sends one order e-mail as a single synchronous workflow step. Execute takes
 * IEmailWorkflowService from the runtime and gives it the request information from
 * GetRequestInformation. It then copies EmailArgs and the settings properties into a new
 * EmailWorkItem, passes that to SendEmail and reports the activity as Closed.
 */
using System.ComponentModel;
using System.Workflow.ComponentModel;
using Jallavik.Workflow.Services;

namespace Jallavik.Workflow.Activities.Email
{
    /// <summary>
    /// Sends the e-mail of MessageType about the order in EmailArgs through the host's
    /// IEmailWorkflowService, with the root workflow's request information.
    /// </summary>
    [ToolboxItem(typeof(System.Workflow.ComponentModel.Design.ActivityToolboxItem))]
    public class AdvancedEmailActivity : CommerceActivity
    {
        /// <summary>
        /// The names are the message types the e-mail service sends.
        /// </summary>
        public enum EmailMessageType
        {
            /// <summary>
            /// MessageType.ToString() sends these names as text, so renaming a member changes the
            /// message type the service receives.
            /// </summary>
            OrderReceived,
            OrderCancelled,
            OrderShipped,
            OrderCompleted
        }

        #region Dependency Properties
        /// <summary>
        /// Only EmailArgs is a dependency property, so it is the only value here that can be bound
        /// to workflow data; the properties below hold fixed values set on the activity.
        /// </summary>
        public static DependencyProperty EmailArgsProperty = DependencyProperty.Register("EmailArgs", typeof(object), typeof(AdvancedEmailActivity));
        #endregion

        #region Constructor
        public AdvancedEmailActivity()
        {
        }

        /// <summary>
        /// The designers bind this to the workflow's OrderId; it becomes the work item.
        /// </summary>
        public object EmailArgs
        {
            get
            {
                return base.GetValue(AdvancedEmailActivity.EmailArgsProperty);
            }
            set
            {
                base.SetValue(AdvancedEmailActivity.EmailArgsProperty, value);
            }
        }

        public string Bcc { get; set; }

        public string Body { get; set; }

        public string CC { get; set; }

        public string From { get; set; }

        public bool HtmlBody { get; set; }

        public EmailMessageType MessageType { get; set; }

        public int Port { get; set; }

        public string ReplyTo { get; set; }

        public string SmtpHost { get; set; }

        public string Subject { get; set; }

        public string To { get; set; }
        #endregion

        #region Override
        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            // The as cast yields null when the runtime has no IEmailWorkflowService, and the next
            // line then throws NullReferenceException.
            IEmailWorkflowService service = executionContext.GetService(typeof(IEmailWorkflowService)) as IEmailWorkflowService;
            // Set on the service right before SendEmail, so this send uses this workflow's request
            // information.
            service.RequestInformation = this.GetRequestInformation();

            EmailWorkItem emailWorkItem = new EmailWorkItem();
            emailWorkItem.WorkItem = this.EmailArgs;
            emailWorkItem.MessageType = this.MessageType.ToString();
            emailWorkItem.IsBodyHtml = this.HtmlBody;
            emailWorkItem.Host = this.SmtpHost;
            emailWorkItem.Port = this.Port;
            emailWorkItem.From = this.From;
            emailWorkItem.To = this.To;
            emailWorkItem.Subject = this.Subject;
            emailWorkItem.CC = this.CC;
            emailWorkItem.Bcc = this.Bcc;
            emailWorkItem.ReplyTo = this.ReplyTo;
            service.SendEmail(emailWorkItem);

            // Closed ends the activity at once; any exception from SendEmail propagates out of
            // Execute instead.
            return ActivityExecutionStatus.Closed;
        }
        #endregion
    }
}
