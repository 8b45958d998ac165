/*
 * Carries the settings for one outgoing email as plain serializable properties. String fields
 * start empty rather than null, so IsNullOrEmpty checks such as those in EmailWorkflowService
 * treat unset and empty alike. Port defaults to 25 and HTML bodies are on by default.
 */
using System;

namespace Jallavik.Workflow.Services
{
    [Serializable]
    public class EmailWorkItem
    {
        #region properties

        /// <summary>
        /// Typed as object, but EmailWorkflowService passes it through Convert.ToInt64 as an order
        /// id, so it must hold something convertible to a long, such as 1042 or "1042".
        /// </summary>
        private object _workItem;

        public object WorkItem
        {
            get { return _workItem; }
            set { _workItem = value; }
        }

        private string _host = string.Empty;

        public string Host
        {
            get { return _host; }
            set { _host = value; }
        }

        private int _port = 25;

        public int Port
        {
            get { return _port; }
            set { _port = value; }
        }

        private string _messageType = string.Empty;

        public string MessageType
        {
            get { return _messageType; }
            set { _messageType = value; }
        }

        private string _from = string.Empty;

        public string From
        {
            get { return _from; }
            set { _from = value; }
        }

        private string _to = string.Empty;

        public string To
        {
            get { return _to; }
            set { _to = value; }
        }

        private string _subject = string.Empty;

        public string Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }

        private bool _isBodyHtml = true;

        public bool IsBodyHtml
        {
            get { return _isBodyHtml; }
            set { _isBodyHtml = value; }
        }

        /// <summary>
        /// EmailWorkflowService hands this string whole to MailAddressCollection.Add, which accepts
        /// several addresses separated by commas; Bcc is used the same way.
        /// </summary>
        private string _cc = string.Empty;

        public string CC
        {
            get { return _cc; }
            set { _cc = value; }
        }

        private string _bcc = string.Empty;

        public string Bcc
        {
            get { return _bcc; }
            set { _bcc = value; }
        }

        private string _replyTo = string.Empty;

        public string ReplyTo
        {
            get { return _replyTo; }
            set { _replyTo = value; }
        }
	#endregion
    }
}
