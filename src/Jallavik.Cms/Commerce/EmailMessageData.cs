/*
 * Subject and text of one order e-mail, filled by GetOrderMessage.
 */
namespace Jallavik.Cms.Commerce
{
    public class EmailMessageData
    {
        public string Subject { get; set; }

        public string Text { get; set; }
    }
}
