namespace Jallavik.Cms.Common
{
    using System;
    using System.Text;

    public class EkFunctions
    {
        /// <summary>
        /// encode true: the Base64 of the value's UTF-8 bytes; false: the value decoded back from
        /// that form (the stored SMTP password is kept encoded).
        /// </summary>
        public static string EncodeString(bool encode, string value)
        {
            if (encode)
            {
                return Convert.ToBase64String(Encoding.UTF8.GetBytes(value));
            }
            return Encoding.UTF8.GetString(Convert.FromBase64String(value));
        }
    }
}
