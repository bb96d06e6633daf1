/*
 * Creates or refreshes the one tree-view node that shows a model object, which an ObjectSlot
 * identifies by kind and index and, for link rows, by row and column. A long branch on the slot
 * fetches the object from the model and collects its current node, label parts, parent node, item
 * kind, icon index and group flag. Gate and project slots only relabel nodes and return. The
 * shared tail reuses or creates the node, moves it if its parent changed, styles and labels it,
 * and writes it back onto the model object. Call order matters: an object whose parent has no node
 * gets none either, except modes, which fall back to FmModeNode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal partial class TreeViewBuilder
{
	/// <summary>
	/// If the object has no node yet, or forceNew is set, a new node is created; otherwise the
	/// existing node is updated in place. With forceNew the stored reference on the model object is
	/// replaced, but this method does not remove the old node from the tree. The call returns with
	/// no change for slot kinds and sub-cases it does not handle, and whenever no parent node can
	/// be found.
	/// </summary>
	public static void SyncTreeNode(ObjectSlot slot, bool forceNew)
	{
		// node is the node that is finally styled and stored. existingNode is what the model
		// object references now, and parentNode is where the node belongs now. All three stay null
		// until a branch fills them.
		TreeNode node = null;
		TreeNode parentNode = null;
		TreeNode existingNode = null;
		// isGroup marks folder-like kinds. Their new nodes go ahead of siblings of other kinds
		// instead of at the end.
		bool isGroup = false;
		FaultTreeModel model = slot.Target;
		// BuildTitle combines text and description into the node label. imageIndex sets both the
		// normal and the selected icon, and it stays 0 if no branch sets it.
		string text = "";
		string description = "";
		int imageIndex = 0;
		// itemKind stays Empty in branches that don't set it, so those nodes never get the grey
		// clipboard colouring near the end.
		FaultTreeModel.ItemKind itemKind = FaultTreeModel.ItemKind.Empty;
		// slot.Index selects the object within the per-kind collection that each branch reads from
		// the model.
		int index = slot.Index;
		bool isHighlighted = false;
		// A non-null font means custom styling. It takes precedence over highlighting, and
		// foreColor then becomes the text colour.
		Font font = null;
		System.Drawing.Color foreColor = System.Drawing.Color.Black;
		// The project node is never created here; the call only refreshes the label of a node that
		// already exists. With forceNew set it returns without doing anything. Otherwise the label
		// is set to the title here, as the tree build sets it, and the call returns before the
		// shared steps below.
		if (slot.Kind == FaultTreeModel.ObjectType.PROJECT)
		{
			existingNode = model.ItemNode;
			if (existingNode == null || forceNew)
			{
				return;
			}
			text = model.Title;
			description = model.Comment;
			imageIndex = existingNode.ImageIndex;
			existingNode.Text = text;
			return;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.GATE)
		{
			// A gate can appear at several places in the tree, so every non-null entry of its
			// TreeNodes gets the rebuilt label. No node is created, moved or restyled here.
			LogicGate gate = model.GetGate(index);
			for (int i = 0; i < gate.TreeNodes.Count; i++)
			{
				if (gate.TreeNodes[i] != null)
				{
					gate.TreeNodes[i].Text = TreeViewBuilder.BuildTitle(model, gate.Name, gate.Description);
				}
			}
			return;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
		{
			ComponentRecord block = model.GetRbdBlock(index);
			existingNode = block.Node;
			text = block.Name;
			description = block.Title;
			// Depth -1 marks a top-level block under the model's ViewNode; any other value is the
			// index of the parent block. For example, Depth 3 puts this node under block 3's node.
			// If that parent has no node yet, parentNode stays null and the call ends before
			// creating anything.
			if (block.Depth == -1)
			{
				parentNode = model.ViewNode;
			}
			else
			{
				ComponentRecord parentBlock = model.GetRbdBlock(block.Depth);
				parentNode = parentBlock.Node;
			}
			itemKind = block.Kind;
			imageIndex = 39;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.GENERICDATAGROUP)
		{
			TreeEntry group = model.GetGenericDataGroup(index);
			existingNode = group.Node;
			text = group.Name;
			description = group.Note;
			// Groups nest: Index -1 puts the group under ReferencesNode, and any other value is
			// the index of the parent group.
			if (group.Index == -1)
			{
				parentNode = model.ReferencesNode;
			}
			else
			{
				TreeEntry parentGroup = model.GetGenericDataGroup(group.Index);
				parentNode = parentGroup.Node;
			}
			itemKind = group.Kind;
			imageIndex = 50;
			isGroup = true;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.FAILUREMODEL)
		{
			RuleGroup failureModel = model.GetFailureModel(index);
			// Failure models that are not unconditional get no node, so nothing is created or
			// updated for them.
			if (!failureModel.IsUnconditional)
			{
				return;
			}
			existingNode = failureModel.Node;
			text = failureModel.Name;
			description = failureModel.Comment;
			// A failure model hangs under a generic data group, never under another failure model.
			// Index -1 puts it straight under ReferencesNode, beside the groups and parameters.
			if (failureModel.Index == -1)
			{
				parentNode = model.ReferencesNode;
			}
			else
			{
				TreeEntry group = model.GetGenericDataGroup(failureModel.Index);
				parentNode = group.Node;
			}
			itemKind = failureModel.Kind;
			imageIndex = 44;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.GENERICPARAMETER)
		{
			ReliabilityParameter parameter = model.GetGenericParameter(index);
			existingNode = parameter.TreeNode;
			text = parameter.Name;
			description = parameter.Title;
			if (parameter.Index == -1)
			{
				parentNode = model.ReferencesNode;
			}
			else
			{
				TreeEntry group = model.GetGenericDataGroup(parameter.Index);
				parentNode = group.Node;
			}
			itemKind = parameter.Kind;
			// Each measure type has its own icon. A measure not listed here leaves imageIndex at
			// 0.
			if (parameter.Measure == ReliabilityParameter.MeasureType.FailureRate)
			{
				imageIndex = 51;
			}
			else if (parameter.Measure == ReliabilityParameter.MeasureType.StandbyFailureRate)
			{
				imageIndex = 52;
			}
			else if (parameter.Measure == ReliabilityParameter.MeasureType.RepairRate)
			{
				imageIndex = 53;
			}
			else if (parameter.Measure == ReliabilityParameter.MeasureType.MeanTimeToFailure)
			{
				imageIndex = 54;
			}
			else if (parameter.Measure == ReliabilityParameter.MeasureType.MeanTimeToRepair)
			{
				imageIndex = 55;
			}
			else if (parameter.Measure == ReliabilityParameter.MeasureType.TestInterval)
			{
				imageIndex = 56;
			}
			else if (parameter.Measure == ReliabilityParameter.MeasureType.CharacteristicLifetime)
			{
				imageIndex = 57;
			}
			else if (parameter.Measure == ReliabilityParameter.MeasureType.TimeAtRisk)
			{
				imageIndex = 58;
			}
			else if (parameter.Measure == ReliabilityParameter.MeasureType.Frequency)
			{
				imageIndex = 59;
			}
			else if (parameter.Measure == ReliabilityParameter.MeasureType.Unavailability)
			{
				imageIndex = 60;
			}
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE)
		{
			TreeItem bitmapType = model.GetLibraryBitmapType(index);
			existingNode = bitmapType.Node;
			text = bitmapType.FileName;
			description = bitmapType.Tag;
			// Bitmap types form their own hierarchy rooted at ControllerNode. A bitmap joins
			// whichever type its Index names.
			if (bitmapType.Depth == -1)
			{
				parentNode = model.ControllerNode;
			}
			else
			{
				TreeItem parentType = model.GetLibraryBitmapType(bitmapType.Depth);
				parentNode = parentType.Node;
			}
			itemKind = bitmapType.Kind;
			imageIndex = 42;
			isGroup = true;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.LIBRARYBITMAP)
		{
			ImageItem bitmap = model.GetLibraryBitmap(index);
			existingNode = bitmap.Node;
			text = bitmap.Name;
			description = bitmap.Title;
			if (bitmap.Index == -1)
			{
				parentNode = model.ControllerNode;
			}
			else
			{
				TreeItem bitmapType = model.GetLibraryBitmapType(bitmap.Index);
				parentNode = bitmapType.Node;
			}
			itemKind = bitmap.Kind;
			imageIndex = 42;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.PDBLOCK && !slot.IsEnabled)
		{
			// A disabled slot on a PD block stands for the block itself. An enabled slot with the
			// BlockTasks table stands for one task link row of the block and is handled by the
			// next branch. Any other enabled PD block slot falls to the final else and returns.
			RbdBlock pdBlock = model.GetPdBlock(index);
			existingNode = pdBlock.Node;
			text = pdBlock.Name;
			description = pdBlock.Label;
			if (pdBlock.SourceIndex == -1)
			{
				parentNode = model.ServiceNode;
			}
			else
			{
				RbdBlock parentBlock = model.GetPdBlock(pdBlock.SourceIndex);
				parentNode = parentBlock.Node;
			}
			itemKind = pdBlock.ItemType;
			// The first match sets the icon. Generic blocks get 67. Blocks whose registry entry
			// has MaxIndex 1 get 4 when the block is visible and the model's ReportLandscape is
			// set, and 3 otherwise. All others get 1.
			if (pdBlock.Kind == CodeRegistry.ComponentKind.Generic)
			{
				imageIndex = 67;
			}
			else if (CodeRegistry.Components[(int)pdBlock.Kind].MaxIndex == 1 && pdBlock.IsVisible && model.ReportLandscape)
			{
				imageIndex = 4;
			}
			else if (CodeRegistry.Components[(int)pdBlock.Kind].MaxIndex == 1)
			{
				imageIndex = 3;
			}
			else
			{
				imageIndex = 1;
			}
			isGroup = true;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.PDBLOCK && slot.IsEnabled && slot.TableKind == TableDefinition.TableKind.BlockTasks)
		{
			RbdBlock pdBlock = model.GetPdBlock(index);
			// slot.Row indexes the block's Links. The link supplies the task that is shown, but
			// the node is the link's own node and sits under the block node, so the block must
			// already have one.
			Link link = pdBlock.Links[slot.Row];
			PdTask task = model.GetPdTask(link.TaskIndex);
			existingNode = link.Node;
			text = task.Name;
			description = task.Description;
			parentNode = pdBlock.Node;
			itemKind = link.Kind;
			// Task link rows use the same icon pair as task nodes: 7 when the task is active, 6
			// when not.
			if (task.IsActive)
			{
				imageIndex = 7;
			}
			else
			{
				imageIndex = 6;
			}
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.PDDERATING)
		{
			StressItem derating = model.GetPdDerating(index);
			existingNode = derating.Node;
			text = derating.Name;
			description = derating.Designation;
			parentNode = model.DataNode;
			itemKind = derating.Kind;
			imageIndex = 68;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.PDTASK)
		{
			PdTask task = model.GetPdTask(index);
			existingNode = task.Node;
			text = task.Name;
			description = task.Description;
			if (task.ParentIndex == -1)
			{
				parentNode = model.ProjectsNode;
			}
			else
			{
				PdTask parentTask = model.GetPdTask(task.ParentIndex);
				parentNode = parentTask.Node;
			}
			itemKind = task.ItemKind;
			if (task.IsActive)
			{
				imageIndex = 7;
			}
			else
			{
				imageIndex = 6;
			}
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.FMMODE && !slot.IsEnabled)
		{
			FmMode mode = model.GetFmMode(index);
			existingNode = mode.Node;
			text = mode.Name;
			description = mode.Label;
			bool blockVisible = false;
			// ItemIndex -1 means the mode is not tied to an FM block. A tied mode goes under that
			// block only when slot.Row is -2 and the block already has a node; in every other case
			// it goes under FmModeNode.
			if (mode.ItemIndex != -1)
			{
				ModelData fmBlock = model.GetFmBlock(mode.ItemIndex);
				blockVisible = fmBlock.IsVisible;
				if (slot.Row == -2)
				{
					parentNode = fmBlock.Node;
				}
			}
			if (parentNode == null)
			{
				parentNode = model.FmModeNode;
			}
			itemKind = mode.Kind;
			// A flagged mode gets 72 whatever the block's visibility. Otherwise 71 needs a visible
			// block, and the fallback is 4.
			if (mode.IsFlagged)
			{
				imageIndex = 72;
			}
			else if (blockVisible)
			{
				imageIndex = 71;
			}
			else
			{
				imageIndex = 4;
			}
			isGroup = true;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.FMMODE && slot.IsEnabled && slot.Column == -1)
		{
			// An enabled slot with Column -1 shows the mode itself beneath another mode. slot.Row
			// picks the entry in mode.Links whose Index names that other mode, and that mode's
			// node becomes the parent. The node is read from and later stored in mode.Node, the
			// same field the plain mode node uses.
			FmMode mode = model.GetFmMode(index);
			FmMode linkedMode = model.GetFmMode(mode.Links[slot.Row].Index);
			existingNode = mode.Node;
			text = mode.Name;
			description = mode.Label;
			bool blockVisible = false;
			if (mode.ItemIndex != -1)
			{
				ModelData fmBlock = model.GetFmBlock(mode.ItemIndex);
				blockVisible = fmBlock.IsVisible;
			}
			parentNode = linkedMode.Node;
			itemKind = mode.Kind;
			if (mode.IsFlagged)
			{
				imageIndex = 72;
			}
			else if (blockVisible)
			{
				imageIndex = 71;
			}
			else
			{
				imageIndex = 4;
			}
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.FMMODE && slot.IsEnabled && slot.Column == -2)
		{
			// Column -2 is the reverse view: a node for one link, labelled with the linked mode's
			// name, placed under this mode's node and stored on the link itself. itemKind stays
			// Empty here, so the grey clipboard colouring never applies.
			FmMode mode = model.GetFmMode(index);
			FmMode linkedMode = model.GetFmMode(mode.Links[slot.Row].Index);
			existingNode = mode.Links[slot.Row].Node;
			text = linkedMode.Name;
			description = linkedMode.Label;
			parentNode = mode.Node;
			imageIndex = 8;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.FMBLOCK)
		{
			ModelData fmBlock = model.GetFmBlock(index);
			existingNode = fmBlock.Node;
			text = fmBlock.Name;
			description = fmBlock.Title;
			// A locked block with an empty Title uses its Label as the description.
			if (fmBlock.IsLocked && description.Length == 0)
			{
				description = fmBlock.Label;
			}
			// Row -2 puts the block under FmModeNode whatever its own parent index is.
			if (slot.Row == -2)
			{
				parentNode = model.FmModeNode;
			}
			else if (fmBlock.Index == -1)
			{
				parentNode = model.ConfigNode;
			}
			else
			{
				ModelData parentBlock = model.GetFmBlock(fmBlock.Index);
				parentNode = parentBlock.Node;
			}
			itemKind = fmBlock.Kind;
			// Icons: flagged 67; visible and unlocked 69; visible and locked 70; hidden and locked
			// 2; otherwise 1.
			if (fmBlock.IsFlagged)
			{
				imageIndex = 67;
			}
			else if (fmBlock.IsVisible && !fmBlock.IsLocked)
			{
				imageIndex = 69;
			}
			else if (fmBlock.IsVisible && fmBlock.IsLocked)
			{
				imageIndex = 70;
			}
			else if (fmBlock.IsLocked)
			{
				imageIndex = 2;
			}
			else
			{
				imageIndex = 1;
			}
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.ALLOCATIONBLOCK)
		{
			EventParameters allocation = model.GetAllocationBlock(index);
			existingNode = allocation.TreeNode;
			text = allocation.Name;
			description = allocation.Description;
			// Index -1 puts an allocation block under ScriptsNode; any other value names its
			// parent allocation block.
			if (allocation.Index == -1)
			{
				parentNode = model.ScriptsNode;
			}
			else
			{
				EventParameters parentAllocation = model.GetAllocationBlock(allocation.Index);
				parentNode = parentAllocation.TreeNode;
			}
			itemKind = allocation.ItemKind;
			imageIndex = 1;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.WEIBULLSETTYPE)
		{
			TreeEntry2 weibullType = model.GetWeibullSetType(index);
			existingNode = weibullType.node;
			text = weibullType.name;
			description = weibullType.description;
			// Set types and sets share DocsNode as root and icon 10. Set types nest through index,
			// and a set names its type through SelectedIndex.
			if (weibullType.index == -1)
			{
				parentNode = model.DocsNode;
			}
			else
			{
				TreeEntry2 parentType = model.GetWeibullSetType(weibullType.index);
				parentNode = parentType.node;
			}
			itemKind = weibullType.itemKind;
			imageIndex = 10;
			isGroup = true;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.WEIBULLSET)
		{
			WeibullAnalysis weibullSet = model.GetWeibullSet(index);
			existingNode = weibullSet.NavigationNode;
			text = weibullSet.Title;
			description = weibullSet.Notes;
			if (weibullSet.SelectedIndex == -1)
			{
				parentNode = model.DocsNode;
			}
			else
			{
				TreeEntry2 setType = model.GetWeibullSetType(weibullSet.SelectedIndex);
				parentNode = setType.node;
			}
			itemKind = weibullSet.Kind;
			imageIndex = 10;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.GROWTHSETTYPE)
		{
			LabelItem growthType = model.GetGrowthSetType(index);
			existingNode = growthType.Node;
			text = growthType.Id;
			description = growthType.Text;
			// Growth set types nest through SortIndex, and growth sets name their type through
			// SelectedRow. Both use -1 to mean AssetsNode.
			if (growthType.SortIndex == -1)
			{
				parentNode = model.AssetsNode;
			}
			else
			{
				LabelItem parentType = model.GetGrowthSetType(growthType.SortIndex);
				parentNode = parentType.Node;
			}
			itemKind = growthType.Kind;
			imageIndex = 74;
			isGroup = true;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.GROWTHSET)
		{
			ReliabilityAnalysis growthSet = model.GetGrowthSet(index);
			existingNode = growthSet.Node;
			text = growthSet.Name;
			description = growthSet.Notes;
			if (growthSet.SelectedRow == -1)
			{
				parentNode = model.AssetsNode;
			}
			else
			{
				LabelItem setType = model.GetGrowthSetType(growthSet.SelectedRow);
				parentNode = setType.Node;
			}
			itemKind = growthSet.Kind;
			imageIndex = 74;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.PRIMARYEVENTGROUP)
		{
			TreeItem2 eventGroup = model.GetPrimaryEventGroup(index);
			existingNode = eventGroup.Node;
			text = eventGroup.Name;
			description = eventGroup.Description;
			if (eventGroup.Index == -1)
			{
				parentNode = model.ResourcesNode;
			}
			else
			{
				TreeItem2 parentGroup = model.GetPrimaryEventGroup(eventGroup.Index);
				parentNode = parentGroup.Node;
			}
			itemKind = eventGroup.ItemKind;
			imageIndex = 64;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT && !slot.IsEnabled)
		{
			EventData primaryEvent = model.GetPrimaryEvent(index);
			// A disabled primary event slot gets its own node under ResourcesNode only when the
			// event has no child links. When it has links, parentNode stays null and the call
			// ends, and the link rows handled by the next branch hold the event's nodes.
			if (primaryEvent.ChildCount() == 0)
			{
				existingNode = primaryEvent.Node;
				text = primaryEvent.Name;
				description = primaryEvent.Description;
				parentNode = model.ResourcesNode;
				itemKind = primaryEvent.ItemKind;
				imageIndex = 63;
			}
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT && slot.IsEnabled && slot.Row != -1)
		{
			EventData primaryEvent = model.GetPrimaryEvent(index);
			text = primaryEvent.Name;
			description = primaryEvent.Description;
			// slot.Row picks one child link, whose Index names the event group the node goes
			// under. A Row at or past ChildCount leaves parentNode null, so the call ends without
			// creating a node.
			if (slot.Row < primaryEvent.ChildCount())
			{
				EventLink eventLink = primaryEvent.GetChild(slot.Row);
				existingNode = eventLink.Node;
				TreeItem2 eventGroup = model.GetPrimaryEventGroup(eventLink.Index);
				parentNode = eventGroup.Node;
				itemKind = primaryEvent.ItemKind;
			}
			imageIndex = 63;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.CCFMODELGROUP)
		{
			ProjectItem ccfGroup = model.GetCcfModelGroup(index);
			existingNode = ccfGroup.Node;
			text = ccfGroup.Name;
			description = ccfGroup.Notes;
			// Position -1 puts a CCF model group under SettingsNode; otherwise Position is the
			// parent group's index. A CCF model names its group through Index.
			if (ccfGroup.Position == -1)
			{
				parentNode = model.SettingsNode;
			}
			else
			{
				ProjectItem parentGroup = model.GetCcfModelGroup(ccfGroup.Position);
				parentNode = parentGroup.Node;
			}
			itemKind = ccfGroup.Kind;
			imageIndex = 61;
			isGroup = true;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.CCFMODEL)
		{
			ComponentSpec ccfModel = model.GetCcfModel(index);
			existingNode = ccfModel.TreeItem;
			text = ccfModel.Name;
			description = ccfModel.Notes;
			if (ccfModel.Index == -1)
			{
				parentNode = model.SettingsNode;
			}
			else
			{
				ProjectItem ccfGroup = model.GetCcfModelGroup(ccfModel.Index);
				parentNode = ccfGroup.Node;
			}
			itemKind = ccfModel.ItemState;
			imageIndex = 61;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.ETBRANCH)
		{
			EventNode branch = model.GetEtBranch(index);
			existingNode = branch.TreeNode;
			text = branch.Name;
			description = branch.Description;
			// Only top-level branches, those with ParentIndex -1, get a node here, under
			// ClassesNode. For nested branches the call returns.
			if (branch.ParentIndex != -1)
			{
				return;
			}
			parentNode = model.ClassesNode;
			itemKind = branch.ItemKind;
			// Secondary event trees get icon 66; all other branch kinds get 65.
			if (branch.Kind == EventNode.EventKind.SecondaryEventTree)
			{
				imageIndex = 66;
			}
			else
			{
				imageIndex = 65;
			}
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.CONSEQUENCE && slot.Index != -1)
		{
			ItemSettings consequence = model.GetConsequence(index);
			existingNode = consequence.Node;
			text = consequence.Name;
			description = consequence.Title;
			// consequence.Index selects the parent from model.FolderNodes, so it must be a valid
			// index into that collection.
			parentNode = model.FolderNodes[consequence.Index];
			itemKind = consequence.Kind;
			imageIndex = 41;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.MARKOVMODELGROUP)
		{
			TreeItemData2 markovGroup = model.GetMarkovModelGroup(index);
			existingNode = markovGroup.TreeNode;
			text = markovGroup.Name;
			description = markovGroup.Notes;
			// Markov groups nest through Position with ModelNode as root. A Markov model names its
			// group through GroupIndex. Both use icon 62.
			if (markovGroup.Position == -1)
			{
				parentNode = model.ModelNode;
			}
			else
			{
				TreeItemData2 parentGroup = model.GetMarkovModelGroup(markovGroup.Position);
				parentNode = parentGroup.TreeNode;
			}
			itemKind = markovGroup.Kind;
			imageIndex = 62;
			isGroup = true;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.MARKOVMODEL)
		{
			MarkovModel markovModel = model.GetMarkovModel(index);
			existingNode = markovModel.Node;
			text = markovModel.Name;
			description = markovModel.Description;
			if (markovModel.GroupIndex == -1)
			{
				parentNode = model.ModelNode;
			}
			else
			{
				TreeItemData2 markovGroup = model.GetMarkovModelGroup(markovModel.GroupIndex);
				parentNode = markovGroup.TreeNode;
			}
			itemKind = markovModel.ItemKind;
			imageIndex = 62;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.SSADOCUMENTGROUP)
		{
			TreeItemRecord documentGroup = model.GetSsaDocumentGroup(index);
			existingNode = documentGroup.Node;
			text = documentGroup.Label;
			description = documentGroup.Note;
			// Document groups nest through Index, and documents join a group through Position.
			// Both are rooted at HistoryNode.
			if (documentGroup.Index == -1)
			{
				parentNode = model.HistoryNode;
			}
			else
			{
				TreeItemRecord parentGroup = model.GetSsaDocumentGroup(documentGroup.Index);
				parentNode = parentGroup.Node;
			}
			itemKind = documentGroup.ItemKind;
			imageIndex = 79;
			isGroup = true;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.SSADOCUMENT)
		{
			FolderItem document = model.GetSsaDocument(index);
			existingNode = document.Node;
			text = document.Name;
			description = document.Description;
			if (document.Position == -1)
			{
				parentNode = model.HistoryNode;
			}
			else
			{
				TreeItemRecord documentGroup = model.GetSsaDocumentGroup(document.Position);
				parentNode = documentGroup.Node;
			}
			itemKind = document.Kind;
			imageIndex = 79;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.SSADETECTIONMETHODTYPE)
		{
			ItemRecord methodType = model.GetSsaDetectionMethodType(index);
			existingNode = methodType.Node;
			text = methodType.Name;
			description = methodType.Notes;
			// Detection method types nest through Position, and methods join a type through
			// ParentIndex. Both fall back to TempNode for -1.
			if (methodType.Position == -1)
			{
				parentNode = model.TempNode;
			}
			else
			{
				ItemRecord parentType = model.GetSsaDetectionMethodType(methodType.Position);
				parentNode = parentType.Node;
			}
			itemKind = methodType.Kind;
			imageIndex = 77;
			isGroup = true;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.SSADETECTIONMETHOD)
		{
			ProjectTreeItem method = model.GetSsaDetectionMethod(index);
			existingNode = method.TreeNode;
			text = method.Name;
			description = method.Description;
			if (method.ParentIndex == -1)
			{
				parentNode = model.TempNode;
			}
			else
			{
				ItemRecord methodType = model.GetSsaDetectionMethodType(method.ParentIndex);
				parentNode = methodType.Node;
			}
			itemKind = method.Kind;
			imageIndex = 77;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.SSAEFFECTTYPE)
		{
			SsaEffectType effectType = model.GetSsaEffectType(index);
			existingNode = effectType.Node;
			text = effectType.Name;
			description = effectType.Description;
			if (effectType.ParentIndex == -1)
			{
				// A top-level effect type goes under the FileNodes entry its Category selects. A
				// top-level effect uses its Level the same way.
				parentNode = model.FileNodes[effectType.Category];
			}
			else
			{
				SsaEffectType parentType = model.GetSsaEffectType(effectType.ParentIndex);
				parentNode = parentType.Node;
			}
			itemKind = effectType.Kind;
			imageIndex = 8;
			isGroup = true;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.SSAEFFECT)
		{
			IntervalItem effect = model.GetSsaEffect(index);
			existingNode = effect.Node;
			text = effect.Name;
			description = effect.Description;
			if (effect.ParentId == -1)
			{
				parentNode = model.FileNodes[effect.Level];
			}
			else
			{
				SsaEffectType effectType = model.GetSsaEffectType(effect.ParentId);
				parentNode = effectType.Node;
			}
			itemKind = effect.State;
			imageIndex = 8;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.SSAPHRASETYPE)
		{
			TreeItemData phraseType = model.GetSsaPhraseType(index);
			existingNode = phraseType.Node;
			text = phraseType.Label;
			description = phraseType.Note;
			// Phrase types nest through Index, and phrases join a type through ParentId, with
			// ExportsNode for -1.
			if (phraseType.Index == -1)
			{
				parentNode = model.ExportsNode;
			}
			else
			{
				TreeItemData parentType = model.GetSsaPhraseType(phraseType.Index);
				parentNode = parentType.Node;
			}
			itemKind = phraseType.ItemKind;
			imageIndex = 78;
			isGroup = true;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.SSAPHRASE)
		{
			NodeData phrase = model.GetSsaPhrase(index);
			existingNode = phrase.Node;
			text = phrase.Name;
			description = phrase.Description;
			if (phrase.ParentId == -1)
			{
				parentNode = model.ExportsNode;
			}
			else
			{
				TreeItemData phraseType = model.GetSsaPhraseType(phrase.ParentId);
				parentNode = phraseType.Node;
			}
			itemKind = phrase.State;
			imageIndex = 78;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.SSAFUNCTION)
		{
			ModelNodeData function = model.GetSsaFunction(index);
			existingNode = function.TreeNodeView;
			text = function.ModelName;
			description = function.Comment;
			if (function.ParentIndex == -1)
			{
				parentNode = model.BuildNode;
			}
			else
			{
				ModelNodeData parentFunction = model.GetSsaFunction(function.ParentIndex);
				parentNode = parentFunction.TreeNodeView;
			}
			itemKind = function.Kind;
			// A selected function always gets icon 85. Otherwise, when the model's SyncMetered
			// flag is set, the icon follows the integrity level: A 16, B 18, C 19, D 20, any other
			// 34. Without the flag it is 2.
			if (function.IsSelected)
			{
				imageIndex = 85;
			}
			else if (model.SyncMetered)
			{
				if (function.IntegrityLevel == AnalysisHelpers.SafetyIntegrityLevel.LevelA)
				{
					imageIndex = 16;
				}
				else if (function.IntegrityLevel == AnalysisHelpers.SafetyIntegrityLevel.LevelB)
				{
					imageIndex = 18;
				}
				else if (function.IntegrityLevel == AnalysisHelpers.SafetyIntegrityLevel.LevelC)
				{
					imageIndex = 19;
				}
				else if (function.IntegrityLevel == AnalysisHelpers.SafetyIntegrityLevel.LevelD)
				{
					imageIndex = 20;
				}
				else
				{
					imageIndex = 34;
				}
			}
			else
			{
				imageIndex = 2;
			}
			isGroup = true;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.SSAFAILURE)
		{
			EventNode2 failure = model.GetSsaFailure(index);
			existingNode = failure.TreeNode;
			text = failure.Label;
			description = failure.Comment;
			if (failure.Index == -1)
			{
				parentNode = model.BuildNode;
			}
			else
			{
				ModelNodeData function = model.GetSsaFunction(failure.Index);
				parentNode = function.TreeNodeView;
			}
			itemKind = failure.Kind;
			imageIndex = 4;
			// SyncOnline is checked before SyncMetered, so with both set the failure gets the
			// online icons. Example: with a required value of 1e-5, failure.Value 2e-5 gives 17,
			// Value 0 gives 19 and Value 5e-6 gives 20. A required value of 0 or below gives 3.
			// With neither flag set the icon stays 4.
			if (model.SyncOnline)
			{
				double requiredValue = AnalysisHelpers.GetMinimumRequiredValue(failure, model);
				if (requiredValue > 0.0 && failure.Value > requiredValue)
				{
					imageIndex = 17;
				}
				else if (requiredValue > 0.0 && failure.Value == 0.0)
				{
					imageIndex = 19;
				}
				else if (requiredValue > 0.0)
				{
					imageIndex = 20;
				}
				else
				{
					imageIndex = 3;
				}
			}
			else if (model.SyncMetered)
			{
				// The metered icons follow the lowest level returned for this failure, with the
				// same numbers as for functions: A 16, B 18, C 19, D 20, any other 34.
				AnalysisHelpers.SafetyIntegrityLevel level = AnalysisHelpers.GetLowestLevel(model, failure);
				if (level == AnalysisHelpers.SafetyIntegrityLevel.LevelA)
				{
					imageIndex = 16;
				}
				else if (level == AnalysisHelpers.SafetyIntegrityLevel.LevelB)
				{
					imageIndex = 18;
				}
				else if (level == AnalysisHelpers.SafetyIntegrityLevel.LevelC)
				{
					imageIndex = 19;
				}
				else if (level == AnalysisHelpers.SafetyIntegrityLevel.LevelD)
				{
					imageIndex = 20;
				}
				else
				{
					imageIndex = 34;
				}
			}
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.SSACLASSIFICATION)
		{
			CacheEntry classification = model.GetSsaClassification(index);
			existingNode = classification.Node;
			text = classification.Name;
			description = classification.Notes;
			parentNode = model.PackagesNode;
			itemKind = classification.Kind;
			imageIndex = 41;
			// A non-empty Label turns on custom styling. Label is the font family name, Scale the
			// size and Rank is cast to FontStyle bits, and Index is read as an ARGB colour. With
			// an empty Label the node keeps the default font and colour.
			if (classification.Label.Length > 0)
			{
				font = new Font(classification.Label, classification.Scale, (FontStyle)classification.Rank);
				foreColor = ValueConverter.ColorFromArgb(classification.Index);
			}
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.SSAENVIRONMENT)
		{
			ScalarItem environment = model.GetSsaEnvironment(index);
			existingNode = environment.Node;
			text = environment.Name;
			description = environment.Description;
			parentNode = model.ModulesNode;
			itemKind = environment.State;
			imageIndex = 80;
		}
		else
		{
			// Any slot kind or sub-case not matched above, other than SSAPHASE, ends here with no
			// change to the tree.
			if (slot.Kind != FaultTreeModel.ObjectType.SSAPHASE)
			{
				return;
			}
			ReportItem phase = model.GetSsaPhase(index);
			existingNode = phase.node;
			text = phase.name;
			description = phase.text;
			parentNode = model.ImportsNode;
			itemKind = phase.itemKind;
			imageIndex = 40;
		}
		// A null parent means the object has no place in the tree yet, for example when its parent
		// object's node is still null. Nothing is created, and the model object keeps whatever
		// node it had.
		if (parentNode == null)
		{
			return;
		}
		// This is the reuse path: the node exists and forceNew is not set. The node keeps its
		// children and expansion state, and it is moved only if its parent changed.
		if (existingNode != null && !forceNew)
		{
			node = existingNode;
			if (node.Parent != null && parentNode != null && node.Parent != parentNode)
			{
				// The node is found again among its current parent's children by matching each
				// child's Tag slot on kind, index and enabled flag, and also on row for enabled
				// slots. Every child is expected to carry an ObjectSlot in Tag, as nodes created
				// below do. If no child matches, the node stays where it is.
				int matchIndex = -1;
				for (int i = 0; i < node.Parent.Nodes.Count; i++)
				{
					ObjectSlot sibling = (ObjectSlot)node.Parent.Nodes[i].Tag;
					if (sibling.Kind == slot.Kind && sibling.Index == slot.Index && sibling.IsEnabled == slot.IsEnabled)
					{
						if (!slot.IsEnabled || sibling.Row == slot.Row)
						{
							matchIndex = i;
							break;
						}
					}
				}
				if (matchIndex != -1)
				{
					// The node is removed before it is added again because a Windows Forms
					// TreeNode can belong to only one node collection at a time.
					node.Parent.Nodes.RemoveAt(matchIndex);
					int insertIndex = -1;
					// A group node goes in front of the first child whose Tag kind differs from
					// this slot's kind. For example, children [group, group, item] give
					// insertIndex 2, so the group lands after the existing groups and before the
					// item. If every child has the same kind, the node is appended.
					if (isGroup)
					{
						for (int i = 0; i < parentNode.Nodes.Count; i++)
						{
							ObjectSlot child = (ObjectSlot)parentNode.Nodes[i].Tag;
							if (child.Kind != slot.Kind)
							{
								insertIndex = i;
								break;
							}
						}
					}
					if (insertIndex == -1)
					{
						parentNode.Nodes.Add(node);
					}
					else
					{
						parentNode.Nodes.Insert(insertIndex, node);
					}
				}
			}
		}
		else
		{
			// This is the create path, taken when there is no node yet or forceNew is set. With
			// forceNew the group insert position is not searched, and the node is appended at the
			// end of the parent.
			node = new TreeNode(text);
			int insertIndex = -1;
			if (!forceNew && existingNode == null)
			{
				if (isGroup)
				{
					for (int i = 0; i < parentNode.Nodes.Count; i++)
					{
						ObjectSlot child = (ObjectSlot)parentNode.Nodes[i].Tag;
						if (child.Kind != slot.Kind)
						{
							insertIndex = i;
							break;
						}
					}
				}
			}
			if (insertIndex == -1)
			{
				parentNode.Nodes.Add(node);
			}
			else
			{
				parentNode.Nodes.Insert(insertIndex, node);
			}
			// Later calls find the node in the move search above by matching this slot in Tag.
			node.Tag = slot;
		}
		// When neither a custom font nor highlighting applies, the font is reset to null. A reused
		// node then drops any font set on an earlier call and follows the tree's font again.
		if (font != null)
		{
			node.NodeFont = font;
		}
		else if (isHighlighted)
		{
			node.NodeFont = TreeViewBuilder.HighlightFont;
		}
		else
		{
			node.NodeFont = null;
		}
		// The label is rebuilt from the current text and description on every call. Several kinds
		// below wrap this label with extra detail before the node is stored.
		node.Text = TreeViewBuilder.BuildTitle(model, text, description);
		node.ImageIndex = imageIndex;
		node.SelectedImageIndex = imageIndex;
		// Element items of the model that is the clipboard's first target are drawn dark grey
		// while StartupManager.hasPendingStartup is set, and this overrides the custom and
		// highlight colours. Everything else falls back to the default tree colour from the
		// startup settings.
		if (itemKind == FaultTreeModel.ItemKind.Element && StartupManager.hasPendingStartup && model == StartupManager.clipboard.GetFirstTarget())
		{
			node.ForeColor = System.Drawing.Color.DarkGray;
		}
		else if (font != null)
		{
			node.ForeColor = foreColor;
		}
		else if (isHighlighted)
		{
			node.ForeColor = TreeViewBuilder.HighlightColor;
		}
		else
		{
			node.ForeColor = ValueConverter.ColorFromArgb(StartupSettings.Settings.fontTreeControlDefaultColor);
		}
		// Storing the node on the model object lets the next call find it as existingNode, and
		// lets child objects use it as their parent node. This also runs for reused nodes. With
		// forceNew it replaces the stored reference with the new node.
		if (slot.Kind == FaultTreeModel.ObjectType.PROJECT)
		{
			model.ItemNode = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
		{
			ComponentRecord block = model.GetRbdBlock(index);
			block.Node = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.GENERICDATAGROUP)
		{
			TreeEntry group = model.GetGenericDataGroup(index);
			group.Node = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.FAILUREMODEL)
		{
			RuleGroup failureModel = model.GetFailureModel(index);
			failureModel.Node = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.GENERICPARAMETER)
		{
			ReliabilityParameter parameter = model.GetGenericParameter(index);
			parameter.TreeNode = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE)
		{
			TreeItem bitmapType = model.GetLibraryBitmapType(index);
			bitmapType.Node = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.LIBRARYBITMAP)
		{
			ImageItem bitmap = model.GetLibraryBitmap(index);
			bitmap.Node = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.PDBLOCK && !slot.IsEnabled)
		{
			RbdBlock pdBlock = model.GetPdBlock(index);
			// PD blocks, task links, tasks, allocation blocks, FM blocks and FM modes get extra
			// text from their own helpers, each of which receives the label built above.
			node.Text = TreeViewBuilder.BuildComponentLabel(node.Text, model, pdBlock);
			pdBlock.Node = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.PDBLOCK && slot.IsEnabled && slot.TableKind == TableDefinition.TableKind.BlockTasks)
		{
			RbdBlock pdBlock = model.GetPdBlock(index);
			Link link = pdBlock.Links[slot.Row];
			node.Text = TreeViewBuilder.BuildSubsystemLinkLabel(node.Text, model, link);
			link.Node = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.PDDERATING)
		{
			StressItem derating = model.GetPdDerating(index);
			derating.Node = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.PDTASK)
		{
			PdTask task = model.GetPdTask(index);
			node.Text = TreeViewBuilder.BuildSubsystemLabel(node.Text, model, task);
			task.Node = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.ALLOCATIONBLOCK)
		{
			EventParameters allocation = model.GetAllocationBlock(index);
			node.Text = TreeViewBuilder.BuildBlockCountLabel(node.Text, model, allocation);
			allocation.TreeNode = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.FMBLOCK)
		{
			ModelData fmBlock = model.GetFmBlock(index);
			node.Text = TreeViewBuilder.BuildItemLabel(node.Text, model, fmBlock);
			fmBlock.Node = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.FMMODE && (!slot.IsEnabled || slot.Column != -2))
		{
			// This branch matches both the plain mode slot and the enabled Column -1 slot. In both
			// cases the node is stored in mode.Node and gets this mode's row label.
			FmMode mode = model.GetFmMode(index);
			node.Text = TreeViewBuilder.BuildRowLabel(node.Text, model, mode);
			mode.Node = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.FMMODE && slot.IsEnabled && slot.Column == -2)
		{
			FmMode mode = model.GetFmMode(index);
			// The row is checked against Links before use, so an out-of-range row leaves the link
			// without a stored node.
			if (slot.Row > -1 && slot.Row < mode.Links.Count)
			{
				FmMode linkedMode = model.GetFmMode(mode.Links[slot.Row].Index);
				node.Text = TreeViewBuilder.BuildRowLabel(node.Text, model, linkedMode);
				mode.Links[slot.Row].Node = node;
			}
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.FMSEVERITY)
		{
			ReportNode severity = model.GetFmSeverity(index);
			severity.View = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.WEIBULLSETTYPE)
		{
			TreeEntry2 weibullType = model.GetWeibullSetType(index);
			weibullType.node = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.WEIBULLSET)
		{
			WeibullAnalysis weibullSet = model.GetWeibullSet(index);
			weibullSet.NavigationNode = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.GROWTHSETTYPE)
		{
			LabelItem growthType = model.GetGrowthSetType(index);
			growthType.Node = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.GROWTHSET)
		{
			ReliabilityAnalysis growthSet = model.GetGrowthSet(index);
			growthSet.Node = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.PRIMARYEVENTGROUP)
		{
			TreeItem2 eventGroup = model.GetPrimaryEventGroup(index);
			eventGroup.Node = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT && !slot.IsEnabled)
		{
			EventData primaryEvent = model.GetPrimaryEvent(index);
			primaryEvent.Node = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT && slot.IsEnabled && slot.Row != -1)
		{
			EventData primaryEvent = model.GetPrimaryEvent(index);
			if (slot.Row < primaryEvent.ChildCount())
			{
				EventLink eventLink = primaryEvent.GetChild(slot.Row);
				eventLink.Node = node;
			}
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.CCFMODELGROUP)
		{
			ProjectItem ccfGroup = model.GetCcfModelGroup(index);
			ccfGroup.Node = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.CCFMODEL)
		{
			ComponentSpec ccfModel = model.GetCcfModel(index);
			ccfModel.TreeItem = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.ETBRANCH)
		{
			EventNode branch = model.GetEtBranch(index);
			branch.TreeNode = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.CONSEQUENCE)
		{
			ItemSettings consequence = model.GetConsequence(index);
			consequence.Node = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.MARKOVMODELGROUP)
		{
			TreeItemData2 markovGroup = model.GetMarkovModelGroup(index);
			markovGroup.TreeNode = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.MARKOVMODEL)
		{
			MarkovModel markovModel = model.GetMarkovModel(index);
			markovModel.Node = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.SSACLASSIFICATION)
		{
			CacheEntry classification = model.GetSsaClassification(index);
			classification.Node = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.SSADETECTIONMETHOD)
		{
			ProjectTreeItem method = model.GetSsaDetectionMethod(index);
			method.TreeNode = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.SSADETECTIONMETHODTYPE)
		{
			ItemRecord methodType = model.GetSsaDetectionMethodType(index);
			methodType.Node = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.SSADOCUMENT)
		{
			FolderItem document = model.GetSsaDocument(index);
			document.Node = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.SSADOCUMENTGROUP)
		{
			TreeItemRecord documentGroup = model.GetSsaDocumentGroup(index);
			documentGroup.Node = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.SSAEFFECT)
		{
			IntervalItem effect = model.GetSsaEffect(index);
			effect.Node = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.SSAEFFECTTYPE)
		{
			SsaEffectType effectType = model.GetSsaEffectType(index);
			effectType.Node = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.SSAENVIRONMENT)
		{
			ScalarItem environment = model.GetSsaEnvironment(index);
			environment.Node = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.SSAFAILURE)
		{
			EventNode2 failure = model.GetSsaFailure(index);
			failure.TreeNode = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.SSAFUNCTION)
		{
			ModelNodeData function = model.GetSsaFunction(index);
			function.TreeNodeView = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.SSAPHASE)
		{
			ReportItem phase = model.GetSsaPhase(index);
			phase.node = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.SSAPHRASE)
		{
			NodeData phrase = model.GetSsaPhrase(index);
			phrase.Node = node;
		}
		else if (slot.Kind == FaultTreeModel.ObjectType.SSAPHRASETYPE)
		{
			TreeItemData phraseType = model.GetSsaPhraseType(index);
			phraseType.Node = node;
		}
		// When SuppressSelection is set and this call created a node for an object that had none,
		// the parent is expanded so the new node is visible. The flag is then cleared, so only the
		// first such creation does this.
		if (TreeViewBuilder.SuppressSelection && existingNode == null)
		{
			if (!parentNode.IsExpanded)
			{
				parentNode.Expand();
			}
			TreeViewBuilder.SuppressSelection = false;
		}
	}
}
