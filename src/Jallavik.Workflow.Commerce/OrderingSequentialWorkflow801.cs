/*
 * Runs an order through received, tangible-check and fulfilment steps, and supplies the flag
 * properties and condition handlers that the designer-built activity tree evaluates. After the
 * received email, CheckTangibleItems writes its result into HasTangibleItems through a binding,
 * and CheckTangiblItems then chooses a branch. Tangible orders are marked in process and loop in
 * WaitAction, listening for updated, shipped, cancelled or fraud events while IsProcessPending
 * holds. Intangible orders are completed, captured and emailed at once.
 */
namespace Jallavik.Workflow.Commerce {
    
    
    public sealed partial class OrderingSequentialWorkflow801 : Jallavik.Workflow.Types.OrderingSequentialWorkflowActivity {
        
        #region Instance variables and helpers
        
        public static System.Workflow.ComponentModel.DependencyProperty StockInHandProperty = System.Workflow.ComponentModel.DependencyProperty.Register("StockInHand", typeof(bool), typeof(Jallavik.Workflow.Commerce.OrderingSequentialWorkflow801));
        
        /// <summary>
        /// Filled by the CheckTangibleItems activity's ReturnValue binding, so that activity must
        /// run before the branch condition reads it.
        /// </summary>
        public static System.Workflow.ComponentModel.DependencyProperty HasTangibleItemsProperty = System.Workflow.ComponentModel.DependencyProperty.Register("HasTangibleItems", typeof(bool), typeof(Jallavik.Workflow.Commerce.OrderingSequentialWorkflow801));
        #endregion
        
        public OrderingSequentialWorkflow801() {
            InitializeComponent();
        }
        
        #region Workflow Properties
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.CategoryAttribute("Misc")]
        public bool StockInHand {
            get {
                return ((bool)(base.GetValue(StockInHandProperty)));
            }
            set {
                base.SetValue(StockInHandProperty, value);
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.CategoryAttribute("Misc")]
        public bool HasTangibleItems {
            get {
                return ((bool)(base.GetValue(HasTangibleItemsProperty)));
            }
            set {
                base.SetValue(HasTangibleItemsProperty, value);
            }
        }
        #endregion
        
        #region Workflow Activity Event Handlers
        
        private void CheckStockLevel(object sender, System.Workflow.Activities.ConditionalEventArgs e) {
            e.Result = this.StockInHand;
        }
        
        /// <summary>
        /// True selects the Tangible branch, which marks the order in process and enters the wait
        /// loop. False falls through to the Intangible branch.
        /// </summary>
        private void CheckTangiblItems(object sender, System.Workflow.Activities.ConditionalEventArgs e) {
            e.Result = this.HasTangibleItems;
        }
        
        /// <summary>
        /// WaitAction checks this before each pass. It asks the order service whether the order is
        /// still pending, so the loop ends once a shipped, cancelled or fraud branch has finished.
        /// </summary>
        private void IsProcessPending(object sender, System.Workflow.Activities.ConditionalEventArgs e) {
            // Builds a new service on each evaluation, carrying the workflow's current
            // RequestInformation and OrderId.
            e.Result = new Jallavik.Workflow.Services.OrderWorkflowService { RequestInformation = this.RequestInformation }.IsProcessPending(this.OrderId);
        }
        #endregion
    }
}
