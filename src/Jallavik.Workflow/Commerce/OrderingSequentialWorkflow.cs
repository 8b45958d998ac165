/*
 * Supplies the bound properties and condition handlers used by the activity tree built in
 * InitializeComponent. CheckTangibleItems writes HasTangibleItems through its ReturnValue binding,
 * and CheckTangiblItems reads it back to pick a branch. Tangible orders are marked in process and
 * loop in WaitAction while IsProcessPending holds; others are completed, captured and emailed at
 * once.
 */
namespace Jallavik.Workflow.Commerce
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Workflow.Activities;
    using System.Workflow.Runtime;
    using System.Workflow.ComponentModel;

    public sealed partial class OrderingSequentialWorkflow: Jallavik.Workflow.Types.OrderingSequentialWorkflowActivity
    {
      public static DependencyProperty StockInHandProperty = DependencyProperty.Register("StockInHand", typeof(System.Boolean), typeof(OrderingSequentialWorkflow));

      [Category("Misc")]
      [Browsable(true)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
      public bool StockInHand
      {
        get
        {
          return ((bool)(base.GetValue(OrderingSequentialWorkflow.StockInHandProperty)));
        }
        set
        {
          base.SetValue(OrderingSequentialWorkflow.StockInHandProperty, value);
        }
      }

      /// <summary>
      /// Bound by the path "HasTangibleItems" as the ReturnValue target of CheckTangibleItems.
      /// </summary>
      public static DependencyProperty HasTangibleItemsProperty = DependencyProperty.Register("HasTangibleItems", typeof(System.Boolean), typeof(OrderingSequentialWorkflow));

      [Category("Misc")]
      [Browsable(true)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
      public bool HasTangibleItems
      {
        get
        {
          return ((bool)(base.GetValue(OrderingSequentialWorkflow.HasTangibleItemsProperty)));
        }
        set
        {
          base.SetValue(OrderingSequentialWorkflow.HasTangibleItemsProperty, value);
        }
      }

      public OrderingSequentialWorkflow()
      {
        // The activity tree and its bindings exist only after this call.
        InitializeComponent();
      }

      private void CheckStockLevel(System.Object sender, ConditionalEventArgs e)
      {
        e.Result=StockInHand;
      }

      private void CheckTangiblItems(System.Object sender, ConditionalEventArgs e)
      {
        // False selects the Intangible branch, which has no condition of its own.
        e.Result=HasTangibleItems;
      }

      /// <summary>
      /// Asks the order service whether the order is still pending, so WaitAction ends once a
      /// shipped, cancelled or fraud branch has finished and listens again after an update.
      /// </summary>
      private void IsProcessPending(System.Object sender, ConditionalEventArgs e)
      {
        // A new service is built on each loop check, carrying the current RequestInformation.
        e.Result=new Jallavik.Workflow.Services.OrderWorkflowService { RequestInformation = RequestInformation }.IsProcessPending(OrderId);
      }

    }
}
