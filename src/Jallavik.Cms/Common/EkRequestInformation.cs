namespace Jallavik.Cms.Common
{
    /// <summary>
    /// What the CMS knows about the current request: who makes it and the mail settings.
    /// </summary>
    public class EkRequestInformation
    {
        /// <summary>
        /// 0 when no user is signed in.
        /// </summary>
        public long UserId { get; set; }

        public string SystemEmail { get; set; }

        public bool SMTPEnableSsl { get; set; }

        public CommerceSettings CommerceSettings { get; set; } = new CommerceSettings();
    }

    public class CommerceSettings
    {
        /// <summary>
        /// Sender of the order e-mails; when empty the system e-mail is used.
        /// </summary>
        public string AdminEmail { get; set; }
    }
}
