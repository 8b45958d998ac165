namespace Jallavik.Cms
{
    using Jallavik.Cms.Commerce;
    using Jallavik.Cms.Common;

    /// <summary>
    /// Creates the CMS objects the workflows work with.
    /// </summary>
    public class ObjectFactory
    {
        public static IOrderManager GetOrderManager(EkRequestInformation requestInformation)
        {
            return new OrderManager(requestInformation);
        }

        public static RequestInfoProvider GetRequestInfoProvider()
        {
            return new RequestInfoProvider();
        }
    }
}
