/*
 * Copies the visible state of a WinForms tree into the model objects that own its nodes. It also
 * saves and reapplies the selected node of two static tree views as ObjectSlot values.
 * CaptureNodeStates walks every node reference the model holds: the fixed category nodes, the
 * FolderNodes and FileNodes arrays, and each indexed collection. For each node it writes
 * IsExpanded into one boolean, and whether the node is the tree's SelectedNode into another. The
 * Get…Selection methods read the ObjectSlot stored in the selected node's Tag, and the
 * Restore…Selection methods find a slot's node again through the model's GetTreeNode and select
 * it.
 */
using System;
using System.Windows.Forms;

internal partial class TreeViewBuilder
{
	/// <summary>
	/// Records state only and never changes the tree. Which model field receives which node's state
	/// is set by position in this method, not by field names, so follow the assignments below when
	/// changing it. A null node leaves its expansion field untouched. treeView may be null:
	/// expansion is still captured, the fixed-node selection block is skipped, and every selection
	/// flag in the collection loops is set to false.
	/// </summary>
	public static void CaptureNodeStates(FaultTreeModel model, TreeView treeView)
	{
		// Each of these checks copies one node's expansion into a model field. For example, if
		// ItemNode is expanded, IsModified becomes true; if ItemNode is null, IsModified keeps its
		// earlier value.
		if (model.ItemNode != null)
		{
			model.IsModified = model.ItemNode.IsExpanded;
		}
		if (model.ReferencesNode != null)
		{
			model.IsChecked = model.ReferencesNode.IsExpanded;
		}
		if (model.ViewNode != null)
		{
			model.IsPending = model.ViewNode.IsExpanded;
		}
		if (model.ControllerNode != null)
		{
			model.ShowToolbar = model.ControllerNode.IsExpanded;
		}
		if (model.ServiceNode != null)
		{
			model.ShowStatusBar = model.ServiceNode.IsExpanded;
		}
		if (model.DataNode != null)
		{
			model.ShowLineNumbers = model.DataNode.IsExpanded;
		}
		if (model.ConfigNode != null)
		{
			model.WrapText = model.ConfigNode.IsExpanded;
		}
		if (model.ScriptsNode != null)
		{
			model.ConfirmOverwrite = model.ScriptsNode.IsExpanded;
		}
		if (model.TestsNode != null)
		{
			model.AutoSave = model.TestsNode.IsExpanded;
		}
		if (model.DocsNode != null)
		{
			model.AutoRefresh = model.DocsNode.IsExpanded;
		}
		if (model.AssetsNode != null)
		{
			model.ConfirmDelete = model.AssetsNode.IsExpanded;
		}
		if (model.ResourcesNode != null)
		{
			model.IsEnabled = model.ResourcesNode.IsExpanded;
		}
		if (model.SettingsNode != null)
		{
			model.IsLinked = model.SettingsNode.IsExpanded;
		}
		if (model.ClassesNode != null)
		{
			model.IsCollapsed = model.ClassesNode.IsExpanded;
		}
		if (model.ToolsNode != null)
		{
			model.IsExpanded = model.ToolsNode.IsExpanded;
		}
		// The bound is StartupManager.DefaultPrecision, not FolderNodes.Length, so FolderNodes and
		// ItemFlags must each hold at least that many entries or the indexing throws
		// IndexOutOfRangeException. Null entries in FolderNodes are skipped and keep their old
		// flag.
		for (int i = 0; i < StartupManager.DefaultPrecision; i++)
		{
			if (model.FolderNodes[i] != null)
			{
				model.ItemFlags[i] = model.FolderNodes[i].IsExpanded;
			}
		}
		// Bounded by StartupManager.DefaultRetryCount, so FileNodes and FlagStates must be at
		// least that long. Null file nodes keep their previous flag.
		for (int i = 0; i < StartupManager.DefaultRetryCount; i++)
		{
			if (model.FileNodes[i] != null)
			{
				model.FlagStates[i] = model.FileNodes[i].IsExpanded;
			}
		}
		if (model.ModelNode != null)
		{
			model.IsDirty = model.ModelNode.IsExpanded;
		}
		if (model.PackagesNode != null)
		{
			model.AllowRename = model.PackagesNode.IsExpanded;
		}
		if (model.TempNode != null)
		{
			model.UseDefaultTheme = model.TempNode.IsExpanded;
		}
		if (model.HistoryNode != null)
		{
			model.ShowTooltips = model.HistoryNode.IsExpanded;
		}
		if (model.OutputNode != null)
		{
			model.AllowMultiSelect = model.OutputNode.IsExpanded;
		}
		if (model.BuildNode != null)
		{
			model.AllowDragDrop = model.BuildNode.IsExpanded;
		}
		if (model.ModulesNode != null)
		{
			model.AllowCollapse = model.ModulesNode.IsExpanded;
		}
		if (model.ExportsNode != null)
		{
			model.ShowGridLines = model.ExportsNode.IsExpanded;
		}
		if (model.ImportsNode != null)
		{
			model.HighlightChanges = model.ImportsNode.IsExpanded;
		}
		// Selection is compared by reference with treeView.SelectedNode. When treeView is null,
		// this whole block is skipped and every flag it sets keeps its previous value. Otherwise
		// each flag is rewritten and is true only for the selected node.
		if (treeView != null)
		{
			// The null test matters because SelectedNode is null when nothing is selected. Without
			// it, a null ItemNode would compare equal to null and set FlagTwo to true.
			if (model.ItemNode != null && model.ItemNode == treeView.SelectedNode)
			{
				model.FlagTwo = true;
			}
			else
			{
				model.FlagTwo = false;
			}
			if (model.ReferencesNode != null && model.ReferencesNode == treeView.SelectedNode)
			{
				model.FlagFour = true;
			}
			else
			{
				model.FlagFour = false;
			}
			if (model.ViewNode != null && model.ViewNode == treeView.SelectedNode)
			{
				model.FlagFive = true;
			}
			else
			{
				model.FlagFive = false;
			}
			if (model.ControllerNode != null && model.ControllerNode == treeView.SelectedNode)
			{
				model.FlagSix = true;
			}
			else
			{
				model.FlagSix = false;
			}
			if (model.ServiceNode != null && model.ServiceNode == treeView.SelectedNode)
			{
				model.FlagSeven = true;
			}
			else
			{
				model.FlagSeven = false;
			}
			if (model.TestsNode != null && model.TestsNode == treeView.SelectedNode)
			{
				model.FlagTen = true;
			}
			else
			{
				model.FlagTen = false;
			}
			if (model.DocsNode != null && model.DocsNode == treeView.SelectedNode)
			{
				model.FlagEleven = true;
			}
			else
			{
				model.FlagEleven = false;
			}
			if (model.AssetsNode != null && model.AssetsNode == treeView.SelectedNode)
			{
				model.FlagTwelve = true;
			}
			else
			{
				model.FlagTwelve = false;
			}
			if (model.ResourcesNode != null && model.ResourcesNode == treeView.SelectedNode)
			{
				model.FlagFifteen = true;
			}
			else
			{
				model.FlagFifteen = false;
			}
			if (model.SettingsNode != null && model.SettingsNode == treeView.SelectedNode)
			{
				model.FlagSixteen = true;
			}
			else
			{
				model.FlagSixteen = false;
			}
			if (model.ClassesNode != null && model.ClassesNode == treeView.SelectedNode)
			{
				model.FlagFourteen = true;
			}
			else
			{
				model.FlagFourteen = false;
			}
			if (model.ToolsNode != null && model.ToolsNode == treeView.SelectedNode)
			{
				model.FlagSeventeen = true;
			}
			else
			{
				model.FlagSeventeen = false;
			}
			// Same fixed bounds as the expansion loops. FlagSet must be at least DefaultPrecision
			// long and FlagSetAlternate at least DefaultRetryCount long.
			for (int i = 0; i < StartupManager.DefaultPrecision; i++)
			{
				if (model.FolderNodes[i] != null && model.FolderNodes[i] == treeView.SelectedNode)
				{
					model.FlagSet[i] = true;
				}
				else
				{
					model.FlagSet[i] = false;
				}
			}
			for (int i = 0; i < StartupManager.DefaultRetryCount; i++)
			{
				if (model.FileNodes[i] != null && model.FileNodes[i] == treeView.SelectedNode)
				{
					model.FlagSetAlternate[i] = true;
				}
				else
				{
					model.FlagSetAlternate[i] = false;
				}
			}
			if (model.ModelNode != null && model.ModelNode == treeView.SelectedNode)
			{
				model.OptionAlpha = true;
			}
			else
			{
				model.OptionAlpha = false;
			}
			if (model.ImportsNode != null && model.ImportsNode == treeView.SelectedNode)
			{
				model.OptionZeta = true;
			}
			else
			{
				model.OptionZeta = false;
			}
			if (model.ExportsNode != null && model.ExportsNode == treeView.SelectedNode)
			{
				model.OptionEta = true;
			}
			else
			{
				model.OptionEta = false;
			}
			if (model.ModulesNode != null && model.ModulesNode == treeView.SelectedNode)
			{
				model.OptionEpsilon = true;
			}
			else
			{
				model.OptionEpsilon = false;
			}
			if (model.BuildNode != null && model.BuildNode == treeView.SelectedNode)
			{
				model.OptionBeta = true;
			}
			else
			{
				model.OptionBeta = false;
			}
			if (model.OutputNode != null && model.OutputNode == treeView.SelectedNode)
			{
				model.OptionGamma = true;
			}
			else
			{
				model.OptionGamma = false;
			}
			if (model.HistoryNode != null && model.HistoryNode == treeView.SelectedNode)
			{
				model.OptionTheta = true;
			}
			else
			{
				model.OptionTheta = false;
			}
			if (model.TempNode != null && model.TempNode == treeView.SelectedNode)
			{
				model.OptionIota = true;
			}
			else
			{
				model.OptionIota = false;
			}
			if (model.PackagesNode != null && model.PackagesNode == treeView.SelectedNode)
			{
				model.OptionDelta = true;
			}
			else
			{
				model.OptionDelta = false;
			}
		}
		// From here on, each model collection is read by index from 0 up to its count. Unlike the
		// fixed nodes, every selection test here includes treeView != null, so without a tree view
		// these flags are reset to false rather than kept. Entries with a null node keep their
		// expansion field and get false for selection.
		for (int i = 0; i < model.GenericDataGroupCount(); i++)
		{
			TreeEntry genericGroup = model.GetGenericDataGroup(i);
			if (genericGroup.Node != null)
			{
				genericGroup.IsSelected = genericGroup.Node.IsExpanded;
			}
			// For generic groups, IsSelected (set above) records expansion and IsExpanded records
			// selection. Keep that pairing if either side changes.
			if (treeView != null && genericGroup.Node != null && genericGroup.Node == treeView.SelectedNode)
			{
				genericGroup.IsExpanded = true;
			}
			else
			{
				genericGroup.IsExpanded = false;
			}
		}
		for (int i = 0; i < model.WeibullSetTypeCount(); i++)
		{
			TreeEntry2 weibullType = model.GetWeibullSetType(i);
			if (weibullType.node != null)
			{
				weibullType.visible = weibullType.node.IsExpanded;
			}
			if (treeView != null && weibullType.node != null && weibullType.node == treeView.SelectedNode)
			{
				weibullType.enabled = true;
			}
			else
			{
				weibullType.enabled = false;
			}
		}
		for (int i = 0; i < model.GrowthSetTypeCount(); i++)
		{
			LabelItem growthType = model.GetGrowthSetType(i);
			if (growthType.Node != null)
			{
				growthType.BitmapOn = growthType.Node.IsExpanded;
			}
			if (treeView != null && growthType.Node != null && growthType.Node == treeView.SelectedNode)
			{
				growthType.Border = true;
			}
			else
			{
				growthType.Border = false;
			}
		}
		for (int i = 0; i < model.PrimaryEventGroupCount(); i++)
		{
			TreeItem2 eventGroup = model.GetPrimaryEventGroup(i);
			if (eventGroup.Node != null)
			{
				eventGroup.IsVisible = eventGroup.Node.IsExpanded;
			}
			if (treeView != null && eventGroup.Node != null && eventGroup.Node == treeView.SelectedNode)
			{
				eventGroup.IsExpanded = true;
			}
			else
			{
				eventGroup.IsExpanded = false;
			}
		}
		// Event-tree branches record only selection; their expansion is not captured.
		for (int i = 0; i < model.EtBranchCount(); i++)
		{
			EventNode branch = model.GetEtBranch(i);
			if (treeView != null && branch.TreeNode != null && branch.TreeNode == treeView.SelectedNode)
			{
				branch.IsSelected = true;
			}
			else
			{
				branch.IsSelected = false;
			}
		}
		for (int i = 0; i < model.CcfModelGroupCount(); i++)
		{
			ProjectItem ccfGroup = model.GetCcfModelGroup(i);
			if (ccfGroup.Node != null)
			{
				ccfGroup.IsHidden = ccfGroup.Node.IsExpanded;
			}
			if (treeView != null && ccfGroup.Node != null && ccfGroup.Node == treeView.SelectedNode)
			{
				ccfGroup.IsEnabled = true;
			}
			else
			{
				ccfGroup.IsEnabled = false;
			}
		}
		for (int i = 0; i < model.MarkovModelGroupCount(); i++)
		{
			TreeItemData2 markovGroup = model.GetMarkovModelGroup(i);
			if (markovGroup.TreeNode != null)
			{
				markovGroup.IsLocked = markovGroup.TreeNode.IsExpanded;
			}
			if (treeView != null && markovGroup.TreeNode != null && markovGroup.TreeNode == treeView.SelectedNode)
			{
				markovGroup.IsEnabled = true;
			}
			else
			{
				markovGroup.IsEnabled = false;
			}
		}
		// A gate can own several tree nodes, so both flags are cleared first and then set by OR
		// over TreeNodes. IsMarked ends true if any node is expanded, and IsTimed ends true if any
		// node is the selected one. A gate with an empty TreeNodes list ends with both false.
		for (int i = 0; i < model.GateCount(); i++)
		{
			LogicGate gate = model.GetGate(i);
			gate.IsTimed = false;
			gate.IsMarked = false;
			for (int j = 0; j < gate.TreeNodes.Count; j++)
			{
				if (gate.TreeNodes[j] != null && gate.TreeNodes[j].IsExpanded)
				{
					gate.IsMarked = true;
				}
				if (treeView != null && gate.TreeNodes[j] != null && gate.TreeNodes[j] == treeView.SelectedNode)
				{
					gate.IsTimed = true;
				}
			}
		}
		for (int i = 0; i < model.LibraryBitmapTypeCount(); i++)
		{
			TreeItem bitmapType = model.GetLibraryBitmapType(i);
			if (bitmapType.Node != null)
			{
				bitmapType.IsSelected = bitmapType.Node.IsExpanded;
			}
			if (treeView != null && bitmapType.Node != null && bitmapType.Node == treeView.SelectedNode)
			{
				bitmapType.IsExpanded = true;
			}
			else
			{
				bitmapType.IsExpanded = false;
			}
		}
		for (int i = 0; i < model.PdBlockCount(); i++)
		{
			RbdBlock pdBlock = model.GetPdBlock(i);
			if (pdBlock.Node != null)
			{
				pdBlock.IsHidden = pdBlock.Node.IsExpanded;
			}
			if (treeView != null && pdBlock.Node != null && pdBlock.Node == treeView.SelectedNode)
			{
				pdBlock.IsEnabled = true;
			}
			else
			{
				pdBlock.IsEnabled = false;
			}
		}
		// Deratings record only selection, as do several collections below that have no expansion
		// capture.
		for (int i = 0; i < model.PdDeratingCount(); i++)
		{
			StressItem derating = model.GetPdDerating(i);
			if (treeView != null && derating.Node != null && derating.Node == treeView.SelectedNode)
			{
				derating.IsEnabled = true;
			}
			else
			{
				derating.IsEnabled = false;
			}
		}
		for (int i = 0; i < model.FmBlockCount(); i++)
		{
			ModelData layer = model.GetFmBlock(i);
			if (layer.Node != null)
			{
				layer.IsCollapsed = layer.Node.IsExpanded;
			}
			if (treeView != null && layer.Node != null && layer.Node == treeView.SelectedNode)
			{
				layer.IsPinned = true;
			}
			else
			{
				layer.IsPinned = false;
			}
		}
		for (int i = 0; i < model.AllocationBlockCount(); i++)
		{
			EventParameters allocationBlock = model.GetAllocationBlock(i);
			if (allocationBlock.TreeNode != null)
			{
				allocationBlock.IsHidden = allocationBlock.TreeNode.IsExpanded;
			}
			if (treeView != null && allocationBlock.TreeNode != null && allocationBlock.TreeNode == treeView.SelectedNode)
			{
				allocationBlock.IsActive = true;
			}
			else
			{
				allocationBlock.IsActive = false;
			}
		}
		// Severity entries hold their tree node in View, and selection is stored in IsExpanded.
		for (int i = 0; i < model.FmSeverityCount(); i++)
		{
			ReportNode node = model.GetFmSeverity(i);
			if (treeView != null && node.View != null && node.View == treeView.SelectedNode)
			{
				node.IsExpanded = true;
			}
			else
			{
				node.IsExpanded = false;
			}
		}
		for (int i = 0; i < model.RbdBlockCount(); i++)
		{
			ComponentRecord rbdBlock = model.GetRbdBlock(i);
			if (rbdBlock.Node != null)
			{
				rbdBlock.IsExpanded = rbdBlock.Node.IsExpanded;
			}
			if (treeView != null && rbdBlock.Node != null && rbdBlock.Node == treeView.SelectedNode)
			{
				rbdBlock.IsSelected = true;
			}
			else
			{
				rbdBlock.IsSelected = false;
			}
		}
		// Each primary event and each of its child links is tested separately. The event's
		// IsExpanded is true only when the event's own node is selected, not when one of its links
		// is. The links' IsChecked flags are handled the same way.
		for (int i = 0; i < model.PrimaryEventCount(); i++)
		{
			EventData memory = model.GetPrimaryEvent(i);
			if (treeView != null && memory.Node != null && memory.Node == treeView.SelectedNode)
			{
				memory.IsExpanded = true;
			}
			else
			{
				memory.IsExpanded = false;
			}
			for (int j = 0; j < memory.ChildCount(); j++)
			{
				EventLink link = memory.GetChild(j);
				if (treeView != null && link.Node != null && link.Node == treeView.SelectedNode)
				{
					link.IsChecked = true;
				}
				else
				{
					link.IsChecked = false;
				}
			}
		}
		for (int i = 0; i < model.LibraryBitmapCount(); i++)
		{
			ImageItem bitmap = model.GetLibraryBitmap(i);
			if (treeView != null && bitmap.Node != null && bitmap.Node == treeView.SelectedNode)
			{
				bitmap.IsLocked = true;
			}
			else
			{
				bitmap.IsLocked = false;
			}
		}
		for (int i = 0; i < model.WeibullSetCount(); i++)
		{
			WeibullAnalysis weibullSet = model.GetWeibullSet(i);
			if (treeView != null && weibullSet.NavigationNode != null && weibullSet.NavigationNode == treeView.SelectedNode)
			{
				weibullSet.IsIncluded = true;
			}
			else
			{
				weibullSet.IsIncluded = false;
			}
		}
		for (int i = 0; i < model.GrowthSetCount(); i++)
		{
			ReliabilityAnalysis growthSet = model.GetGrowthSet(i);
			if (treeView != null && growthSet.Node != null && growthSet.Node == treeView.SelectedNode)
			{
				growthSet.IsSelected = true;
			}
			else
			{
				growthSet.IsSelected = false;
			}
		}
		for (int i = 0; i < model.CcfModelCount(); i++)
		{
			ComponentSpec ccfModel = model.GetCcfModel(i);
			if (treeView != null && ccfModel.TreeItem != null && ccfModel.TreeItem == treeView.SelectedNode)
			{
				ccfModel.Locked = true;
			}
			else
			{
				ccfModel.Locked = false;
			}
		}
		for (int i = 0; i < model.FailureModelCount(); i++)
		{
			RuleGroup failureModel = model.GetFailureModel(i);
			if (treeView != null && failureModel.Node != null && failureModel.Node == treeView.SelectedNode)
			{
				failureModel.IsLocked = true;
			}
			else
			{
				failureModel.IsLocked = false;
			}
		}
		for (int i = 0; i < model.ConsequenceCount(); i++)
		{
			ItemSettings consequence = model.GetConsequence(i);
			if (treeView != null && consequence.Node != null && consequence.Node == treeView.SelectedNode)
			{
				consequence.IsSelected = true;
			}
			else
			{
				consequence.IsSelected = false;
			}
		}
		for (int i = 0; i < model.MarkovModelCount(); i++)
		{
			MarkovModel markovModel = model.GetMarkovModel(i);
			if (treeView != null && markovModel.Node != null && markovModel.Node == treeView.SelectedNode)
			{
				markovModel.IsSelected = true;
			}
			else
			{
				markovModel.IsSelected = false;
			}
		}
		for (int i = 0; i < model.SsaDetectionMethodTypeCount(); i++)
		{
			ItemRecord bus = model.GetSsaDetectionMethodType(i);
			if (bus.Node != null)
			{
				bus.IsHidden = bus.Node.IsExpanded;
			}
			if (treeView != null && bus.Node != null && bus.Node == treeView.SelectedNode)
			{
				bus.IsLocked = true;
			}
			else
			{
				bus.IsLocked = false;
			}
		}
		for (int i = 0; i < model.SsaDocumentGroupCount(); i++)
		{
			TreeItemRecord marker = model.GetSsaDocumentGroup(i);
			if (marker.Node != null)
			{
				marker.IsSelected = marker.Node.IsExpanded;
			}
			if (treeView != null && marker.Node != null && marker.Node == treeView.SelectedNode)
			{
				marker.IsLocked = true;
			}
			else
			{
				marker.IsLocked = false;
			}
		}
		for (int i = 0; i < model.SsaEffectTypeCount(); i++)
		{
			SsaEffectType signal = model.GetSsaEffectType(i);
			if (signal.Node != null)
			{
				signal.IsExpanded = signal.Node.IsExpanded;
			}
			if (treeView != null && signal.Node != null && signal.Node == treeView.SelectedNode)
			{
				signal.IsSelected = true;
			}
			else
			{
				signal.IsSelected = false;
			}
		}
		for (int i = 0; i < model.SsaPhraseTypeCount(); i++)
		{
			TreeItemData counter = model.GetSsaPhraseType(i);
			if (counter.Node != null)
			{
				counter.IsSelected = counter.Node.IsExpanded;
			}
			if (treeView != null && counter.Node != null && counter.Node == treeView.SelectedNode)
			{
				counter.IsLocked = true;
			}
			else
			{
				counter.IsLocked = false;
			}
		}
		for (int i = 0; i < model.SsaClassificationCount(); i++)
		{
			CacheEntry sheet = model.GetSsaClassification(i);
			if (treeView != null && sheet.Node != null && sheet.Node == treeView.SelectedNode)
			{
				sheet.IsEnabled = true;
			}
			else
			{
				sheet.IsEnabled = false;
			}
		}
		for (int i = 0; i < model.SsaDetectionMethodCount(); i++)
		{
			ProjectTreeItem pin = model.GetSsaDetectionMethod(i);
			if (treeView != null && pin.TreeNode != null && pin.TreeNode == treeView.SelectedNode)
			{
				pin.IsEnabled = true;
			}
			else
			{
				pin.IsEnabled = false;
			}
		}
		for (int i = 0; i < model.SsaDocumentCount(); i++)
		{
			FolderItem caption = model.GetSsaDocument(i);
			if (treeView != null && caption.Node != null && caption.Node == treeView.SelectedNode)
			{
				caption.IsEnabled = true;
			}
			else
			{
				caption.IsEnabled = false;
			}
		}
		for (int i = 0; i < model.SsaEffectCount(); i++)
		{
			IntervalItem probe = model.GetSsaEffect(i);
			if (treeView != null && probe.Node != null && probe.Node == treeView.SelectedNode)
			{
				probe.IsExpanded = true;
			}
			else
			{
				probe.IsExpanded = false;
			}
		}
		for (int i = 0; i < model.SsaEnvironmentCount(); i++)
		{
			ScalarItem source = model.GetSsaEnvironment(i);
			if (treeView != null && source.Node != null && source.Node == treeView.SelectedNode)
			{
				source.IsEnabled = true;
			}
			else
			{
				source.IsEnabled = false;
			}
		}
		for (int i = 0; i < model.SsaFailureCount(); i++)
		{
			EventNode2 module = model.GetSsaFailure(i);
			if (treeView != null && module.TreeNode != null && module.TreeNode == treeView.SelectedNode)
			{
				module.IsEnabled = true;
			}
			else
			{
				module.IsEnabled = false;
			}
		}
		// Functions keep their node in TreeNodeView. Expansion is stored in IsDirty and selection
		// in IsExpanded.
		for (int i = 0; i < model.SsaFunctionCount(); i++)
		{
			ModelNodeData input = model.GetSsaFunction(i);
			if (input.TreeNodeView != null)
			{
				input.IsDirty = input.TreeNodeView.IsExpanded;
			}
			if (treeView != null && input.TreeNodeView != null && input.TreeNodeView == treeView.SelectedNode)
			{
				input.IsExpanded = true;
			}
			else
			{
				input.IsExpanded = false;
			}
		}
		for (int i = 0; i < model.SsaPhaseCount(); i++)
		{
			ReportItem output = model.GetSsaPhase(i);
			if (treeView != null && output.node != null && output.node == treeView.SelectedNode)
			{
				output.enabled = true;
			}
			else
			{
				output.enabled = false;
			}
		}
		for (int i = 0; i < model.SsaPhraseCount(); i++)
		{
			NodeData timer = model.GetSsaPhrase(i);
			if (treeView != null && timer.Node != null && timer.Node == treeView.SelectedNode)
			{
				timer.IsExpanded = true;
			}
			else
			{
				timer.IsExpanded = false;
			}
		}
	}

	/// <summary>
	/// Returns a new ObjectSlot filled by CopyFrom from the selected node's Tag, so the returned
	/// object is not the Tag itself. With nothing selected, the slot is returned as constructed.
	/// The cast expects a selected node's Tag to be an ObjectSlot; any other Tag type throws
	/// InvalidCastException.
	/// </summary>
	public static ObjectSlot GetPrimarySelection()
	{
		ObjectSlot slot = new ObjectSlot();
		if (PrimaryTreeView.SelectedNode != null)
		{
			slot.CopyFrom((ObjectSlot)PrimaryTreeView.SelectedNode.Tag);
		}
		return slot;
	}

	/// <summary>
	/// Same as GetPrimarySelection but reads SecondaryTreeView, with the same Tag cast requirement.
	/// </summary>
	public static ObjectSlot GetSecondarySelection()
	{
		ObjectSlot slot = new ObjectSlot();
		if (SecondaryTreeView.SelectedNode != null)
		{
			slot.CopyFrom((ObjectSlot)SecondaryTreeView.SelectedNode.Tag);
		}
		return slot;
	}

	/// <summary>
	/// Clears the primary tree's selection only when the selected object's Kind equals objectType.
	/// With nothing selected, the comparison uses the Kind of a freshly constructed ObjectSlot.
	/// </summary>
	public static void ClearSelectionOfKind(FaultTreeModel.ObjectType objectType)
	{
		ObjectSlot slot = GetPrimarySelection();
		if (objectType == slot.Kind)
		{
			StartupManager.GetCurrentProject();
			PrimaryTreeView.SelectedNode = null;
		}
	}

	/// <summary>
	/// Reselects the node described by a slot, such as one returned by GetPrimarySelection. It does
	/// nothing in three cases: the slot's model is not StartupManager's current project (compared
	/// by reference), its Kind is NULLOBJECT, or GetTreeNode finds no node for Kind and Index. In
	/// each case a stale slot leaves the current selection unchanged.
	/// </summary>
	public static void RestorePrimarySelection(ObjectSlot slot)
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
		PrimaryTreeView.SelectedNode = treeNode;
	}

	/// <summary>
	/// Counterpart for SecondaryTreeView. The slot's model must be one of the libraries returned by
	/// StartupManager.GetLibrary, compared by reference. The loop checks every library without
	/// stopping at a match, which gives the same result. If no library matches, or GetTreeNode
	/// returns null, the selection is left as it is.
	/// </summary>
	public static void RestoreSecondarySelection(ObjectSlot slot)
	{
		FaultTreeModel model = slot.Target;
		bool found = false;
		for (int i = 0; i < StartupManager.GetLibraryCount(); i++)
		{
			if (model == StartupManager.GetLibrary(i))
			{
				found = true;
			}
		}
		if (found)
		{
			TreeNode treeNode = model.GetTreeNode(slot.Kind, slot.Index);
			if (treeNode == null)
			{
				return;
			}
			SecondaryTreeView.SelectedNode = treeNode;
		}
	}
}
