/*
 * Refreshes tree-view nodes for a changed object, batching redraws between BeginUpdate and
 * EndUpdate. It then recomputes derived data that depends on the object's kind, and finally clears
 * SuppressSelection.
 */
using System;
using System.Windows.Forms;

internal partial class TreeViewBuilder {
  public static void RefreshNode(ObjectSlot slot) {
    TreeViewBuilder.PrimaryTreeView.BeginUpdate();
    // The net tree's redraw is suspended only for tasks, and EndUpdate below uses the same test so
    // the calls stay paired.
    if (slot.Kind == FaultTreeModel.ObjectType.PDTASK) {
      TreeViewBuilder.NetTreeView.BeginUpdate();
    }
    TreeViewBuilder.SyncTreeNode(slot, false);
    if (slot.Kind == FaultTreeModel.ObjectType.PDTASK) {
      TreeViewBuilder.NetTreeView.EndUpdate();
    }
    // For a disabled primary event, each child index gets a fresh slot marked enabled and is
    // resynced individually.
    if (slot.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT && !slot.IsEnabled) {
      EventData eventData = slot.Target.GetPrimaryEvent(slot.Index);
      for (int i = 0; i < eventData.ChildCount(); i++) {
        ObjectSlot childSlot = new ObjectSlot(FaultTreeModel.ObjectType.PRIMARYEVENT, slot.Target, slot.Index, i, -1);
        childSlot.IsEnabled = true;
        TreeViewBuilder.SyncTreeNode(childSlot, false);
      }
    }
    TreeViewBuilder.PrimaryTreeView.EndUpdate();
    // Kind-specific recomputations run after redraw resumes; a block-level FMECA change triggers
    // both the text refresh and the reordering.
    if (slot.Kind == FaultTreeModel.ObjectType.FMBLOCK) {
      TreeViewBuilder.RefreshFmecaNodeText();
    }
    if (slot.Kind == FaultTreeModel.ObjectType.FMBLOCK || slot.Kind == FaultTreeModel.ObjectType.FMMODE) {
      FmeaFileTransfer.ComputeTreeOrdering();
    }
    if (slot.Kind == FaultTreeModel.ObjectType.PDBLOCK || slot.Kind == FaultTreeModel.ObjectType.PDTASK) {
      CodeRegistry.UpdateProcessDiagram();
    }
    if (slot.Kind == FaultTreeModel.ObjectType.ALLOCATIONBLOCK) {
      AnalysisHelpers2.ComputeAllocationWeights();
    }
    if (slot.Kind == FaultTreeModel.ObjectType.SSAFUNCTION || slot.Kind == FaultTreeModel.ObjectType.SSAFAILURE) {
      TreeViewBuilder.AssignDepths(slot.Target);
      AnalysisHelpers.AssignFailureRanks();
    }
    // Reset only after every refresh step has run.
    TreeViewBuilder.SuppressSelection = false;
  }

  public static void RefreshSecondaryTree(ObjectSlot slot) {
    TreeViewBuilder.SecondaryTreeView.BeginUpdate();
    TreeViewBuilder.SyncTreeNode(slot, false);
    TreeViewBuilder.SecondaryTreeView.EndUpdate();
    TreeViewBuilder.SuppressSelection = false;
  }
}
