/*
 * Builds and maintains the contents of the application's WinForms tree views from the current
 * project. It fills a parts-library tree of groups and a net tree that shows prediction tasks in
 * the Prediction module. In the FMECA module the net tree shows the blocks, failure modes and mode
 * links around the selected block, optionally followed by "Function Net" and "Failure Net"
 * sections that trace link chains up and down. Static fields hold the controls, menus and image
 * list passed to SetTreeViews, which the tree methods dereference without null checks.
 * RebuildNetTree drives the net tree: it can first record expansion and selection into flags on
 * the model via SaveExpansionState, then clear and refill the nodes and replay those flags so a
 * rebuild keeps the user's view. Net-tree nodes carry ObjectSlot tags and library nodes carry
 * GroupList indexes, which the selection getters read back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

internal partial class TreeViewBuilder
{
    /// <summary>
    /// Set together with the other views by SetTreeViews; no method here checks these fields for
    /// null.
    /// </summary>
    public static TreeView PrimaryTreeView;

    public static TreeView SecondaryTreeView;

    /// <summary>
    /// Filled by RebuildNetTree, AddFunctionNode and AddFailureNode; every node those methods
    /// create gets an ObjectSlot Tag, which GetSelectedNetItem and the other getters cast without a
    /// type check.
    /// </summary>
    public static TreeView NetTreeView;

    /// <summary>
    /// Filled by LoadLibraryTree; its node tags are ints, either an index into
    /// PartsLibrary.GroupList or -1 on the root node.
    /// </summary>
    public static TreeView LibraryTreeView;

    private static ImageList NodeImages;

    private static ContextMenuStrip FaultTreeMenu;

    private static ContextMenuStrip EventTreeMenu;

    /// <summary>
    /// Attached to the net tree again on every RebuildNetTree call.
    /// </summary>
    private static ContextMenuStrip NetTreeMenu;

    /// <summary>
    /// Attached to the library tree again on every LoadLibraryTree call.
    /// </summary>
    private static ContextMenuStrip LibraryTreeMenu;

    public static ObjectSlot CurrentTarget;

    public static bool IsEnabled;

    /// <summary>
    /// Recreated from the current settings whenever LoadLibraryTree or RebuildNetTree runs, so a
    /// settings change takes effect on the next rebuild.
    /// </summary>
    private static System.Drawing.Font HighlightFont;

    private static System.Drawing.Color HighlightColor;

    /// <summary>
    /// Set back to false by each refresh and reset wrapper at the end of the class once its rebuild
    /// returns.
    /// </summary>
    private static bool SuppressSelection;

    /// <summary>
    /// Keeps an entry for the locked block at layerIndex under a top-level "Function Net" node,
    /// then hangs two trees below it. The first lists the blocks whose links point at this block,
    /// found breadth-first; the second lists the blocks it links to, also followed link after link.
    /// Unlocked blocks return at once. Repeated calls reuse the same entry and rebuild its
    /// children, so the entry is not duplicated.
    /// </summary>
    public static void AddFunctionNode(TreeView treeView, int layerIndex)
    {
        FaultTreeModel model = StartupManager.GetCurrentProject();
        ModelData layer = model.GetFmBlock(layerIndex);
        if (!layer.IsLocked)
        {
            return;
        }
        ModelData parentLayer = null;
        // An Index of -1 means the block has no parent block; the entry is then prefixed with the
        // project's root title instead of a parent title.
        if (layer.Index != -1)
        {
            parentLayer = model.GetFmBlock(layer.Index);
        }
        TreeNode netNode = null;
        // The section node is found by its fixed Name among top-level nodes; if several match, the
        // last one wins.
        for (int i = 0; i < treeView.Nodes.Count; i++)
        {
            if (treeView.Nodes[i].Name == "$RWBFunctionNet")
            {
                netNode = treeView.Nodes[i];
            }
        }
        if (netNode == null)
        {
            netNode = new TreeNode();
            netNode.ImageIndex = 2;
            netNode.SelectedImageIndex = netNode.ImageIndex;
            // The section node gets an empty ObjectSlot so code that casts every net-tree tag
            // still finds a slot here.
            netNode.Tag = new ObjectSlot();
            netNode.Text = Translator.Translate("Function Net");
            netNode.Name = "$RWBFunctionNet";
            netNode.ForeColor = System.Drawing.Color.Blue;
            treeView.Nodes.Add(netNode);
        }
        TreeNode itemNode = null;
        // Entries are keyed by block Name, so a block already listed is updated in place rather
        // than added a second time.
        for (int j = 0; j < netNode.Nodes.Count; j++)
        {
            if (netNode.Nodes[j].Name == layer.Name)
            {
                itemNode = netNode.Nodes[j];
            }
        }
        if (itemNode == null)
        {
            itemNode = new TreeNode();
            itemNode.ImageIndex = 2;
            itemNode.SelectedImageIndex = itemNode.ImageIndex;
            ObjectSlot itemSlot = new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, model, layerIndex, -1, -1);
            itemNode.Tag = itemSlot;
            itemNode.Name = layer.Name;
            itemNode.ForeColor = System.Drawing.Color.Blue;
            netNode.Nodes.Add(itemNode);
        }
        // The text is rebuilt on every call: the block label prefixed by the bracketed owner
        // title, giving "[<parent title>] <label>".
        itemNode.Text = layer.Label;
        if (parentLayer != null)
        {
            itemNode.Text = "[" + TreeViewBuilder.BuildTitle(model, parentLayer.Name, parentLayer.Title) + "] " + itemNode.Text;
        }
        else
        {
            itemNode.Text = "[" + TreeViewBuilder.BuildTitle(model, model.RootBlockName, model.RootDescription) + "] " + itemNode.Text;
        }
        // Old children are dropped before both passes refill them, so links removed from the model
        // do not linger in the tree.
        itemNode.Nodes.Clear();
        // list serves as a breadth-first queue: entries from num up to count are the current
        // round's frontier, and nodes added in a round are appended for the next one.
        List<TreeNode> list = new List<TreeNode>();
        list.Add(itemNode);
        int num = 0;
        while (true)
        {
            bool flag = false;
            int count = list.Count;
            // Worked example: list=[item], num 0, count 1; if blocks a and b link to item, list
            // becomes [item,a,b], num becomes 1 and the next round scans only a and b.
            for (int j = num; j < count; j++)
            {
                ObjectSlot slot = (ObjectSlot)list[j].Tag;
                // Every block is scanned for a link whose TargetIndex equals this node's block
                // index, so each child added here is a block that links to its parent node; a
                // block with two such links appears twice.
                for (int k = 0; k < model.FmBlockCount(); k++)
                {
                    ModelData caller = model.GetFmBlock(k);
                    ModelData callerParent = null;
                    // The caller's label is prefixed with its own parent's title, or with the root
                    // title when it has none.
                    if (caller.Index != -1)
                    {
                        callerParent = model.GetFmBlock(caller.Index);
                    }
                    for (int l = 0; l < caller.Links.Count; l++)
                    {
                        if (caller.Links[l].TargetIndex == slot.Index)
                        {
                            TreeNode childNode = new TreeNode();
                            childNode.ImageIndex = 82;
                            childNode.SelectedImageIndex = childNode.ImageIndex;
                            childNode.Tag = new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, model, k, -1, -1);
                            childNode.Text = caller.Label;
                            if (callerParent != null)
                            {
                                childNode.Text = "[" + TreeViewBuilder.BuildTitle(model, callerParent.Name, callerParent.Title) + "] " + childNode.Text;
                            }
                            else
                            {
                                childNode.Text = "[" + TreeViewBuilder.BuildTitle(model, model.RootBlockName, model.RootDescription) + "] " + childNode.Text;
                            }
                            childNode.ForeColor = System.Drawing.Color.Blue;
                            list[j].Nodes.Add(childNode);
                            list.Add(childNode);
                            flag = true;
                        }
                    }
                }
            }
            // A round that added no node ends the pass; count then equals list.Count and there is
            // nothing left to scan.
            if (!flag)
            {
                break;
            }
            num = count;
        }
        // The queue is cut back to the entry alone so the downward pass starts again from the
        // entry and not from the callers just found.
        if (list.Count > 1)
        {
            list.RemoveRange(1, list.Count - 1);
        }
        num = 0;
        while (true)
        {
            bool flag = false;
            int count = list.Count;
            for (int j = num; j < count; j++)
            {
                ObjectSlot slot = (ObjectSlot)list[j].Tag;
                ModelData source = model.GetFmBlock(slot.Index);
                // Downward pass: one child per outgoing link of the node's block, labelled with
                // the target's owner title in the same way, then queued for the next round.
                for (int l = 0; l < source.Links.Count; l++)
                {
                    ModelData target = model.GetFmBlock(source.Links[l].TargetIndex);
                    ModelData targetParent = null;
                    if (target.Index != -1)
                    {
                        targetParent = model.GetFmBlock(target.Index);
                    }
                    TreeNode childNode = new TreeNode();
                    childNode.ImageIndex = 81;
                    childNode.SelectedImageIndex = childNode.ImageIndex;
                    childNode.Tag = new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, model, source.Links[l].TargetIndex, -1, -1);
                    childNode.Text = target.Label;
                    if (targetParent != null)
                    {
                        childNode.Text = "[" + TreeViewBuilder.BuildTitle(model, targetParent.Name, targetParent.Title) + "] " + childNode.Text;
                    }
                    else
                    {
                        childNode.Text = "[" + TreeViewBuilder.BuildTitle(model, model.RootBlockName, model.RootDescription) + "] " + childNode.Text;
                    }
                    childNode.ForeColor = System.Drawing.Color.Blue;
                    list[j].Nodes.Add(childNode);
                    list.Add(childNode);
                    flag = true;
                }
            }
            if (!flag)
            {
                break;
            }
            num = count;
        }
        // The whole section is expanded, not only the entry just built.
        netNode.ExpandAll();
    }

    /// <summary>
    /// Works like AddFunctionNode, but for failure modes: it keeps an entry for the mode at
    /// modeIndex under a top-level "Failure Net" node. It then lists the modes linking to it
    /// (causes, icon 84) and the modes it links to (effects, icon 83), each pass breadth-first and
    /// cut off where a mode repeats on its own path.
    /// </summary>
    public static void AddFailureNode(TreeView treeView, int modeIndex)
    {
        FaultTreeModel model = StartupManager.GetCurrentProject();
        FmMode mode = model.GetFmMode(modeIndex);
        // The bracket prefix names the block that owns the mode, with two exceptions. For a locked
        // block its parent is used instead. A locked block without a parent gives null and so the
        // root title. An unlocked owner names itself, and a mode with ItemIndex -1 also falls back
        // to the root title.
        ModelData ownerLayer = null;
        if (mode.ItemIndex != -1)
        {
            ownerLayer = model.GetFmBlock(mode.ItemIndex);
            if (ownerLayer.IsLocked && ownerLayer.Index != -1)
            {
                ownerLayer = model.GetFmBlock(ownerLayer.Index);
            }
            else if (ownerLayer.IsLocked && ownerLayer.Index == -1)
            {
                ownerLayer = null;
            }
        }
        TreeNode netNode = null;
        for (int i = 0; i < treeView.Nodes.Count; i++)
        {
            // The section node is found by its fixed Name; with several matches the last one wins.
            if (treeView.Nodes[i].Name == "$RWBFailureNet")
            {
                netNode = treeView.Nodes[i];
            }
        }
        if (netNode == null)
        {
            netNode = new TreeNode();
            netNode.ImageIndex = 4;
            netNode.SelectedImageIndex = netNode.ImageIndex;
            // Empty slot on the section node; the path walks below stop at this node and never
            // read it.
            netNode.Tag = new ObjectSlot();
            netNode.Text = Translator.Translate("Failure Net");
            netNode.Name = "$RWBFailureNet";
            netNode.ForeColor = System.Drawing.Color.Red;
            treeView.Nodes.Add(netNode);
        }
        TreeNode itemNode = null;
        for (int j = 0; j < netNode.Nodes.Count; j++)
        {
            // Entries are keyed by mode Name, so a repeated call refreshes the same entry.
            if (netNode.Nodes[j].Name == mode.Name)
            {
                itemNode = netNode.Nodes[j];
            }
        }
        if (itemNode == null)
        {
            itemNode = new TreeNode();
            itemNode.ImageIndex = 4;
            itemNode.SelectedImageIndex = itemNode.ImageIndex;
            ObjectSlot itemSlot = new ObjectSlot(FaultTreeModel.ObjectType.FMMODE, model, modeIndex, -1, -1);
            itemNode.Tag = itemSlot;
            itemNode.Name = mode.Name;
            itemNode.ForeColor = System.Drawing.Color.Red;
            netNode.Nodes.Add(itemNode);
        }
        itemNode.Text = mode.Label;
        if (ownerLayer != null)
        {
            itemNode.Text = "[" + TreeViewBuilder.BuildTitle(model, ownerLayer.Name, ownerLayer.Title) + "] " + itemNode.Text;
        }
        else
        {
            itemNode.Text = "[" + TreeViewBuilder.BuildTitle(model, model.RootBlockName, model.RootDescription) + "] " + itemNode.Text;
        }
        // Children are cleared first so both passes rebuild them from the current links.
        itemNode.Nodes.Clear();
        List<TreeNode> list = new List<TreeNode>();
        list.Add(itemNode);
        // Same queue scheme as in AddFunctionNode: num and count bound the frontier of the current
        // round.
        int num = 0;
        while (true)
        {
            bool flag = false;
            int count = list.Count;
            for (int j = num; j < count; j++)
            {
                ObjectSlot slot = (ObjectSlot)list[j].Tag;
                // Mode k counts as a cause of this node's mode when one of its links has Index
                // equal to that mode's index.
                for (int k = 0; k < model.FmModeCount(); k++)
                {
                    FmMode cause = model.GetFmMode(k);
                    // A mode already on this node's own path is listed but not followed again, so
                    // a loop of links ends.
                    bool onPath = false;
                    // The walk starts at the node itself and climbs through Parent up to the
                    // section node. Example: on the path Failure Net > A > B, scanning B's causes
                    // with k equal to A's index gives onPath true, so A is listed under B but not
                    // queued again.
                    for (TreeNode up = list[j]; up != netNode; up = up.Parent)
                    {
                        onPath |= ((ObjectSlot)up.Tag).Index == k;
                    }
                    ModelData causeLayer = null;
                    // The same owner rule as for the entry: a locked owner is replaced by its
                    // parent, or by the root title when it has none.
                    if (cause.ItemIndex != -1)
                    {
                        causeLayer = model.GetFmBlock(cause.ItemIndex);
                        if (causeLayer.IsLocked && causeLayer.Index != -1)
                        {
                            causeLayer = model.GetFmBlock(causeLayer.Index);
                        }
                        else if (causeLayer.IsLocked && causeLayer.Index == -1)
                        {
                            causeLayer = null;
                        }
                    }
                    // Each matching link adds its own child, so a mode with two links to the same
                    // mode is listed twice.
                    for (int l = 0; l < cause.Links.Count; l++)
                    {
                        if (cause.Links[l].Index == slot.Index)
                        {
                            TreeNode childNode = new TreeNode();
                            childNode.ImageIndex = 84;
                            childNode.SelectedImageIndex = childNode.ImageIndex;
                            childNode.Tag = new ObjectSlot(FaultTreeModel.ObjectType.FMMODE, model, k, -1, -1);
                            childNode.Text = cause.Label;
                            if (causeLayer != null)
                            {
                                childNode.Text = "[" + TreeViewBuilder.BuildTitle(model, causeLayer.Name, causeLayer.Title) + "] " + childNode.Text;
                            }
                            else
                            {
                                childNode.Text = "[" + TreeViewBuilder.BuildTitle(model, model.RootBlockName, model.RootDescription) + "] " + childNode.Text;
                            }
                            childNode.ForeColor = System.Drawing.Color.Red;
                            list[j].Nodes.Add(childNode);
                            if (!onPath)
                            {
                                list.Add(childNode);
                            }
                            // flag is raised even for nodes that were not queued; the next round
                            // then scans an empty range, adds nothing and ends the loop.
                            flag = true;
                        }
                    }
                }
            }
            if (!flag)
            {
                break;
            }
            num = count;
        }
        // Cut back to the entry so the effect pass starts from it.
        if (list.Count > 1)
        {
            list.RemoveRange(1, list.Count - 1);
        }
        num = 0;
        // Downward pass: each mode's own links become "effect" children, one per link, and each
        // new node whose mode is not already on its path is followed in its turn.
        while (true)
        {
            bool flag = false;
            int count = list.Count;
            for (int j = num; j < count; j++)
            {
                ObjectSlot slot = (ObjectSlot)list[j].Tag;
                FmMode source = model.GetFmMode(slot.Index);
                for (int l = 0; l < source.Links.Count; l++)
                {
                    FmMode effect = model.GetFmMode(source.Links[l].Index);
                    bool onPath = false;
                    // The same path check as the upward pass, made against the link's target mode.
                    for (TreeNode up = list[j]; up != netNode; up = up.Parent)
                    {
                        onPath |= ((ObjectSlot)up.Tag).Index == source.Links[l].Index;
                    }
                    ModelData effectLayer = null;
                    if (effect.ItemIndex != -1)
                    {
                        effectLayer = model.GetFmBlock(effect.ItemIndex);
                        if (effectLayer.IsLocked && effectLayer.Index != -1)
                        {
                            effectLayer = model.GetFmBlock(effectLayer.Index);
                        }
                        else if (effectLayer.IsLocked && effectLayer.Index == -1)
                        {
                            effectLayer = null;
                        }
                    }
                    TreeNode childNode = new TreeNode();
                    childNode.ImageIndex = 83;
                    childNode.SelectedImageIndex = childNode.ImageIndex;
                    childNode.Tag = new ObjectSlot(FaultTreeModel.ObjectType.FMMODE, model, source.Links[l].Index, -1, -1);
                    childNode.Text = effect.Label;
                    if (effectLayer != null)
                    {
                        childNode.Text = "[" + TreeViewBuilder.BuildTitle(model, effectLayer.Name, effectLayer.Title) + "] " + childNode.Text;
                    }
                    else
                    {
                        childNode.Text = "[" + TreeViewBuilder.BuildTitle(model, model.RootBlockName, model.RootDescription) + "] " + childNode.Text;
                    }
                    childNode.ForeColor = System.Drawing.Color.Red;
                    list[j].Nodes.Add(childNode);
                    // A repeated mode still gets its node but is not expanded further, which ends
                    // a chain that loops back.
                    if (!onPath)
                    {
                        list.Add(childNode);
                    }
                    flag = true;
                }
            }
            if (!flag)
            {
                break;
            }
            num = count;
        }
        // Expands the whole "Failure Net" section.
        netNode.ExpandAll();
    }

    /// <summary>
    /// Rebuilds the library tree from PartsLibrary.GroupList: a root node, whose reference is also
    /// stored in PartsLibrary.SelectedGroupNode, and below it each group under its parent group,
    /// placed in ascending Position order.
    /// </summary>
    public static void LoadLibraryTree()
    {
        TreeView treeView = TreeViewBuilder.LibraryTreeView;
        // Redraw is suspended until EndUpdate at the end, while every node is replaced.
        treeView.BeginUpdate();
        TreeViewBuilder.HighlightFont = new System.Drawing.Font(StartupSettings.Settings.fontTreeControlHighlightName, (float)StartupSettings.Settings.fontTreeControlHighlightSize, (System.Drawing.FontStyle)StartupSettings.Settings.fontTreeControlHighlightStyle);
        TreeViewBuilder.HighlightColor = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontTreeControlHighlightColor);
        treeView.Font = new System.Drawing.Font(StartupSettings.Settings.fontTreeControlDefaultName, (float)StartupSettings.Settings.fontTreeControlDefaultSize, (System.Drawing.FontStyle)StartupSettings.Settings.fontTreeControlDefaultStyle);
        treeView.ForeColor = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontTreeControlDefaultColor);
        treeView.Nodes.Clear();
        treeView.ContextMenuStrip = TreeViewBuilder.LibraryTreeMenu;
        ModuleLicense.GetActiveModule();
        StartupManager.GetCurrentProject();
        PartsLibrary.SelectedGroupNode = new TreeNode(Translator.Translate("Parts Library"));
        // The root label gets a suffix for the demo version, or, outside the demo, when all four
        // license level checks return 0.
        if (LicenseManager.IsDemoVersion())
        {
            PartsLibrary.SelectedGroupNode.Text = PartsLibrary.SelectedGroupNode.Text + " - " + Translator.Translate("Restricted demonstration version");
        }
        else if (ModuleLicense.GetLicenseLevel13() == 0 && ModuleLicense.GetLicenseLevel11() == 0 && ModuleLicense.GetLicenseLevel12() == 0 && ModuleLicense.GetLicenseLevel14() == 0)
        {
            PartsLibrary.SelectedGroupNode.Text = PartsLibrary.SelectedGroupNode.Text + " - " + Translator.Translate("No licensed libraries");
        }
        treeView.Nodes.Add(PartsLibrary.SelectedGroupNode);
        PartsLibrary.SelectedGroupNode.ImageIndex = 5;
        PartsLibrary.SelectedGroupNode.SelectedImageIndex = 5;
        // The root's tag -1 is what GetLibrarySelectedIndex reports as no group.
        PartsLibrary.SelectedGroupNode.Tag = -1;
        // num ends as the highest Position in the list; with an empty list it stays -1, the loop
        // below does not run and only the root is shown.
        int num = -1;
        for (int i = 0; i < PartsLibrary.GroupList.Count; i++)
        {
            PartGroup2 group = PartsLibrary.GroupList[i];
            if (group.Position > num)
            {
                num = group.Position;
            }
        }
        // Groups are attached in Position order so a parent's Node exists before its children need
        // it. A child's parent therefore needs a lower Position, or the same Position and an
        // earlier place in GroupList. Groups with a negative Position are never placed.
        for (int i = 0; i <= num; i++)
        {
            for (int j = 0; j < PartsLibrary.GroupList.Count; j++)
            {
                PartGroup2 group = PartsLibrary.GroupList[j];
                if (group.Position == i)
                {
                    group.Node = new TreeNode(group.Name);
                    // ParentIndex -1 puts the group directly under the root; any other value is
                    // read as an index into GroupList.
                    if (group.ParentIndex == -1)
                    {
                        PartsLibrary.SelectedGroupNode.Nodes.Add(group.Node);
                    }
                    else
                    {
                        PartGroup2 parentGroup = PartsLibrary.GroupList[group.ParentIndex];
                        parentGroup.Node.Nodes.Add(group.Node);
                    }
                    group.Node.ImageIndex = 5;
                    group.Node.SelectedImageIndex = 5;
                    // A non-empty Text replaces Name as the visible label.
                    if (group.Text.Length > 0)
                    {
                        group.Node.Text = group.Text;
                    }
                    else
                    {
                        group.Node.Text = group.Name;
                    }
                    // The tag keeps the group's GroupList index for GetLibrarySelectedIndex.
                    group.Node.Tag = j;
                }
            }
        }
        // Only top-level nodes are expanded, so the root shows its direct groups while deeper
        // groups stay collapsed.
        for (int j = 0; j < treeView.Nodes.Count; j++)
        {
            treeView.Nodes[j].Expand();
        }
        treeView.EndUpdate();
    }

    public static bool IsLibraryTreeFocused()
    {
        return TreeViewBuilder.LibraryTreeView.Focused;
    }

    /// <summary>
    /// Returns the GroupList index of the selected group. It returns -1 when nothing is selected,
    /// when the root (tag -1) is selected, or when the stored index is at or past the end of
    /// GroupList. The tag is cast straight to int.
    /// </summary>
    public static int GetLibrarySelectedIndex()
    {
        int result = -1;
        if (TreeViewBuilder.LibraryTreeView.SelectedNode != null && TreeViewBuilder.LibraryTreeView.SelectedNode.Tag != null)
        {
            result = (int)TreeViewBuilder.LibraryTreeView.SelectedNode.Tag;
        }
        if (result >= PartsLibrary.GroupList.Count)
        {
            result = -1;
        }
        return result;
    }

    /// <summary>
    /// Copies the selected group's Category into PartsLibrary.SelectedSourceCategory; with no
    /// usable selection the previous category is left as it was.
    /// </summary>
    public static void ApplyLibrarySelection()
    {
        int num = TreeViewBuilder.GetLibrarySelectedIndex();
        if (num == -1)
        {
            return;
        }
        PartGroup2 group = PartsLibrary.GroupList[num];
        PartsLibrary.SelectedSourceCategory = group.Category;
    }

    /// <summary>
    /// ExpandAll opens the whole subtree under the selection, with redraw suspended meanwhile.
    /// </summary>
    public static void ExpandLibrarySelected()
    {
        if (TreeViewBuilder.LibraryTreeView.SelectedNode != null)
        {
            TreeViewBuilder.LibraryTreeView.BeginUpdate();
            TreeViewBuilder.LibraryTreeView.SelectedNode.ExpandAll();
            TreeViewBuilder.LibraryTreeView.EndUpdate();
        }
    }

    /// <summary>
    /// Collapses the selected node with redraw suspended; without a selection nothing happens.
    /// </summary>
    public static void CollapseLibrarySelected()
    {
        if (TreeViewBuilder.LibraryTreeView.SelectedNode != null)
        {
            TreeViewBuilder.LibraryTreeView.BeginUpdate();
            TreeViewBuilder.LibraryTreeView.SelectedNode.Collapse();
            TreeViewBuilder.LibraryTreeView.EndUpdate();
        }
    }

    /// <summary>
    /// Refills the net tree for the active module. clearNodes removes and recreates the nodes and
    /// then replays the saved expansion and selection flags. saveState, together with clearNodes,
    /// captures those flags from the current nodes first. Without clearNodes the existing nodes
    /// stay, and clearNodes is passed on to SyncTreeNode as false.
    /// </summary>
    public static void RebuildNetTree(bool clearNodes, bool saveState)
    {
        // num is 1, so each per-project loop in this method runs exactly once, on the current
        // project.
        int num = 1;
        TreeView treeView = TreeViewBuilder.NetTreeView;
        // State is captured before the nodes are cleared below, while the old nodes can still be
        // read.
        if (clearNodes && saveState)
        {
            for (int i = 0; i < num; i++)
            {
                FaultTreeModel project = StartupManager.GetCurrentProject();
                TreeViewBuilder.SaveExpansionState(project, treeView);
            }
        }
        treeView.BeginUpdate();
        // Fonts and colours are reloaded from settings on every rebuild.
        TreeViewBuilder.HighlightFont = new System.Drawing.Font(StartupSettings.Settings.fontTreeControlHighlightName, (float)StartupSettings.Settings.fontTreeControlHighlightSize, (System.Drawing.FontStyle)StartupSettings.Settings.fontTreeControlHighlightStyle);
        TreeViewBuilder.HighlightColor = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontTreeControlHighlightColor);
        treeView.Font = new System.Drawing.Font(StartupSettings.Settings.fontTreeControlDefaultName, (float)StartupSettings.Settings.fontTreeControlDefaultSize, (System.Drawing.FontStyle)StartupSettings.Settings.fontTreeControlDefaultStyle);
        treeView.ForeColor = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontTreeControlDefaultColor);
        if (clearNodes)
        {
            treeView.Nodes.Clear();
        }
        treeView.ContextMenuStrip = TreeViewBuilder.NetTreeMenu;
        ModuleLicense.ModuleKind activeModule = ModuleLicense.GetActiveModule();
        for (int j = 0; j < num; j++)
        {
            FaultTreeModel model = StartupManager.GetCurrentProject();
            if (activeModule == ModuleLicense.ModuleKind.Prediction)
            {
                // The root is recreated when missing or after a clear; its slot has kind PDTASK
                // with index -1, marking the task list as a whole rather than one task.
                if (model.ProjectsNode == null || clearNodes)
                {
                    model.ProjectsNode = new TreeNode(Translator.Translate("Prediction Tasks"));
                    treeView.Nodes.Add(model.ProjectsNode);
                    model.ProjectsNode.ImageIndex = 7;
                    model.ProjectsNode.SelectedImageIndex = 7;
                    ObjectSlot rootSlot = new ObjectSlot();
                    rootSlot.Kind = FaultTreeModel.ObjectType.PDTASK;
                    rootSlot.Index = -1;
                    rootSlot.Target = model;
                    model.ProjectsNode.Tag = rootSlot;
                }
                // Tasks are synced by ascending Position. A task with a negative Position is never
                // synced, and tasks sharing a Position go in index order.
                int taskCount = model.PdTaskCount();
                int maxPosition = -1;
                for (int k = 0; k < taskCount; k++)
                {
                    PdTask task = model.GetPdTask(k);
                    if (task.Position > maxPosition)
                    {
                        maxPosition = task.Position;
                    }
                }
                for (int k = 0; k <= maxPosition; k++)
                {
                    for (int l = 0; l < taskCount; l++)
                    {
                        PdTask task = model.GetPdTask(l);
                        if (task.Position == k)
                        {
                            TreeViewBuilder.SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.PDTASK, model, l, -1, -1), clearNodes);
                        }
                    }
                }
            }
            if (activeModule == ModuleLicense.ModuleKind.FMECA)
            {
                ObjectSlot selection = TreeViewBuilder.GetPrimarySelection();
                // Any selection that is not a valid block index falls back to index -1, the
                // project root. Example: a selected failure mode, or a block index equal to
                // FmBlockCount, both make the tree show the root.
                if (selection.Kind != FaultTreeModel.ObjectType.FMBLOCK || selection.Index == -1 || selection.Index >= model.FmBlockCount())
                {
                    selection.Kind = FaultTreeModel.ObjectType.FMBLOCK;
                    selection.Index = -1;
                }
                if (model.FmModeNode == null || clearNodes)
                {
                    model.FmModeNode = new TreeNode(model.Title);
                    treeView.Nodes.Add(model.FmModeNode);
                    // Icon priority for the selected block: flagged 67, visible and unlocked 69,
                    // visible and locked 70, locked 2, otherwise 1; the root uses 1.
                    if (selection.Index != -1)
                    {
                        ModelData block = model.GetFmBlock(selection.Index);
                        if (block.IsFlagged)
                        {
                            model.FmModeNode.ImageIndex = 67;
                        }
                        else if (block.IsVisible && !block.IsLocked)
                        {
                            model.FmModeNode.ImageIndex = 69;
                        }
                        else if (block.IsVisible && block.IsLocked)
                        {
                            model.FmModeNode.ImageIndex = 70;
                        }
                        else if (block.IsLocked)
                        {
                            model.FmModeNode.ImageIndex = 2;
                        }
                        else
                        {
                            model.FmModeNode.ImageIndex = 1;
                        }
                    }
                    else
                    {
                        model.FmModeNode.ImageIndex = 1;
                    }
                    model.FmModeNode.SelectedImageIndex = model.FmModeNode.ImageIndex;
                    // RefreshFmecaNodeText reads this tag to choose between block text and root
                    // text, so the tag must be set before that call.
                    model.FmModeNode.Tag = selection;
                    TreeViewBuilder.RefreshFmecaNodeText();
                }
                // With DisplayCentered, locked blocks whose parent is the selection are listed
                // too, passing -2 where the mode syncs below pass -1.
                if (model.DisplayCentered)
                {
                    int layerCount = model.FmBlockCount();
                    for (int k = 0; k < layerCount; k++)
                    {
                        ModelData block = model.GetFmBlock(k);
                        if (block.IsLocked && block.Index == selection.Index)
                        {
                            TreeViewBuilder.SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, model, k, -2, -1), clearNodes);
                        }
                    }
                }
                // First pass: the selection's own modes, plus, with DisplayCentered, the modes of
                // locked child blocks of the selection.
                int modeCount = model.FmModeCount();
                for (int k = 0; k < modeCount; k++)
                {
                    FmMode mode = model.GetFmMode(k);
                    if (mode.ItemIndex == selection.Index)
                    {
                        TreeViewBuilder.SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.FMMODE, model, k, -1, -1), clearNodes);
                    }
                    if (model.DisplayCentered && mode.ItemIndex != -1)
                    {
                        ModelData block = model.GetFmBlock(mode.ItemIndex);
                        if (block.IsLocked && block.Index == selection.Index)
                        {
                            TreeViewBuilder.SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.FMMODE, model, k, -2, -1), clearNodes);
                        }
                    }
                }
                // Second pass: the outgoing links of those same modes, one SyncTreeNode per link
                // with the ModeLinks table kind and -2.
                for (int k = 0; k < modeCount; k++)
                {
                    FmMode mode = model.GetFmMode(k);
                    if (mode.ItemIndex == selection.Index)
                    {
                        for (int l = 0; l < mode.Links.Count; l++)
                        {
                            TreeViewBuilder.SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.FMMODE, model, k, l, -2, true, TableDefinition.TableKind.ModeLinks), clearNodes);
                        }
                    }
                    if (model.DisplayCentered && mode.ItemIndex != -1)
                    {
                        ModelData block = model.GetFmBlock(mode.ItemIndex);
                        if (block.IsLocked && block.Index == selection.Index)
                        {
                            for (int l = 0; l < mode.Links.Count; l++)
                            {
                                TreeViewBuilder.SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.FMMODE, model, k, l, -2, true, TableDefinition.TableKind.ModeLinks), clearNodes);
                            }
                        }
                    }
                }
                // Third pass: incoming links. These are links from any mode whose target mode
                // belongs to the selection, or, with DisplayCentered, to a locked child block of
                // it; these pass -1.
                if (model.DisplayCentered)
                {
                    for (int k = 0; k < modeCount; k++)
                    {
                        FmMode mode = model.GetFmMode(k);
                        for (int l = 0; l < mode.Links.Count; l++)
                        {
                            FmMode linkedMode = model.GetFmMode(mode.Links[l].Index);
                            if (linkedMode.ItemIndex == selection.Index)
                            {
                                TreeViewBuilder.SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.FMMODE, model, k, l, -1, true, TableDefinition.TableKind.ModeLinks), clearNodes);
                            }
                            else if (linkedMode.ItemIndex != -1)
                            {
                                ModelData block = model.GetFmBlock(linkedMode.ItemIndex);
                                if (block.IsLocked && block.Index == selection.Index)
                                {
                                    TreeViewBuilder.SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.FMMODE, model, k, l, -1, true, TableDefinition.TableKind.ModeLinks), clearNodes);
                                }
                            }
                        }
                    }
                }
                else
                {
                    for (int k = 0; k < modeCount; k++)
                    {
                        FmMode mode = model.GetFmMode(k);
                        for (int l = 0; l < mode.Links.Count; l++)
                        {
                            FmMode linkedMode = model.GetFmMode(mode.Links[l].Index);
                            if (linkedMode.ItemIndex == selection.Index)
                            {
                                TreeViewBuilder.SyncTreeNode(new ObjectSlot(FaultTreeModel.ObjectType.FMMODE, model, k, l, -1, true, TableDefinition.TableKind.ModeLinks), clearNodes);
                            }
                        }
                    }
                }
                // With DisplayScaled, every locked child block of the selection gets a "Function
                // Net" entry.
                if (model.DisplayScaled)
                {
                    for (int k = 0; k < model.FmBlockCount(); k++)
                    {
                        ModelData block = model.GetFmBlock(k);
                        if (block.IsLocked && block.Index == selection.Index)
                        {
                            TreeViewBuilder.AddFunctionNode(treeView, k);
                        }
                    }
                }
                // With DisplayClipped, a mode gets a "Failure Net" entry in three cases. Its block
                // may be a locked child of the selection, or the selected block itself when that
                // block is unlocked. A mode without a block qualifies while the root is selected.
                if (model.DisplayClipped)
                {
                    for (int k = 0; k < model.FmModeCount(); k++)
                    {
                        FmMode mode = model.GetFmMode(k);
                        if (mode.ItemIndex != -1)
                        {
                            ModelData block = model.GetFmBlock(mode.ItemIndex);
                            if (block.IsLocked && block.Index == selection.Index)
                            {
                                TreeViewBuilder.AddFailureNode(treeView, k);
                            }
                            else if (!block.IsLocked && mode.ItemIndex == selection.Index)
                            {
                                TreeViewBuilder.AddFailureNode(treeView, k);
                            }
                        }
                        else if (mode.ItemIndex == -1 && selection.Index == -1)
                        {
                            TreeViewBuilder.AddFailureNode(treeView, k);
                        }
                    }
                }
            }
        }
        // Replays saved state. Later SelectedNode assignments override earlier ones, so a saved
        // mode wins over a saved block, then a task, then the prediction root.
        if (clearNodes)
        {
            for (int m = 0; m < num; m++)
            {
                FaultTreeModel project = StartupManager.GetCurrentProject();
                // IsLoaded holds the prediction root's saved expansion state, FlagThree whether it
                // was selected.
                if (project.ProjectsNode != null && project.IsLoaded)
                {
                    project.ProjectsNode.Expand();
                }
                if (project.FmModeNode != null)
                {
                    // The FMECA root is always expanded after a clear.
                    project.FmModeNode.Expand();
                }
                if (project.ProjectsNode != null && project.FlagThree)
                {
                    treeView.SelectedNode = project.ProjectsNode;
                }
                for (int n = 0; n < project.PdTaskCount(); n++)
                {
                    PdTask task = project.GetPdTask(n);
                    if (task.Node != null && task.IsExpanded)
                    {
                        task.Node.Expand();
                    }
                    if (task.Node != null && task.IsSelected)
                    {
                        treeView.SelectedNode = task.Node;
                    }
                }
                if (project.DisplayCentered)
                {
                    for (int n = 0; n < project.FmBlockCount(); n++)
                    {
                        ModelData block = project.GetFmBlock(n);
                        if (block.IsLocked)
                        {
                            // IsCollapsed is restored as an expansion flag, because
                            // SaveExpansionState writes IsExpanded into it.
                            if (block.Node != null && block.IsCollapsed)
                            {
                                block.Node.Expand();
                            }
                            if (block.Node != null && block.IsPinned)
                            {
                                treeView.SelectedNode = block.Node;
                            }
                        }
                    }
                }
                for (int n = 0; n < project.FmModeCount(); n++)
                {
                    FmMode mode = project.GetFmMode(n);
                    if (mode.Node != null && mode.IsExpanded)
                    {
                        mode.Node.Expand();
                    }
                    if (mode.Node != null && mode.IsSelected)
                    {
                        treeView.SelectedNode = mode.Node;
                    }
                }
            }
            // If no saved selection matched, the active module's root node is selected instead.
            if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Prediction && treeView.SelectedNode == null)
            {
                treeView.SelectedNode = StartupManager.GetCurrentProject().ProjectsNode;
            }
            else if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.FMECA && treeView.SelectedNode == null)
            {
                treeView.SelectedNode = StartupManager.GetCurrentProject().FmModeNode;
            }
            // Scrolls and expands ancestors as needed so the chosen node is on screen.
            if (treeView.SelectedNode != null)
            {
                treeView.SelectedNode.EnsureVisible();
            }
        }
        treeView.EndUpdate();
    }

    /// <summary>
    /// Sets the FMECA root node's text from its slot. For a valid block index it uses the block's
    /// title, or the label of a locked block with an empty title, passed through BuildTitle and
    /// BuildItemLabel. For -1 or any other out-of-range index it uses the root title through
    /// BuildSystemSummary. A missing node, a null tag or a non-block slot leaves the text
    /// unchanged.
    /// </summary>
    public static void RefreshFmecaNodeText()
    {
        FaultTreeModel model = StartupManager.GetCurrentProject();
        if (model.FmModeNode == null)
        {
            return;
        }
        if (model.FmModeNode.Tag == null)
        {
            return;
        }
        ObjectSlot slot = (ObjectSlot)model.FmModeNode.Tag;
        if (slot.Kind != FaultTreeModel.ObjectType.FMBLOCK)
        {
            return;
        }
        if (slot.Index > -1 && slot.Index < model.FmBlockCount())
        {
            ModelData block = model.GetFmBlock(slot.Index);
            string text = block.Title;
            if (block.IsLocked && text.Length == 0)
            {
                text = block.Label;
            }
            string title = TreeViewBuilder.BuildTitle(model, block.Name, text);
            model.FmModeNode.Text = TreeViewBuilder.BuildItemLabel(title, model, block);
            return;
        }
        string rootTitle = TreeViewBuilder.BuildTitle(model, model.RootBlockName, model.RootDescription);
        model.FmModeNode.Text = TreeViewBuilder.BuildSystemSummary(rootTitle, model);
    }

    /// <summary>
    /// Copies the net tree's current expansion and selection into flags on the model and its items,
    /// which RebuildNetTree replays after a clear. With a null treeView only expansion is recorded:
    /// the selection flags of tasks, blocks and modes become false, while FlagThree keeps its
    /// previous value.
    /// </summary>
    public static void SaveExpansionState(FaultTreeModel model, TreeView treeView)
    {
        if (model.ProjectsNode != null)
        {
            model.IsLoaded = model.ProjectsNode.IsExpanded;
        }
        if (treeView != null)
        {
            // Selection is matched by node instance, not by text or tag.
            if (model.ProjectsNode != null && object.ReferenceEquals(model.ProjectsNode, treeView.SelectedNode))
            {
                model.FlagThree = true;
            }
            else
            {
                model.FlagThree = false;
            }
        }
        for (int i = 0; i < model.PdTaskCount(); i++)
        {
            PdTask task = model.GetPdTask(i);
            if (task.Node != null)
            {
                task.IsExpanded = task.Node.IsExpanded;
            }
            if (treeView != null && task.Node != null && object.ReferenceEquals(task.Node, treeView.SelectedNode))
            {
                task.IsSelected = true;
            }
            else
            {
                task.IsSelected = false;
            }
        }
        // Block flags are kept only for locked blocks in DisplayCentered mode, the same blocks
        // RebuildNetTree restores.
        if (model.DisplayCentered)
        {
            for (int j = 0; j < model.FmBlockCount(); j++)
            {
                ModelData block = model.GetFmBlock(j);
                if (block.IsLocked)
                {
                    // Only a node with children overwrites the flag, so a leaf keeps the value
                    // saved on an earlier call.
                    if (block.Node != null && block.Node.Nodes.Count > 0)
                    {
                        block.IsCollapsed = block.Node.IsExpanded;
                    }
                    if (treeView != null && block.Node != null && object.ReferenceEquals(block.Node, treeView.SelectedNode))
                    {
                        block.IsPinned = true;
                    }
                    else
                    {
                        block.IsPinned = false;
                    }
                }
            }
        }
        for (int k = 0; k < model.FmModeCount(); k++)
        {
            FmMode mode = model.GetFmMode(k);
            // Same rule for modes: a childless node leaves IsExpanded as it was.
            if (mode.Node != null && mode.Node.Nodes.Count > 0)
            {
                mode.IsExpanded = mode.Node.IsExpanded;
            }
            if (treeView != null && mode.Node != null && object.ReferenceEquals(mode.Node, treeView.SelectedNode))
            {
                mode.IsSelected = true;
            }
            else
            {
                mode.IsSelected = false;
            }
        }
    }

    public static bool IsNetTreeFocused()
    {
        return TreeViewBuilder.NetTreeView.Focused;
    }

    /// <summary>
    /// Returns a new slot filled by CopyFrom from the selected node's tag, or an empty slot when
    /// nothing is selected; the object returned is never the tag instance itself.
    /// </summary>
    public static ObjectSlot GetSelectedNetItem()
    {
        ObjectSlot result = new ObjectSlot();
        if (TreeViewBuilder.NetTreeView.SelectedNode != null)
        {
            result.CopyFrom((ObjectSlot)TreeViewBuilder.NetTreeView.SelectedNode.Tag);
        }
        return result;
    }

    /// <summary>
    /// Returns a new slot filled from the selected node's parent tag; empty when nothing is
    /// selected or the selection is a top-level node.
    /// </summary>
    public static ObjectSlot GetSelectedNetParent()
    {
        ObjectSlot result = new ObjectSlot();
        if (TreeViewBuilder.NetTreeView.SelectedNode == null)
        {
            return result;
        }
        if (TreeViewBuilder.NetTreeView.SelectedNode.Parent == null)
        {
            return result;
        }
        result.CopyFrom((ObjectSlot)TreeViewBuilder.NetTreeView.SelectedNode.Parent.Tag);
        return result;
    }

    /// <summary>
    /// Returns a new slot filled from the first top-level node's tag, or an empty slot when the
    /// tree is empty or that node has no tag.
    /// </summary>
    public static ObjectSlot GetNetRootItem()
    {
        ObjectSlot result = new ObjectSlot();
        if (TreeViewBuilder.NetTreeView.Nodes.Count > 0 && TreeViewBuilder.NetTreeView.Nodes[0].Tag != null)
        {
            result.CopyFrom((ObjectSlot)TreeViewBuilder.NetTreeView.Nodes[0].Tag);
        }
        return result;
    }

    /// <summary>
    /// Selects the node the model maps to the slot's kind and index. The call is ignored for a slot
    /// of another project, a NULLOBJECT slot, or when GetTreeNode returns null.
    /// </summary>
    public static void SelectNetItem(ObjectSlot slot)
    {
        FaultTreeModel model = slot.Target;
        if (model != StartupManager.GetCurrentProject())
        {
            return;
        }
        if (slot.Kind == FaultTreeModel.ObjectType.NULLOBJECT)
        {
            return;
        }
        TreeNode treeNode = model.GetTreeNode(slot.Kind, slot.Index);
        if (treeNode == null)
        {
            return;
        }
        TreeViewBuilder.NetTreeView.SelectedNode = treeNode;
    }

    public static void ExpandNetSelected()
    {
        if (TreeViewBuilder.NetTreeView.SelectedNode != null)
        {
            TreeViewBuilder.NetTreeView.BeginUpdate();
            TreeViewBuilder.NetTreeView.SelectedNode.ExpandAll();
            TreeViewBuilder.NetTreeView.EndUpdate();
        }
    }

    public static void CollapseNetSelected()
    {
        if (TreeViewBuilder.NetTreeView.SelectedNode != null)
        {
            TreeViewBuilder.NetTreeView.BeginUpdate();
            TreeViewBuilder.NetTreeView.SelectedNode.Collapse();
            TreeViewBuilder.NetTreeView.EndUpdate();
        }
    }

    /// <summary>
    /// Stores the controls, menus and image list used by the other methods; the tree methods read
    /// these fields without null checks, so this must run before them.
    /// </summary>
    public static void SetTreeViews(TreeView primaryTree, TreeView secondaryTree, TreeView netTree, TreeView libraryTree, ContextMenuStrip faultTreeMenu, ContextMenuStrip eventTreeMenu, ContextMenuStrip netTreeMenu, ContextMenuStrip libraryTreeMenu, ImageList nodeImages)
    {
        TreeViewBuilder.PrimaryTreeView = primaryTree;
        TreeViewBuilder.SecondaryTreeView = secondaryTree;
        TreeViewBuilder.NetTreeView = netTree;
        TreeViewBuilder.LibraryTreeView = libraryTree;
        TreeViewBuilder.NodeImages = nodeImages;
        TreeViewBuilder.FaultTreeMenu = faultTreeMenu;
        TreeViewBuilder.EventTreeMenu = eventTreeMenu;
        TreeViewBuilder.NetTreeMenu = netTreeMenu;
        TreeViewBuilder.LibraryTreeMenu = libraryTreeMenu;
    }

    /// <summary>
    /// The refresh and reset wrappers differ only in the three flags they pass to RebuildTree; each
    /// clears SuppressSelection once the rebuild returns.
    /// </summary>
    public static void RefreshTrees()
    {
        TreeViewBuilder.RebuildTree(true, false, true);
        TreeViewBuilder.SuppressSelection = false;
    }

    /// <summary>
    /// As RefreshTrees, but the caller's saveState becomes RebuildTree's third argument.
    /// </summary>
    public static void RefreshTreesWithFlag(bool saveState)
    {
        TreeViewBuilder.RebuildTree(true, false, saveState);
        TreeViewBuilder.SuppressSelection = false;
    }

    /// <summary>
    /// As RefreshTrees, with true as the second argument.
    /// </summary>
    public static void RefreshTreesFull()
    {
        TreeViewBuilder.RebuildTree(true, true, true);
        TreeViewBuilder.SuppressSelection = false;
    }

    /// <summary>
    /// As RefreshTreesFull, with the caller's saveState as the third argument.
    /// </summary>
    public static void RefreshTreesFullWithFlag(bool saveState)
    {
        TreeViewBuilder.RebuildTree(true, true, saveState);
        TreeViewBuilder.SuppressSelection = false;
    }

    /// <summary>
    /// Passes false for all three arguments.
    /// </summary>
    public static void ResetTrees()
    {
        TreeViewBuilder.RebuildTree(false, false, false);
        TreeViewBuilder.SuppressSelection = false;
    }

    /// <summary>
    /// Passes false for the first and third arguments and true for the second.
    /// </summary>
    public static void ResetTreesFull()
    {
        TreeViewBuilder.RebuildTree(false, true, false);
        TreeViewBuilder.SuppressSelection = false;
    }
}
