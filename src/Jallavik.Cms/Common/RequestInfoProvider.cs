namespace Jallavik.Cms.Common
{
    using System.Configuration;

    public class RequestInfoProvider
    {
        /// <summary>
        /// Reads the request information from appSettings (ek_SystemEmail, ek_CommerceAdminEmail,
        /// ek_SMTPEnableSsl; a missing SSL setting is false). The host has no signed-in user, so
        /// UserId stays 0.
        /// </summary>
        public EkRequestInformation GetRequestInformation()
        {
            EkRequestInformation requestInformation = new EkRequestInformation();
            requestInformation.SystemEmail = ConfigurationManager.AppSettings["ek_SystemEmail"];
            requestInformation.CommerceSettings.AdminEmail = ConfigurationManager.AppSettings["ek_CommerceAdminEmail"];

            bool enableSsl;
            bool.TryParse(ConfigurationManager.AppSettings["ek_SMTPEnableSsl"], out enableSsl);
            requestInformation.SMTPEnableSsl = enableSsl;

            return requestInformation;
        }
    }
}
