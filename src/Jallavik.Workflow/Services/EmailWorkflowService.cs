/*
 * Sends order notification emails built from stored message templates. SendEmail keeps the work
 * item in a field, and ProcessTemplate then loads the order named by WorkItem and fetches the
 * template for the message type. It addresses a MailMessage to the order's customer and sends it
 * with SMTP settings read from appSettings. RequestInformation must be set first, since it
 * supplies the order manager, fallback sender, SSL flag and logged user id. Failures after the
 * order loads are logged under CommerceOrder rather than thrown.
 */
namespace Jallavik.Workflow.Services
{
    using System;
    using System.Collections.Generic;
    using System.Net.Mail;
    using Jallavik.Cms;
    using Jallavik.Cms.Commerce;
    using Jallavik.Cms.Instrumentation;
    using Jallavik.Cms.Common;
    using System.Configuration;
    using System.Net;

    /// <summary>
    /// Summary description for WorkflowService
    /// </summary>
    [Serializable]
    public class EmailWorkflowService : IEmailWorkflowService
    {
        // private holding field for our private workitem

        private Jallavik.Workflow.Services.EmailWorkItem _emailWorkItem;

        private Jallavik.Cms.Common.EkRequestInformation _requestInformation;

        public Jallavik.Cms.Common.EkRequestInformation RequestInformation
        {
            get { return _requestInformation; }
            set { _requestInformation = value; }
        }

       /// <summary>
        /// send email
       /// </summary>
       /// <param name="emailWorkItem">object containing the email properties</param>
        public void SendEmail(EmailWorkItem emailWorkItem)
        {
            _emailWorkItem = emailWorkItem;
            ProcessTemplate();
        }

        private void ProcessTemplate()
        {
            IOrderManager orderManager = Jallavik.Cms.ObjectFactory.GetOrderManager(RequestInformation);
            // These two lines sit outside the try, so a WorkItem that does not convert to a long,
            // or a failed order lookup, throws to the caller instead of being logged. The catch
            // also needs orderData for its log entry.
            OrderData orderData = orderManager.GetItem( Convert.ToInt64(_emailWorkItem.WorkItem));

            try
            {
                // Lowercasing makes the match case-insensitive, so "OrderShipped" reaches the send
                // branch. Any other type, including an empty string, falls to default, and nothing
                // is sent or logged. A null MessageType throws here and is logged by the catch.
                switch (_emailWorkItem.MessageType.ToLower())
                {
                    case "orderreceived":
                    case "ordercancelled":
                    case "ordershipped":
                    case "ordercompleted":
                    {
                        // Enum.Parse ignores case here, as the switch does.
                        EmailMessageData emailMsg = orderManager.GetOrderMessage((EkEnumeration.EmailMessageTypes)Enum.Parse(typeof(EkEnumeration.EmailMessageTypes), _emailWorkItem.MessageType, true), Convert.ToInt64(_emailWorkItem.WorkItem));

                        using SmtpClient emailClient = new SmtpClient();

                        using MailMessage message = new MailMessage();

                        // The sender is chosen in this order: the work item's From, then the
                        // commerce admin email, then the system email. The chosen address is
                        // written back into the caller's work item.
                        if (string.IsNullOrEmpty(_emailWorkItem.From))
                        {
                            if (!(string.IsNullOrEmpty(RequestInformation.CommerceSettings.AdminEmail)))
                            {
                                _emailWorkItem.From = RequestInformation.CommerceSettings.AdminEmail;
                            }
                            else
                            {
                                _emailWorkItem.From = this.RequestInformation.SystemEmail;
                            }
                        }
                        // MailAddress throws on an empty or malformed address; the catch logs it
                        // and no mail goes out.
                        message.From = new MailAddress(_emailWorkItem.From);

                        message.To.Add(orderData.Customer.EmailAddress);

                        if (!string.IsNullOrEmpty(_emailWorkItem.CC))
                        {
                            message.CC.Add(_emailWorkItem.CC);
                        }

                        if (!string.IsNullOrEmpty(_emailWorkItem.Bcc))
                        {
                            message.Bcc.Add(_emailWorkItem.Bcc);
                        }

                        // A Subject on the work item overrides the template's subject, while the
                        // body always comes from the template.
                        if (!string.IsNullOrEmpty(_emailWorkItem.Subject))
                        {
                            message.Subject = _emailWorkItem.Subject;
                        }
                        else
                        {
                            message.Subject = emailMsg.Subject;
                        }

                        if (!string.IsNullOrEmpty(_emailWorkItem.ReplyTo))
                        {
                            message.ReplyTo = new MailAddress(_emailWorkItem.ReplyTo);
                        }

                        message.Body = emailMsg.Text;
                        message.IsBodyHtml = _emailWorkItem.IsBodyHtml;

                        emailClient.Host = ConfigurationManager.AppSettings["ek_SMTPServer"].ToString();
                        // Convert.ToInt32 turns a missing ek_SMTPPort into 0, which the Port
                        // setter rejects, so the send is abandoned and logged; a missing
                        // ek_SMTPServer fails one line earlier on ToString.
                        emailClient.Port = Convert.ToInt32(ConfigurationManager.AppSettings["ek_SMTPPort"]);
                        // Credentials are set only when both user and password are non-empty; the
                        // stored password goes through EkFunctions.EncodeString before use.
                        if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["ek_SMTPUser"].ToString()) &&
                            !string.IsNullOrEmpty(ConfigurationManager.AppSettings["ek_SMTPPass"].ToString()))
                        {
                            emailClient.Credentials = new NetworkCredential(ConfigurationManager.AppSettings["ek_SMTPUser"].ToString(), Jallavik.Cms.Common.EkFunctions.EncodeString(false, ConfigurationManager.AppSettings["ek_SMTPPass"].ToString()));
                        }
                        // Turn on Ssl if settings indicate it
                        emailClient.EnableSsl = _requestInformation.SMTPEnableSsl;
                                                
                        emailClient.Send(message);
                        // Only a completed Send reaches this entry, which names the message type
                        // and the customer's address.
                        LogMessage(orderData, _emailWorkItem.MessageType + " email sent to " + orderData.Customer.EmailAddress);
                        break;
                    }
                    default:
                        break;
                }                
            }
            catch (Exception ex)
            {                
                // The full exception text is logged and swallowed, so SendEmail returns normally
                // even when building or sending the mail fails.
                LogMessage(orderData, "Exception raised when sending an email:" + ex.ToString());
            }

        }

        /// <summary>
        /// Log messages from the workitem to the eventlog store.
        /// </summary>
        /// <param name="message">message to be logged</param>
        private void LogMessage(OrderData orderData, string message)
        {
            // Each entry goes to the CommerceOrder category with the current user id, the order's
            // client IP and the order id attached.
            Dictionary<string, object> dictionary = new Dictionary<string,object>();
            dictionary.Add("UserId",this.RequestInformation.UserId);
            dictionary.Add("IPAddress", orderData.ClientIP);
            dictionary.Add("OrderId", orderData.Id);
            Jallavik.Cms.Instrumentation.Log.WriteMessage(message, "CommerceOrder", dictionary);
        }
    }
}
