/*
 * Works out a depth number for each item in many flat, parent-linked collections of a fault tree
 * model, and supplies helpers that act on the selected node of two tree views. It also builds the
 * text labels for tree nodes. For each collection, AssignDepths marks root items as depth 0 and
 * all others as unresolved (-1), then repeats passes that give each unresolved item its parent's
 * depth plus one, until a pass changes nothing. A few collections are not trees: they take a depth
 * from an entry in another collection, so they must be filled after that collection. The label
 * builders start from a given label and append one colon-separated segment for each model flag
 * that is set, formatting values through ValueConverter and prefixes through Translator.
 */
using System;
using System.Windows.Forms;

internal partial class TreeViewBuilder
{
    /// <summary>
    /// Fills the depth field of every item in each collection, one collection at a time, in place.
    /// Each collection pairs a link field with a depth field, and the names differ per type. A link
    /// of -1 marks a root, and any other value is the position of the parent in the same
    /// collection. Depths end as 0 for roots and parent depth + 1 below them. Items whose parent
    /// chain never reaches a root, as in a cycle, keep -1. The RBD section also recomputes
    /// IsVisible. FM modes and SSA failures depend on the FM block and SSA function passes that run
    /// before them.
    /// </summary>
    public static void AssignDepths(FaultTreeModel model)
    {
        // Shared by every propagation loop in this method. It is set when a pass resolves at least
        // one item, and each loop ends after a pass that resolves none.
        bool changed;
        // The count is read once and reused by both the seeding loop and the propagation loop for
        // this collection.
        int count = model.PrimaryEventGroupCount();
        for (int i = 0; i < count; i++)
        {
            TreeItem2 item = model.GetPrimaryEventGroup(i);
            // Seeding step: a link of -1 makes the item a root at depth 0, and every other item
            // starts unresolved at -1. Because -1 is also the "unresolved" marker, a parent depth
            // of -1 below always means "not yet known".
            if (item.Index == -1)
            {
                item.Level = 0;
            }
            else
            {
                item.Level = -1;
            }
        }
        // Example with links [-1, 2, 0]. Pass 1: item 1's parent 2 is still -1, so it is skipped.
        // Item 2's parent 0 has depth 0, so item 2 gets 1. Pass 2: item 1 gets 2. Pass 3 resolves
        // nothing and the loop stops. Each pass that continues resolves at least one item, so
        // there are at most count + 1 passes.
        do
        {
            changed = false;
            for (int i = 0; i < count; i++)
            {
                TreeItem2 item = model.GetPrimaryEventGroup(i);
                if (item.Level == -1)
                {
                    // The link is used directly as a position in the same collection, so it must
                    // be -1 or a valid index there.
                    TreeItem2 parent = model.GetPrimaryEventGroup(item.Index);
                    // Only a resolved parent is copied from. This is what makes deeper items wait
                    // for later passes instead of taking a wrong depth.
                    if (parent.Level != -1)
                    {
                        item.Level = parent.Level + 1;
                        changed = true;
                    }
                }
            }
        }
        while (changed);

        // CCF model groups: Position is the parent link and ParentIndex receives the depth.
        count = model.CcfModelGroupCount();
        for (int i = 0; i < count; i++)
        {
            ProjectItem item = model.GetCcfModelGroup(i);
            if (item.Position == -1)
            {
                item.ParentIndex = 0;
            }
            else
            {
                item.ParentIndex = -1;
            }
        }
        do
        {
            changed = false;
            for (int i = 0; i < count; i++)
            {
                ProjectItem item = model.GetCcfModelGroup(i);
                if (item.ParentIndex == -1)
                {
                    ProjectItem parent = model.GetCcfModelGroup(item.Position);
                    if (parent.ParentIndex != -1)
                    {
                        item.ParentIndex = parent.ParentIndex + 1;
                        changed = true;
                    }
                }
            }
        }
        while (changed);

        // Markov model groups: Position is the parent link and Group receives the depth.
        count = model.MarkovModelGroupCount();
        for (int i = 0; i < count; i++)
        {
            TreeItemData2 item = model.GetMarkovModelGroup(i);
            if (item.Position == -1)
            {
                item.Group = 0;
            }
            else
            {
                item.Group = -1;
            }
        }
        do
        {
            changed = false;
            for (int i = 0; i < count; i++)
            {
                TreeItemData2 item = model.GetMarkovModelGroup(i);
                if (item.Group == -1)
                {
                    TreeItemData2 parent = model.GetMarkovModelGroup(item.Position);
                    if (parent.Group != -1)
                    {
                        item.Group = parent.Group + 1;
                        changed = true;
                    }
                }
            }
        }
        while (changed);

        // Weibull set types: index is the parent link and parentIndex receives the depth.
        count = model.WeibullSetTypeCount();
        for (int i = 0; i < count; i++)
        {
            TreeEntry2 item = model.GetWeibullSetType(i);
            if (item.index == -1)
            {
                item.parentIndex = 0;
            }
            else
            {
                item.parentIndex = -1;
            }
        }
        do
        {
            changed = false;
            for (int i = 0; i < count; i++)
            {
                TreeEntry2 item = model.GetWeibullSetType(i);
                if (item.parentIndex == -1)
                {
                    TreeEntry2 parent = model.GetWeibullSetType(item.index);
                    if (parent.parentIndex != -1)
                    {
                        item.parentIndex = parent.parentIndex + 1;
                        changed = true;
                    }
                }
            }
        }
        while (changed);

        // Growth set types: SortIndex is the parent link and BackColor receives the depth, despite
        // its name.
        count = model.GrowthSetTypeCount();
        for (int i = 0; i < count; i++)
        {
            LabelItem item = model.GetGrowthSetType(i);
            if (item.SortIndex == -1)
            {
                item.BackColor = 0;
            }
            else
            {
                item.BackColor = -1;
            }
        }
        do
        {
            changed = false;
            for (int i = 0; i < count; i++)
            {
                LabelItem item = model.GetGrowthSetType(i);
                if (item.BackColor == -1)
                {
                    LabelItem parent = model.GetGrowthSetType(item.SortIndex);
                    if (parent.BackColor != -1)
                    {
                        item.BackColor = parent.BackColor + 1;
                        changed = true;
                    }
                }
            }
        }
        while (changed);

        // RBD blocks: Depth is the parent link and Order receives the depth. This pass also
        // rebuilds IsVisible, so that it ends true for blocks that own something.
        count = model.RbdBlockCount();
        for (int i = 0; i < count; i++)
        {
            ComponentRecord item = model.GetRbdBlock(i);
            if (item.Depth == -1)
            {
                item.Order = 0;
            }
            else
            {
                item.Order = -1;
            }
            // Cleared for every block first, so a block ends true only if one of the steps below
            // marks it during this call.
            item.IsVisible = false;
        }
        do
        {
            changed = false;
            for (int i = 0; i < count; i++)
            {
                ComponentRecord item = model.GetRbdBlock(i);
                if (item.Order == -1)
                {
                    ComponentRecord parent = model.GetRbdBlock(item.Depth);
                    if (parent.Order != -1)
                    {
                        item.Order = parent.Order + 1;
                        // A block is marked as soon as one of its children resolves. A block whose
                        // only children never resolve, because they sit in a cycle, is not marked
                        // by this loop.
                        parent.IsVisible = true;
                        changed = true;
                    }
                }
            }
        }
        while (changed);

        // Repeat blocks whose SortOrder is not -1 mark the RBD block at that position as an owner.
        // The count is re-read from the model on each iteration.
        for (int i = 0; i < model.RbdRepeatBlockCount(); i++)
        {
            SeriesItem repeatBlock = model.GetRbdRepeatBlock(i);
            if (repeatBlock.SortOrder != -1)
            {
                ComponentRecord owner = model.GetRbdBlock(repeatBlock.SortOrder);
                owner.IsVisible = true;
            }
        }
        // RBD nodes likewise mark the block named by ParentId. After this, IsVisible is true for a
        // block with a resolved child, an attached repeat block, or an attached node.
        for (int i = 0; i < model.RbdNodeCount(); i++)
        {
            CurveItem node = model.GetRbdNode(i);
            if (node.ParentId != -1)
            {
                ComponentRecord owner = model.GetRbdBlock(node.ParentId);
                owner.IsVisible = true;
            }
        }

        // Library bitmap types: Depth is the parent link and ParentIndex receives the depth.
        count = model.LibraryBitmapTypeCount();
        for (int i = 0; i < count; i++)
        {
            TreeItem item = model.GetLibraryBitmapType(i);
            if (item.Depth == -1)
            {
                item.ParentIndex = 0;
            }
            else
            {
                item.ParentIndex = -1;
            }
        }
        do
        {
            changed = false;
            for (int i = 0; i < count; i++)
            {
                TreeItem item = model.GetLibraryBitmapType(i);
                if (item.ParentIndex == -1)
                {
                    TreeItem parent = model.GetLibraryBitmapType(item.Depth);
                    if (parent.ParentIndex != -1)
                    {
                        item.ParentIndex = parent.ParentIndex + 1;
                        changed = true;
                    }
                }
            }
        }
        while (changed);

        // Generic data groups: Index is the parent link and ParentIndex receives the depth.
        count = model.GenericDataGroupCount();
        for (int i = 0; i < count; i++)
        {
            TreeEntry item = model.GetGenericDataGroup(i);
            if (item.Index == -1)
            {
                item.ParentIndex = 0;
            }
            else
            {
                item.ParentIndex = -1;
            }
        }
        do
        {
            changed = false;
            for (int i = 0; i < count; i++)
            {
                TreeEntry item = model.GetGenericDataGroup(i);
                if (item.ParentIndex == -1)
                {
                    TreeEntry parent = model.GetGenericDataGroup(item.Index);
                    if (parent.ParentIndex != -1)
                    {
                        item.ParentIndex = parent.ParentIndex + 1;
                        changed = true;
                    }
                }
            }
        }
        while (changed);

        // PD blocks: SourceIndex is the parent link and Rank receives the depth.
        count = model.PdBlockCount();
        for (int i = 0; i < count; i++)
        {
            RbdBlock item = model.GetPdBlock(i);
            if (item.SourceIndex == -1)
            {
                item.Rank = 0;
            }
            else
            {
                item.Rank = -1;
            }
        }
        do
        {
            changed = false;
            for (int i = 0; i < count; i++)
            {
                RbdBlock item = model.GetPdBlock(i);
                if (item.Rank == -1)
                {
                    RbdBlock parent = model.GetPdBlock(item.SourceIndex);
                    if (parent.Rank != -1)
                    {
                        item.Rank = parent.Rank + 1;
                        changed = true;
                    }
                }
            }
        }
        while (changed);

        // Allocation blocks: Index is the parent link and LastIndex receives the depth.
        count = model.AllocationBlockCount();
        for (int i = 0; i < count; i++)
        {
            EventParameters item = model.GetAllocationBlock(i);
            if (item.Index == -1)
            {
                item.LastIndex = 0;
            }
            else
            {
                item.LastIndex = -1;
            }
        }
        do
        {
            changed = false;
            for (int i = 0; i < count; i++)
            {
                EventParameters item = model.GetAllocationBlock(i);
                if (item.LastIndex == -1)
                {
                    EventParameters parent = model.GetAllocationBlock(item.Index);
                    if (parent.LastIndex != -1)
                    {
                        item.LastIndex = parent.LastIndex + 1;
                        changed = true;
                    }
                }
            }
        }
        while (changed);

        // FM blocks: Index is the parent link and Width receives the depth. FM modes below read
        // these Width values, so this pass must come first.
        count = model.FmBlockCount();
        for (int i = 0; i < count; i++)
        {
            ModelData item = model.GetFmBlock(i);
            if (item.Index == -1)
            {
                item.Width = 0;
            }
            else
            {
                item.Width = -1;
            }
        }
        do
        {
            changed = false;
            for (int i = 0; i < count; i++)
            {
                ModelData item = model.GetFmBlock(i);
                if (item.Width == -1)
                {
                    ModelData parent = model.GetFmBlock(item.Index);
                    if (parent.Width != -1)
                    {
                        item.Width = parent.Width + 1;
                        changed = true;
                    }
                }
            }
        }
        while (changed);

        // FM modes are not linked to each other. Each takes one more than the depth of the FM
        // block named by ItemIndex, in a single pass. For example, a block with Width 2 gives Rank
        // 3. A block left unresolved at -1 gives Rank 0, the same as a mode with no block.
        count = model.FmModeCount();
        for (int i = 0; i < count; i++)
        {
            FmMode wire = model.GetFmMode(i);
            if (wire.ItemIndex == -1)
            {
                wire.Rank = 0;
            }
            else
            {
                ModelData layer = model.GetFmBlock(wire.ItemIndex);
                wire.Rank = layer.Width + 1;
            }
        }

        // SSA document groups: Index is the parent link and Position receives the depth.
        count = model.SsaDocumentGroupCount();
        for (int i = 0; i < count; i++)
        {
            TreeItemRecord item = model.GetSsaDocumentGroup(i);
            if (item.Index == -1)
            {
                item.Position = 0;
            }
            else
            {
                item.Position = -1;
            }
        }
        do
        {
            changed = false;
            for (int i = 0; i < count; i++)
            {
                TreeItemRecord item = model.GetSsaDocumentGroup(i);
                if (item.Position == -1)
                {
                    TreeItemRecord parent = model.GetSsaDocumentGroup(item.Index);
                    if (parent.Position != -1)
                    {
                        item.Position = parent.Position + 1;
                        changed = true;
                    }
                }
            }
        }
        while (changed);

        // SSA detection method types: Position is the parent link and ParentIndex receives the
        // depth.
        count = model.SsaDetectionMethodTypeCount();
        for (int i = 0; i < count; i++)
        {
            ItemRecord item = model.GetSsaDetectionMethodType(i);
            if (item.Position == -1)
            {
                item.ParentIndex = 0;
            }
            else
            {
                item.ParentIndex = -1;
            }
        }
        do
        {
            changed = false;
            for (int i = 0; i < count; i++)
            {
                ItemRecord item = model.GetSsaDetectionMethodType(i);
                if (item.ParentIndex == -1)
                {
                    ItemRecord parent = model.GetSsaDetectionMethodType(item.Position);
                    if (parent.ParentIndex != -1)
                    {
                        item.ParentIndex = parent.ParentIndex + 1;
                        changed = true;
                    }
                }
            }
        }
        while (changed);

        // SSA effect types: ParentIndex is the parent link and Level receives the depth.
        count = model.SsaEffectTypeCount();
        for (int i = 0; i < count; i++)
        {
            SsaEffectType item = model.GetSsaEffectType(i);
            if (item.ParentIndex == -1)
            {
                item.Level = 0;
            }
            else
            {
                item.Level = -1;
            }
        }
        do
        {
            changed = false;
            for (int i = 0; i < count; i++)
            {
                SsaEffectType item = model.GetSsaEffectType(i);
                if (item.Level == -1)
                {
                    SsaEffectType parent = model.GetSsaEffectType(item.ParentIndex);
                    if (parent.Level != -1)
                    {
                        item.Level = parent.Level + 1;
                        changed = true;
                    }
                }
            }
        }
        while (changed);

        // SSA phrase types: Index is the parent link and Position receives the depth.
        count = model.SsaPhraseTypeCount();
        for (int i = 0; i < count; i++)
        {
            TreeItemData item = model.GetSsaPhraseType(i);
            if (item.Index == -1)
            {
                item.Position = 0;
            }
            else
            {
                item.Position = -1;
            }
        }
        do
        {
            changed = false;
            for (int i = 0; i < count; i++)
            {
                TreeItemData item = model.GetSsaPhraseType(i);
                if (item.Position == -1)
                {
                    TreeItemData parent = model.GetSsaPhraseType(item.Index);
                    if (parent.Position != -1)
                    {
                        item.Position = parent.Position + 1;
                        changed = true;
                    }
                }
            }
        }
        while (changed);

        // SSA functions: ParentIndex is the parent link and Priority receives the depth. SSA
        // failures read these values next.
        count = model.SsaFunctionCount();
        for (int i = 0; i < count; i++)
        {
            ModelNodeData item = model.GetSsaFunction(i);
            if (item.ParentIndex == -1)
            {
                item.Priority = 0;
            }
            else
            {
                item.Priority = -1;
            }
        }
        do
        {
            changed = false;
            for (int i = 0; i < count; i++)
            {
                ModelNodeData item = model.GetSsaFunction(i);
                if (item.Priority == -1)
                {
                    ModelNodeData parent = model.GetSsaFunction(item.ParentIndex);
                    if (parent.Priority != -1)
                    {
                        item.Priority = parent.Priority + 1;
                        changed = true;
                    }
                }
            }
        }
        while (changed);

        // SSA failures hang under SSA functions rather than under each other. Category is the
        // function's Priority + 1, or 0 when Index is -1. For example, a failure under a function
        // at Priority 1 gets Category 2.
        count = model.SsaFailureCount();
        for (int i = 0; i < count; i++)
        {
            EventNode2 module = model.GetSsaFailure(i);
            if (module.Index == -1)
            {
                module.Category = 0;
            }
            else
            {
                ModelNodeData input = model.GetSsaFunction(module.Index);
                module.Category = input.Priority + 1;
            }
        }
    }

    /// <summary>
    /// Expands the selected primary node and all of its descendants. It does nothing when no node
    /// is selected.
    /// </summary>
    public static void ExpandSelectedPrimary()
    {
        if (TreeViewBuilder.PrimaryTreeView.SelectedNode != null)
        {
            // BeginUpdate and EndUpdate hold off repainting, so the view redraws once after the
            // whole expansion rather than once per node.
            TreeViewBuilder.PrimaryTreeView.BeginUpdate();
            TreeViewBuilder.PrimaryTreeView.SelectedNode.ExpandAll();
            TreeViewBuilder.PrimaryTreeView.EndUpdate();
        }
    }

    /// <summary>
    /// Collapses the selected primary node inside a BeginUpdate/EndUpdate pair. It does nothing
    /// when nothing is selected.
    /// </summary>
    public static void CollapseSelectedPrimary()
    {
        if (TreeViewBuilder.PrimaryTreeView.SelectedNode != null)
        {
            TreeViewBuilder.PrimaryTreeView.BeginUpdate();
            TreeViewBuilder.PrimaryTreeView.SelectedNode.Collapse();
            TreeViewBuilder.PrimaryTreeView.EndUpdate();
        }
    }

    /// <summary>
    /// Works like ExpandSelectedPrimary, but on the secondary tree view.
    /// </summary>
    public static void ExpandSelectedSecondary()
    {
        if (TreeViewBuilder.SecondaryTreeView.SelectedNode != null)
        {
            TreeViewBuilder.SecondaryTreeView.BeginUpdate();
            TreeViewBuilder.SecondaryTreeView.SelectedNode.ExpandAll();
            TreeViewBuilder.SecondaryTreeView.EndUpdate();
        }
    }

    /// <summary>
    /// Works like CollapseSelectedPrimary, but on the secondary tree view.
    /// </summary>
    public static void CollapseSelectedSecondary()
    {
        if (TreeViewBuilder.SecondaryTreeView.SelectedNode != null)
        {
            TreeViewBuilder.SecondaryTreeView.BeginUpdate();
            TreeViewBuilder.SecondaryTreeView.SelectedNode.Collapse();
            TreeViewBuilder.SecondaryTreeView.EndUpdate();
        }
    }

    /// <summary>
    /// True when a primary node is selected and has at least one direct child. GetNodeCount(false)
    /// counts only the first level below the node, and having no selection gives false.
    /// </summary>
    public static bool HasChildrenPrimary()
    {
        if (TreeViewBuilder.PrimaryTreeView.SelectedNode != null && TreeViewBuilder.PrimaryTreeView.SelectedNode.GetNodeCount(false) != 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Works like HasChildrenPrimary, but on the secondary tree view's selected node.
    /// </summary>
    public static bool HasChildrenSecondary()
    {
        if (TreeViewBuilder.SecondaryTreeView.SelectedNode != null && TreeViewBuilder.SecondaryTreeView.SelectedNode.GetNodeCount(false) != 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the shared image list held in NodeImages.
    /// </summary>
    public static ImageList GetNodeImages()
    {
        return TreeViewBuilder.NodeImages;
    }

    /// <summary>
    /// Reports whether the primary tree view control currently has keyboard focus.
    /// </summary>
    public static bool IsPrimaryFocused()
    {
        return TreeViewBuilder.PrimaryTreeView.Focused;
    }

    public static bool IsSecondaryFocused()
    {
        return TreeViewBuilder.SecondaryTreeView.Focused;
    }

    /// <summary>
    /// Looks up the tree node that the model holds for the given object type and index, then
    /// scrolls to it and selects it. A null lookup leaves the current selection unchanged.
    /// </summary>
    public static void SelectPrimaryNode(FaultTreeModel.ObjectType objectType, FaultTreeModel model, int index)
    {
        TreeNode treeNode = model.GetTreeNode(objectType, index);
        if (treeNode != null)
        {
            TreeViewBuilder.PrimaryTreeView.BeginUpdate();
            // EnsureVisible expands collapsed ancestors and scrolls the node into view before it
            // is made the selection.
            treeNode.EnsureVisible();
            TreeViewBuilder.PrimaryTreeView.SelectedNode = treeNode;
            TreeViewBuilder.PrimaryTreeView.EndUpdate();
        }
    }

    /// <summary>
    /// Works like SelectPrimaryNode, but on the secondary tree view. The node comes from the same
    /// model lookup.
    /// </summary>
    public static void SelectSecondaryNode(FaultTreeModel.ObjectType objectType, FaultTreeModel model, int index)
    {
        TreeNode treeNode = model.GetTreeNode(objectType, index);
        if (treeNode != null)
        {
            TreeViewBuilder.SecondaryTreeView.BeginUpdate();
            treeNode.EnsureVisible();
            TreeViewBuilder.SecondaryTreeView.SelectedNode = treeNode;
            TreeViewBuilder.SecondaryTreeView.EndUpdate();
        }
    }

    /// <summary>
    /// True only when the model's integer value for the slot's kind and index is exactly 1. Any
    /// other value, including 0 or 2, gives false.
    /// </summary>
    internal static bool HasSingleMatch(ObjectSlot slot)
    {
        FaultTreeModel model = slot.Target;
        return model.GetIntValue(slot.Kind, slot.Index) == 1;
    }

    /// <summary>
    /// Builds a component node label by appending segments to the given label, in a fixed order,
    /// for each search flag set on the model. The text segments come first, then a quantity
    /// segment, then numeric segments. The numeric segments are added only when the model is the
    /// current project. Segments are joined with ':', and no colon is added before the first one
    /// when the label is empty. For example, label "P1" with only SearchWholeWord set and scenario
    /// Notes "Valve" gives "P1:Valve".
    /// </summary>
    public static string BuildComponentLabel(string label, FaultTreeModel model, RbdBlock block)
    {
        string text = label;
        // The block's kind is used as an index into CodeRegistry.Components. The resulting
        // scenario decides the catalog name, the notes and which rules below apply through
        // MaxIndex.
        ScenarioData scenario = CodeRegistry.Components[(int)block.Kind];
        if (model.SearchCaseSensitive)
        {
            // This separator check appears before every segment. It keeps an empty starting label
            // from producing a leading ':'.
            if (text.Length > 0)
            {
                text += ":";
            }
            text += CodeRegistry.GetCatalogName((CodeRegistry.CatalogKind)scenario.MinIndex);
        }
        if (model.SearchWholeWord)
        {
            if (text.Length > 0)
            {
                text += ":";
            }
            text += scenario.Notes;
        }
        // Which flag shows the block notes depends on the scenario. SearchRegex governs scenarios
        // with MaxIndex 0, and SearchInFiles governs the rest. Empty notes are never appended.
        if ((model.SearchRegex && block.Notes.Length > 0 && scenario.MaxIndex == 0) || (model.SearchInFiles && block.Notes.Length > 0 && scenario.MaxIndex != 0))
        {
            if (text.Length > 0)
            {
                text += ":";
            }
            text += block.Notes;
        }
        if (model.SearchInFolders && block.Unit.Length > 0)
        {
            if (text.Length > 0)
            {
                text += ":";
            }
            text += block.Unit;
        }
        if (model.SearchInComments && block.Comment.Length > 0)
        {
            if (text.Length > 0)
            {
                text += ":";
            }
            text += block.Comment;
        }
        if (model.SearchInStrings && block.Expression.Length > 0)
        {
            if (text.Length > 0)
            {
                text += ":";
            }
            text += block.Expression;
        }
        // For kinds other than Generic, the block's own Quantity parameter is shown, as "n=" plus
        // its Rank, only when that entry is selected.
        if (model.SearchInNames && block.Kind != CodeRegistry.ComponentKind.Generic)
        {
            RankedEntry entry = CodeRegistry.GetParameter(block, CodeRegistry.ParameterId.Quantity);
            if (entry.IsSelected)
            {
                if (text.Length > 0)
                {
                    text += ":";
                }
                text = text + Translator.Translate("n=") + ValueConverter.FormatInteger(entry.Rank);
            }
        }
        else if (model.SearchInNames && block.Kind == CodeRegistry.ComponentKind.Generic)
        {
            // A Generic block has no quantity of its own. It borrows one from a matching PD block
            // and shows "n=1" when none is found or the match has no selected quantity.
            int num = 1;
            for (int i = 0; i < model.PdBlockCount(); i++)
            {
                RbdBlock other = model.GetPdBlock(i);
                // A match must be a non-Generic PD block whose scenario has MaxIndex 0 and whose
                // Notes equal this block's Notes. The Notes comparison ignores case under the
                // current culture.
                if (CodeRegistry.Components[(int)other.Kind].MaxIndex == 0 && other.Kind != CodeRegistry.ComponentKind.Generic && string.Compare(other.Notes, block.Notes, true, System.Globalization.CultureInfo.CurrentCulture) == 0)
                {
                    RankedEntry otherEntry = CodeRegistry.GetParameter(other, CodeRegistry.ParameterId.Quantity);
                    if (otherEntry.IsSelected)
                    {
                        num = otherEntry.Rank;
                    }
                    // The search stops at the first match even when its quantity is not selected,
                    // so a later match is never consulted.
                    break;
                }
            }
            if (text.Length > 0)
            {
                text += ":";
            }
            text = text + Translator.Translate("n=") + ValueConverter.FormatInteger(num);
        }
        // This and the other numeric segments need the model to compare equal to the current
        // project, so labels built for any other project show only the text segments.
        if (model.SearchInValues && model == StartupManager.GetCurrentProject())
        {
            if (text.Length > 0)
            {
                text += ":";
            }
            text = text + Translator.Translate("FR=") + ValueConverter.FormatNumberWithSettings(block.Minimum, true);
            // For the three listed kinds, a derived rate of Threshold × Minimum follows in
            // brackets. const_28 labels it CR and the other two label it IR. For example, Minimum
            // 2e-6 and Threshold 0.5 give 1e-6.
            if (block.Kind == CodeRegistry.ComponentKind.const_28 || block.Kind == CodeRegistry.ComponentKind.const_30 || block.Kind == CodeRegistry.ComponentKind.const_31)
            {
                double num2 = block.Threshold * block.Minimum;
                if (block.Kind == CodeRegistry.ComponentKind.const_28)
                {
                    text = text + Translator.Translate("(CR=") + ValueConverter.FormatNumberWithSettings(num2, true) + ")";
                }
                else
                {
                    text = text + Translator.Translate("(IR=") + ValueConverter.FormatNumberWithSettings(num2, true) + ")";
                }
            }
        }
        // MTTF shows the block's Offset, and is skipped when Minimum is exactly zero.
        if (model.SearchInTags && block.Minimum != 0.0 && model == StartupManager.GetCurrentProject())
        {
            if (text.Length > 0)
            {
                text += ":";
            }
            text = text + Translator.Translate("MTTF=") + ValueConverter.FormatNumberWithSettings(block.Offset, true);
        }
        if (model.SearchInNotes && model == StartupManager.GetCurrentProject())
        {
            double num3 = 0.0;
            // Without links, MTTR comes from the block's const_1 parameter Score and stays 0 if
            // that entry is not selected. With links, the block's Bias is used instead.
            if (block.Links.Count == 0)
            {
                RankedEntry repairEntry = CodeRegistry.GetParameter(block, CodeRegistry.ParameterId.const_1);
                if (repairEntry.IsSelected)
                {
                    num3 = repairEntry.Score;
                }
            }
            else
            {
                num3 = block.Bias;
            }
            // A zero MTTR is still shown for kinds that HasRepairTimeParameter accepts.
            if (CodeRegistry.HasRepairTimeParameter(block.Kind) || num3 > 0.0)
            {
                if (text.Length > 0)
                {
                    text += ":";
                }
                text = text + Translator.Translate("MTTR=") + ValueConverter.FormatNumberWithSettings(num3, true);
            }
        }
        // The Q segment, like the A segment below, is limited to scenarios with MaxIndex 0.
        if (model.SearchInHistory && scenario.MaxIndex == 0 && model == StartupManager.GetCurrentProject())
        {
            if (text.Length > 0)
            {
                text += ":";
            }
            text = text + Translator.Translate("Q=") + ValueConverter.FormatNumberWithSettings(block.Maximum, true);
        }
        if (model.SearchInReferences && scenario.MaxIndex == 0 && model == StartupManager.GetCurrentProject())
        {
            if (text.Length > 0)
            {
                text += ":";
            }
            text = text + Translator.Translate("A=") + ValueConverter.FormatNumberWithSettings(block.Scale, true);
        }
        if (model.SearchInResources && model == StartupManager.GetCurrentProject())
        {
            if (text.Length > 0)
            {
                text += ":";
            }
            // The CB value is followed by a literal '%' sign.
            text = text + Translator.Translate("CB=") + ValueConverter.FormatNumberWithSettings(block.Weight, true) + "%";
        }
        if (model.SearchInAssets && model == StartupManager.GetCurrentProject())
        {
            if (text.Length > 0)
            {
                text += ":";
            }
            text = text + Translator.Translate("FYM=") + ValueConverter.FormatNumberWithSettings(block.Tolerance, true);
        }
        // A flag-only segment: "RI" is appended with no value when the block is locked.
        if (model.SearchInScripts && block.IsLocked && model == StartupManager.GetCurrentProject())
        {
            if (text.Length > 0)
            {
                text += ":";
            }
            text += Translator.Translate("RI");
        }
        return text;
    }

    /// <summary>
    /// Builds a task label by prefixing the label with the scale, when it is not 1, and then with a
    /// one-letter phase code, and by appending the duration. Because the phase prefix is added
    /// last, it comes first. For example, Scale 2, phase Checkout, label "Pump" and Duration 3 give
    /// "C: 2 x Pump:t=3", with the numbers as FormatNumber renders them.
    /// </summary>
    public static string BuildSubsystemLabel(string label, FaultTreeModel model, PdTask task)
    {
        string text = label;
        // A scale of exactly 1.0 adds no multiplier. Any other value, including 0, is shown.
        if (task.Scale != 1.0)
        {
            text = ValueConverter.FormatNumber(task.Scale) + " x " + text;
        }
        // When bool_0 is set, this empty branch skips the phase prefix, but the duration is still
        // appended. A phase not listed below also gets no prefix.
        if (task.bool_0)
        {
        }
        else if (task.Phase == PdTask.ComponentType.Alignment)
        {
            text = "A: " + text;
        }
        else if (task.Phase == PdTask.ComponentType.Checkout)
        {
            text = "C: " + text;
        }
        else if (task.Phase == PdTask.ComponentType.Disassembly)
        {
            text = "D: " + text;
        }
        else if (task.Phase == PdTask.ComponentType.FaultIsolation)
        {
            text = "F: " + text;
        }
        else if (task.Phase == PdTask.ComponentType.Interchange)
        {
            text = "I: " + text;
        }
        else if (task.Phase == PdTask.ComponentType.Preparation)
        {
            text = "P: " + text;
        }
        else if (task.Phase == PdTask.ComponentType.Reassembly)
        {
            text = "R: " + text;
        }
        else if (task.Phase == PdTask.ComponentType.StartUp)
        {
            text = "S: " + text;
        }
        // ":t=" is appended unconditionally, so an empty label with no other prefix yields text
        // that starts with ":t=".
        text = text + ":t=" + ValueConverter.FormatNumber(task.Duration);
        return text;
    }

    /// <summary>
    /// Same format as BuildSubsystemLabel, but the multiplier comes from the link's Quantity, while
    /// the phase and duration come from the task the link points to. There is no bool_0 check here,
    /// so every listed phase gets its letter.
    /// </summary>
    public static string BuildSubsystemLinkLabel(string label, FaultTreeModel model, Link link)
    {
        // TaskIndex must be a valid task position in this model, since the task is read before
        // anything else.
        PdTask task = model.GetPdTask(link.TaskIndex);
        string text = label;
        if (link.Quantity != 1.0)
        {
            text = ValueConverter.FormatNumber(link.Quantity) + " x " + text;
        }
        if (task.Phase == PdTask.ComponentType.Alignment)
        {
            text = "A: " + text;
        }
        else if (task.Phase == PdTask.ComponentType.Checkout)
        {
            text = "C: " + text;
        }
        else if (task.Phase == PdTask.ComponentType.Disassembly)
        {
            text = "D: " + text;
        }
        else if (task.Phase == PdTask.ComponentType.FaultIsolation)
        {
            text = "F: " + text;
        }
        else if (task.Phase == PdTask.ComponentType.Interchange)
        {
            text = "I: " + text;
        }
        else if (task.Phase == PdTask.ComponentType.Preparation)
        {
            text = "P: " + text;
        }
        else if (task.Phase == PdTask.ComponentType.Reassembly)
        {
            text = "R: " + text;
        }
        else if (task.Phase == PdTask.ComponentType.StartUp)
        {
            text = "S: " + text;
        }
        text = text + ":t=" + ValueConverter.FormatNumber(task.Duration);
        return text;
    }

    /// <summary>
    /// Builds the system summary label. SearchExact must be set for any segment to appear.
    /// SearchPhonetic then chooses between the risk, criticality and frequency segments (when
    /// clear) and the RPN pair (when set). DisplayRotated, DisplayMirrored and DisplayPulsing each
    /// enable their own segments.
    /// </summary>
    public static string BuildSystemSummary(string label, FaultTreeModel model)
    {
        string text = label;
        if (!model.SearchPhonetic && model.DisplayRotated && model.SearchExact)
        {
            if (text.Length > 0)
            {
                text += ":";
            }
            text = text + Translator.Translate("RSK=") + ValueConverter.FormatNumberWithSettings(model.DisplayShadowOffset, true);
        }
        // Adds one "Cr[name]=value" entry for each FM severity whose model value at the same index
        // is above zero. Zero and negative values are skipped.
        if (!model.SearchPhonetic && model.DisplayMirrored && model.SearchExact)
        {
            int num = 0;
            for (int i = 0; i < model.FmSeverityCount(); i++)
            {
                ReportNode node = model.GetFmSeverity(i);
                if (model.GetValue(i) > 0.0)
                {
                    // The first entry is joined with ':' when there is text before it, and later
                    // entries are joined with ','. For example, label "Sys" with values 0, 0.2 and
                    // 0.5 for severities A, B and C gives "Sys:Cr[B]=0.2,Cr[C]=0.5", with Cr
                    // translated.
                    if (num == 0 && text.Length > 0)
                    {
                        text += ":";
                    }
                    if (num > 0)
                    {
                        text += ",";
                    }
                    string[] parts = new string[6];
                    parts[0] = text;
                    parts[1] = Translator.Translate("Cr");
                    parts[2] = "[";
                    parts[3] = node.Name;
                    parts[4] = "]=";
                    parts[5] = ValueConverter.FormatNumberWithSettings(model.GetValue(i), true);
                    text = string.Concat(parts);
                    num++;
                }
            }
        }
        // Shows two integers as one segment, "RPN=" from DisplayLayer and "RPNR=" from
        // DisplayOrder, with their own ':' between them.
        if (model.SearchPhonetic && model.DisplayMirrored && model.SearchExact)
        {
            if (text.Length > 0)
            {
                text += ":";
            }
            string[] parts = new string[6];
            parts[0] = text;
            parts[1] = Translator.Translate("RPN=");
            parts[2] = ValueConverter.FormatInteger(model.DisplayLayer);
            parts[3] = ":";
            parts[4] = Translator.Translate("RPNR=");
            parts[5] = ValueConverter.FormatInteger(model.DisplayOrder);
            text = string.Concat(parts);
        }
        // Shows DisplayScaleX as the FR value. It needs SearchPhonetic clear, like the first two
        // segments.
        if (!model.SearchPhonetic && model.DisplayPulsing && model.SearchExact)
        {
            if (text.Length > 0)
            {
                text += ":";
            }
            text = text + Translator.Translate("FR=") + ValueConverter.FormatNumberWithSettings(model.DisplayScaleX, true);
        }
        return text;
    }

    /// <summary>
    /// Returns the label unchanged. The model argument is not used.
    /// </summary>
    public static string BuildEmptyLabel(string label, FaultTreeModel model)
    {
        string text = label;
        return text;
    }

    /// <summary>
    /// Builds model-level reliability figures with the same flags and the same current-project rule
    /// as BuildComponentLabel. The FR, MTTF and MTTR values are each followed by a space and a unit
    /// label chosen from the model's rate settings.
    /// </summary>
    public static string BuildReliabilityMetrics(string label, FaultTreeModel model)
    {
        string text = label;
        if (model.SearchInValues && model == StartupManager.GetCurrentProject())
        {
            if (text.Length > 0)
            {
                text += ":";
            }
            text = text + Translator.Translate("FR=") + ValueConverter.FormatNumberWithSettings(model.Frequency, true);
            text = text + " " + AnalysisState.RateUnitLabel(model.RateUnit2);
        }
        // MTTF, taken from ReportLineHeight, is skipped when Frequency is exactly zero.
        if (model.SearchInTags && model.Frequency != 0.0 && model == StartupManager.GetCurrentProject())
        {
            if (text.Length > 0)
            {
                text += ":";
            }
            text = text + Translator.Translate("MTTF=") + ValueConverter.FormatNumberWithSettings(model.ReportLineHeight, true);
            text = text + " " + AnalysisState.TimeBaseLabel(model.RateUnit2);
        }
        // MTTR's unit label comes from RateMode2, while FR and MTTF use RateUnit2.
        if (model.SearchInNotes && model == StartupManager.GetCurrentProject())
        {
            if (text.Length > 0)
            {
                text += ":";
            }
            text = text + Translator.Translate("MTTR=") + ValueConverter.FormatNumberWithSettings(model.ReportRowGap, true);
            text = text + " " + AnalysisState.TimeUnitLabel(model.RateMode2);
        }
        if (model.SearchInHistory && model == StartupManager.GetCurrentProject())
        {
            if (text.Length > 0)
            {
                text += ":";
            }
            text = text + Translator.Translate("Q=") + ValueConverter.FormatNumberWithSettings(model.ReportPageWidth, true);
        }
        if (model.SearchInReferences && model == StartupManager.GetCurrentProject())
        {
            if (text.Length > 0)
            {
                text += ":";
            }
            text = text + Translator.Translate("A=") + ValueConverter.FormatNumberWithSettings(model.ReportPageHeight, true);
        }
        if (model.SearchInAssets && model == StartupManager.GetCurrentProject())
        {
            if (text.Length > 0)
            {
                text += ":";
            }
            text = text + Translator.Translate("FYM=") + ValueConverter.FormatNumberWithSettings(model.ReportColumnGap, true);
        }
        return text;
    }

    /// <summary>
    /// Appends at most one target segment, chosen by ReliabilityMeasure, and only for the current
    /// project. Any other measure, or a model that is not current, returns the label unchanged.
    /// Unlike the other builders, values here use FormatNumber without settings.
    /// </summary>
    public static string BuildTargetSummary(string label, FaultTreeModel model)
    {
        string text = label;
        if (model.ReliabilityMeasure == AnalysisHelpers2.ReliabilityMeasure.Reliability && model == StartupManager.GetCurrentProject())
        {
            if (text.Length > 0)
            {
                text += ":";
            }
            text = text + Translator.Translate("Reliability target") + "=" + ValueConverter.FormatNumber(model.SyncScaleX);
        }
        else if (model.ReliabilityMeasure == AnalysisHelpers2.ReliabilityMeasure.FailureRate && model == StartupManager.GetCurrentProject())
        {
            if (text.Length > 0)
            {
                text += ":";
            }
            text = text + Translator.Translate("Failure rate target") + "=" + ValueConverter.FormatNumber(model.SyncScaleY);
            // Only the failure rate and MTTF targets carry a unit label, and both take it from
            // RateUnit4.
            text = text + " " + AnalysisState.RateUnitLabel(model.RateUnit4);
        }
        else if (model.ReliabilityMeasure == AnalysisHelpers2.ReliabilityMeasure.Mttf && model == StartupManager.GetCurrentProject())
        {
            if (text.Length > 0)
            {
                text += ":";
            }
            text = text + Translator.Translate("MTTF target") + "=" + ValueConverter.FormatNumber(model.SyncScaleZ);
            text = text + " " + AnalysisState.TimeBaseLabel(model.RateUnit4);
        }
        return text;
    }

    /// <summary>
    /// Builds a block count label from the parameters. A plain count is shown when SyncDenied is
    /// set. Up to four starred values, n*, R*, FR* and MTTF* in that fixed order, are shown when
    /// SyncAllowed is set and the model is the current project. The starred prefixes are not passed
    /// through Translator.
    /// </summary>
    public static string BuildBlockCountLabel(string label, FaultTreeModel model, EventParameters parameters)
    {
        string text = label;
        if (model.SyncDenied)
        {
            if (text.Length > 0)
            {
                text += ":";
            }
            // string.Concat over objects renders parameters.Type through its own string
            // conversion, not through ValueConverter, and the "n=" prefix is not translated.
            text = string.Concat(new object[]
            {
                text,
                "n=",
                parameters.Type
            });
        }
        // SyncDenied and SyncAllowed are tested separately, so a model with both set gets both the
        // plain count and the starred segments.
        if (model.SyncAllowed && model == StartupManager.GetCurrentProject())
        {
            if (model.SyncDeferred)
            {
                if (text.Length > 0)
                {
                    text += ":";
                }
                text = text + "n*=" + ValueConverter.FormatNumberWithSettings(parameters.Divisor, true);
            }
            if (model.SyncScheduled)
            {
                if (text.Length > 0)
                {
                    text += ":";
                }
                text = text + "R*=" + ValueConverter.FormatNumberWithSettings(parameters.Shift, true);
            }
            if (model.SyncImmediate)
            {
                if (text.Length > 0)
                {
                    text += ":";
                }
                text = text + "FR*=" + ValueConverter.FormatNumberWithSettings(parameters.Bias, true);
            }
            if (model.SyncSilent)
            {
                if (text.Length > 0)
                {
                    text += ":";
                }
                text = text + "MTTF*=" + ValueConverter.FormatNumberWithSettings(parameters.Multiplier, true);
            }
        }
        return text;
    }
}
