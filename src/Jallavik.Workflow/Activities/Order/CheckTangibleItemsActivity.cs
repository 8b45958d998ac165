/*
 * Reports whether an order contains tangible items. It loads the order through
 * CommerceActivity.GetOrder, copies the order's HasTangibleItems flag into ReturnValue, and
 * completes in the same call.
 */
using System.ComponentModel;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using Jallavik.Workflow.Services;
using System.Workflow.Activities;

namespace Jallavik.Workflow.Activities.Order
{
    [ToolboxItem(typeof(System.Workflow.ComponentModel.Design.ActivityToolboxItem))]
    public class CheckTangibleItemsActivity : CommerceActivity
    {
        #region Dependency Properties
        public static DependencyProperty ReturnValueProperty = DependencyProperty.Register("ReturnValue", typeof(bool), typeof(CheckTangibleItemsActivity));
        #endregion

        #region Constuctor
        public CheckTangibleItemsActivity()
        {
        } 
        [ValidationOption(ValidationOption.Required)]
        public bool ReturnValue
        {
            get
            {
                return (bool)base.GetValue(CheckTangibleItemsActivity.ReturnValueProperty);
            }
            set
            {
                base.SetValue(CheckTangibleItemsActivity.ReturnValueProperty, value);
            }
        }
        #endregion

        #region Override
        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            var order = this.GetOrder(executionContext);

            // If no order is found, ReturnValue keeps its earlier value instead of becoming false.
            if (order != null)
            {
                this.ReturnValue = order.HasTangibleItems;
            }

            // No asynchronous work is scheduled, so the activity is closed at once.
            return ActivityExecutionStatus.Closed;

        }
        #endregion
    }
}
