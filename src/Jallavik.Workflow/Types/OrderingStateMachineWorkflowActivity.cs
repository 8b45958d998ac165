/*
 * Builds a two-state order workflow and holds an order id that the host sets. The constructor
 * calls InitializeComponent, which allows activity changes only while it adds both states, then
 * names the start and finish states by string.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Serialization;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Design;
using System.Workflow.Runtime;
using System.Workflow.Activities;
using System.Workflow.Activities.Rules;

namespace Jallavik.Workflow.Types
{
    /// <summary>
    /// A state machine that starts in OrderReceivedState and finishes in OrderCompletedState; the
    /// state names set as strings must match the StateActivity names.
    /// </summary>
    public class OrderingStateMachineWorkflowActivity : StateMachineWorkflowActivity
    {
        #region Variables

        /// <summary>
        /// Its Name must stay "OrderCompletedState", because CompletedStateName finds it by that
        /// string.
        /// </summary>
        private StateActivity OrderCompletedState;
        /// <summary>
        /// InitialStateName finds this state by its name "OrderReceivedState".
        /// </summary>
        private StateActivity OrderReceivedState;
        /// <summary>
        /// Holds zero until the host sets OrderId, since the setter does no checks.
        /// </summary>
        private Int64 _orderId;
        #endregion

        #region Properties

        public Int64 OrderId
        {
            get
            {
                return this._orderId;
            }
            set
            {
                this._orderId = value;
            }
        }

        #endregion

        public OrderingStateMachineWorkflowActivity()
        {
            InitializeComponent();
        }

        #region Designer Code

        /// <summary>
        /// Initializes the state machine workflow activity.
        /// </summary>
        private void InitializeComponent()
        {
            this.CanModifyActivities = true;

            this.OrderCompletedState = new System.Workflow.Activities.StateActivity();
            this.OrderReceivedState = new System.Workflow.Activities.StateActivity();
            // 
            // OrderCompletedState
            // 
            this.OrderCompletedState.Name = "OrderCompletedState";
            // 
            // OrderReceivedState
            // 
            this.OrderReceivedState.Name = "OrderReceivedState";
            // 
            // OrderingStateMachineWorkflowActivity
            // 
            this.Activities.Add(this.OrderReceivedState);
            this.Activities.Add(this.OrderCompletedState);
            this.CompletedStateName = "OrderCompletedState";
            this.DynamicUpdateCondition = null;
            this.InitialStateName = "OrderReceivedState";
            this.Name = "OrderingStateMachineWorkflowActivity";
            this.CanModifyActivities = false;
        }

        #endregion
    }
}
