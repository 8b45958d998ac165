/*
 * Base class for sequential order workflows that holds an order id and request information in
 * public properties. The workflow runtime can fill these properties from the parameters passed
 * when an instance is created, and the workflow's activities can then read them.
 */
using System.ComponentModel.Design;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Serialization;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Design;
using System.Workflow.Activities;
using Jallavik.Cms;
using Jallavik.Cms.Common;

namespace Jallavik.Workflow.Types
{
    public class OrderingSequentialWorkflowActivity : SequentialWorkflowActivity
    {
        private long _orderId;
        public long OrderId
        {
            get { return _orderId; }
            set { _orderId = value; }
        }

        private EkRequestInformation _requestInformation;
        public EkRequestInformation RequestInformation
        {
            get { return _requestInformation; }
            set { _requestInformation = value; }
        }

        public OrderingSequentialWorkflowActivity()
        {
        }
    }
}
