/*
 * Decides whether an order is paid only by delayed methods. It loads the order through
 * CommerceActivity.GetOrder and sets ReturnValue to true only when there is at least one payment
 * and none of them is a credit card or PayPal payment.
 */
using System;
using System.ComponentModel;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Serialization;
using System.Workflow.ComponentModel.Compiler;
using Jallavik.Workflow.Services;
using System.Workflow.Activities;

namespace Jallavik.Workflow.Activities.Order
{
    [ToolboxItem(typeof(System.Workflow.ComponentModel.Design.ActivityToolboxItem))]
    public class CheckDelayedPaymentTypeActivity : CommerceActivity
    {
        #region Dependency Properties
        public static DependencyProperty ReturnValueProperty = DependencyProperty.Register("ReturnValue", typeof(bool), typeof(CheckDelayedPaymentTypeActivity));
        #endregion

        #region Constuctor
        public CheckDelayedPaymentTypeActivity()
        {
        }

        [ValidationOption(ValidationOption.Required)]
        public bool ReturnValue
        {
            get
            {
                return (bool)base.GetValue(CheckDelayedPaymentTypeActivity.ReturnValueProperty);
            }
            set
            {
                base.SetValue(CheckDelayedPaymentTypeActivity.ReturnValueProperty, value);
            }
        }
        #endregion

        #region Override
        protected override System.Workflow.ComponentModel.ActivityExecutionStatus Execute(System.Workflow.ComponentModel.ActivityExecutionContext executionContext)
        {
            var order = this.GetOrder(executionContext);

            // With no order or no payment list, ReturnValue is left as it was rather than reset to
            // false.
            if (order != null && order.Payments != null)
            {
                // Starts from whether any payments exist, so an empty list gives false and the
                // loop below has nothing to check.
                this.ReturnValue = order.Payments.Count > 0;

                // Check if any of the payment is a credit card or Paypal
                foreach (var payment in order.Payments)
                {
                    // Payment types are compared as full type-name strings, ignoring case. For
                    // example, a payment of some other type followed by a PayPal payment leaves
                    // true after the first and sets false at the second, where the loop stops.
                    if (payment.PaymentType.Equals("Jallavik.Cms.Commerce.CreditCardPayment", StringComparison.OrdinalIgnoreCase) || payment.PaymentType.Equals("Jallavik.Cms.Commerce.PayPalPayment", StringComparison.OrdinalIgnoreCase))
                    {
                        this.ReturnValue = false;
                        break;
                    }
                }
            }

            // All work is synchronous, so the activity closes in the same call.
            return ActivityExecutionStatus.Closed;
        }
        #endregion
    }
}
