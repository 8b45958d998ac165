namespace Jallavik.Cms.Commerce
{
    using System.Collections.Generic;
    using Jallavik.Cms.Common;

    public class OrderData
    {
        public long Id { get; set; }

        public EkEnumeration.OrderStatus Status { get; set; }

        /// <summary>
        /// true when any item's product is tangible (has to be shipped).
        /// </summary>
        public bool HasTangibleItems { get; set; }

        public string ClientIP { get; set; }

        public CustomerData Customer { get; set; }

        public List<OrderPaymentData> Payments { get; set; }
    }

    public class CustomerData
    {
        public string EmailAddress { get; set; }
    }

    public class OrderPaymentData
    {
        /// <summary>
        /// The payment's type name, e.g. Jallavik.Cms.Commerce.CreditCardPayment.
        /// </summary>
        public string PaymentType { get; set; }
    }
}
