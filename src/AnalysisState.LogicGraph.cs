/*
 * Turns the model into the flat graph the solver works on. PlanLayout appends pseudo gates for
 * gates, event-tree branches and consequences, plus a failure and a success switch per primary
 * event, then sorts, marks, activates and sizes them. PlanFlagLayout does the same for
 * block-diagram blocks, repeat blocks, nodes and connections. Both address entries by position in
 * fixed bands, so every later step depends on the order in which earlier loops appended entries.
 * When FilterRegex is set, common-cause groups become extra combination switches or groups before
 * the topological sort, and gates or blocks are pointed at them.
 */
using System.Collections.Generic;

internal partial class AnalysisState
{
	/// <summary>
	/// Later steps compute positions from counts instead of keeping the returned indices. The bands
	/// are: pseudo gate g is gate g, GateCount + b is branch b, and GateCount + EtBranchCount + c
	/// is consequence c. Pseudo event e is the failure switch of primary event e, and
	/// PrimaryEventCount + e is its success switch. These bands assume both lists are empty on
	/// entry and grow by one per add. Returns CircularLogic when the node sort fails, the
	/// MarkBranchStates status when that is not Success, otherwise Success.
	/// </summary>
	public static AnalysisState.SolveStatus PlanLayout(FaultTreeModel model)
	{
		// One pseudo gate per gate copies its logic, input count, voting data, repairable flag and
		// inversion into the first band.
		for (int gateIndex = 0; gateIndex < model.GateCount(); gateIndex++)
		{
			LogicGate gate = model.GetGate(gateIndex);
			int terminalIndex = model.AddPseudoGate(AnalysisState.FormatNodeCount(model));
			EventTreeBranch terminal = model.GetPseudoGate(terminalIndex);
			terminal.Kind = EventTreeBranch.EventKind.Gate;
			terminal.Target = gateIndex;
			// Gate entries become Sources and keep their own index, because gates fill the first
			// pseudo-gate band. Event entries become Targets, and event e's failure switch sits at
			// e.
			for (int entryIndex = 0; entryIndex < gate.GetEntryCount(); entryIndex++)
			{
				GateNode entry = gate.GetEntry(entryIndex);
				if (entry.Kind == LogicGate.EntryKind.Gate)
				{
					terminal.Sources.Add(entry.Index);
				}
				else
				{
					terminal.Targets.Add(entry.Index);
				}
			}
			// For gates, Index holds InputCount; branch terminals below always get 0.
			terminal.Index = gate.InputCount;
			// Only voting gates copy Priority and Multiplicity; no other gate sets them here.
			if (gate.EventKind == AnalysisState.EventKind.Voting)
			{
				terminal.Weight = gate.Priority;
				terminal.Multiplicity = gate.Multiplicity;
			}
			terminal.Logic = gate.Logic;
			terminal.IsActive = gate.IsRepairable;
			// An inverted gate starts in Stage.Second, which the size-limit passes below propagate
			// to its sources.
			if (gate.IsInverted)
			{
				terminal.CurrentStage = EventTreeBranch.Stage.Second;
			}
		}
		// A branch with a parent takes the parent's pseudo gate (ParentIndex + GateCount) as a
		// source. A root branch of a secondary event tree instead takes every branch whose
		// TopIndex names it, and is given Or logic below, so it holds when any of them does.
		for (int branchIndex = 0; branchIndex < model.EtBranchCount(); branchIndex++)
		{
			EventNode node = model.GetEtBranch(branchIndex);
			int terminalIndex = model.AddPseudoGate(AnalysisState.FormatNodeCount(model));
			EventTreeBranch terminal = model.GetPseudoGate(terminalIndex);
			terminal.Kind = EventTreeBranch.EventKind.EtBranch;
			terminal.Target = branchIndex;
			if (node.ParentIndex != -1)
			{
				terminal.Sources.Add(node.ParentIndex + model.GateCount());
			}
			else if (node.ParentIndex == -1 && node.Kind == EventNode.EventKind.SecondaryEventTree)
			{
				for (int otherIndex = 0; otherIndex < model.EtBranchCount(); otherIndex++)
				{
					EventNode other = model.GetEtBranch(otherIndex);
					if (other.TopIndex == branchIndex)
					{
						terminal.Sources.Add(otherIndex + model.GateCount());
					}
				}
			}
			// The item at PrimaryIndex in the branch's column header decides which gate, switch or
			// partial target the branch adds.
			int headerIndex = FaultTreeModel.FindGroupIndex(model, node.GroupIndex);
			EventSequence header = model.GetEtColumnHeader(headerIndex);
			int itemCount = FaultTreeModel.GetNextChildIndex(model, header.Index);
			SequenceItem item = header.GetItem(node.PrimaryIndex);
			// Success branches reach a gate only when CleanBeforeBuild is set, and that link is
			// flagged IsShared. Success on a basic event points at its success switch, which sits
			// PrimaryEventCount() places after the failure switch.
			if (node.Kind == EventNode.EventKind.Failure && item.Kind == SequenceItem.NodeKind.Gate && item.GateIndex != -1)
			{
				// Only one arm of this chain can apply to a branch. When the referenced index is
				// -1, nothing is added, and the branch depends only on its parent or
				// secondary-tree sources.
				terminal.Sources.Add(item.GateIndex);
			}
			else if (node.Kind == EventNode.EventKind.Success && item.Kind == SequenceItem.NodeKind.Gate && model.CleanBeforeBuild && item.GateIndex != -1)
			{
				terminal.Sources.Add(item.GateIndex);
				terminal.IsShared = true;
			}
			else if (node.Kind == EventNode.EventKind.Failure && item.Kind == SequenceItem.NodeKind.Event && item.EventIndex != -1)
			{
				// A failure on an event item targets that event's failure switch, whose index
				// equals the event index.
				terminal.Targets.Add(item.EventIndex);
			}
			else if (node.Kind == EventNode.EventKind.Success && item.Kind == SequenceItem.NodeKind.Event && item.EventIndex != -1)
			{
				// For example, with 10 primary events, success on event 3 targets switch 13.
				terminal.Targets.Add(item.EventIndex + model.PrimaryEventCount());
			}
			else if (node.Kind == EventNode.EventKind.PartialGateFailure && node.LeftIndex != -1)
			{
				// PartialGateFailure reads LeftIndex as a pseudo-gate source, while
				// PartialEventFailure reads RightIndex as a switch target.
				terminal.Sources.Add(node.LeftIndex);
			}
			else if (node.Kind == EventNode.EventKind.PartialEventFailure && node.RightIndex != -1)
			{
				terminal.Targets.Add(node.RightIndex);
			}
			terminal.Index = 0;
			// Ordinary branches AND their parent with their own item; only a root secondary-tree
			// branch ORs its contributing branches.
			if (node.ParentIndex == -1 && node.Kind == EventNode.EventKind.SecondaryEventTree)
			{
				terminal.Logic = LogicGate.LogicType.Or;
			}
			else
			{
				terminal.Logic = LogicGate.LogicType.And;
			}
			// A branch starts active if it sits in the header's last item column, is a secondary
			// event tree, or has no parent. This loop sets IsActive for no other branch.
			if (node.PrimaryIndex == itemCount - 1)
			{
				terminal.IsActive = true;
			}
			else if (node.Kind == EventNode.EventKind.SecondaryEventTree)
			{
				terminal.IsActive = true;
			}
			else if (node.ParentIndex == -1)
			{
				terminal.IsActive = true;
			}
			// A complemented branch starts in Stage.Second, as inverted gates do.
			if (node.IsComplement)
			{
				terminal.CurrentStage = EventTreeBranch.Stage.Second;
			}
		}
		model.PseudoGateCount();
		// Consequences fill the third band with Or logic and no sources yet; the next loop
		// supplies their inputs. Enabled consequences start in Stage.Second.
		for (int consequenceIndex = 0; consequenceIndex < model.ConsequenceCount(); consequenceIndex++)
		{
			ItemSettings consequence = model.GetConsequence(consequenceIndex);
			int terminalIndex = model.AddPseudoGate(AnalysisState.FormatNodeCount(model));
			EventTreeBranch terminal = model.GetPseudoGate(terminalIndex);
			terminal.Kind = EventTreeBranch.EventKind.Consequence;
			terminal.Target = consequenceIndex;
			terminal.Logic = LogicGate.LogicType.Or;
			if (consequence.IsEnabled)
			{
				terminal.CurrentStage = EventTreeBranch.Stage.Second;
			}
		}
		// Each StateValues entry other than -1 names a consequence, whose terminal sits at
		// GateCount + EtBranchCount + value. For example, with 5 gates, 8 branches and value 2,
		// pseudo gate 15 gains source 5 + branchIndex. A value repeated within one branch adds the
		// source twice.
		for (int branchIndex = 0; branchIndex < model.EtBranchCount(); branchIndex++)
		{
			EventNode node = model.GetEtBranch(branchIndex);
			for (int stateIndex = 0; stateIndex < node.StateValues.Length; stateIndex++)
			{
				if (node.StateValues[stateIndex] != -1)
				{
					EventTreeBranch consequence = model.GetPseudoGate(model.GateCount() + model.EtBranchCount() + node.StateValues[stateIndex]);
					consequence.Sources.Add(model.GateCount() + branchIndex);
				}
			}
		}
		// Failure switches are appended one per primary event, so switch e belongs to event e.
		for (int eventIndex = 0; eventIndex < model.PrimaryEventCount(); eventIndex++)
		{
			EventData data = model.GetPrimaryEvent(eventIndex);
			int switchIndex = model.AddPseudoEvent(AnalysisState.FormatItemCount(model));
			FaultTreeNode failureNode = model.GetPseudoEvent(switchIndex);
			failureNode.Kind = FaultTreeNode.NodeKind.Event;
			failureNode.OwnerIndex = eventIndex;
			failureNode.EventState = data.State;
			// With SearchWrap set, a Normal event tied to a Fixed failure model with
			// unavailability exactly 0.0 gets Standby, and exactly 1.0 gets Parallel. Any other
			// model leaves the state Normal.
			if (model.SearchWrap && failureNode.EventState == AnalysisState.EventState.Normal && data.LinkMode == AnalysisState.LinkKind.FailureModel && data.ParentIndex != -1)
			{
				RuleGroup failureModel = model.GetFailureModel(data.ParentIndex);
				if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Fixed && failureModel.Settings.Unavailability == 0.0)
				{
					failureNode.EventState = AnalysisState.EventState.Standby;
				}
				else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Fixed && failureModel.Settings.Unavailability == 1.0)
				{
					failureNode.EventState = AnalysisState.EventState.Parallel;
				}
			}
			failureNode.Outcome = FaultTreeNode.OutcomeKind.Failure;
			// RightIndex keeps the event's Position, which ExpandGroupCombinations compares with a
			// CCF index, just as BuildCombinationGroups selects members by Position.
			failureNode.RightIndex = data.Position;
			failureNode.ClampMode = data.Clamp;
		}
		// Success switches follow, at PrimaryEventCount + e. LeftIndex cross-links each pair: the
		// success switch points at its failure switch, and the failure switch gets the success
		// index.
		for (int eventIndex = 0; eventIndex < model.PrimaryEventCount(); eventIndex++)
		{
			EventData data = model.GetPrimaryEvent(eventIndex);
			int switchIndex = model.AddPseudoEvent(AnalysisState.FormatItemCount(model));
			FaultTreeNode successNode = model.GetPseudoEvent(switchIndex);
			successNode.Kind = FaultTreeNode.NodeKind.Event;
			successNode.OwnerIndex = eventIndex;
			// The success switch swaps Standby and Parallel, and any other state becomes Normal.
			// The SearchWrap rule then applies with the opposite mapping, so a Fixed 0.0 model
			// gives Parallel here.
			AnalysisState.EventState state = data.State;
			if (state == AnalysisState.EventState.Standby)
			{
				successNode.EventState = AnalysisState.EventState.Parallel;
			}
			else if (state == AnalysisState.EventState.Parallel)
			{
				successNode.EventState = AnalysisState.EventState.Standby;
			}
			else
			{
				successNode.EventState = AnalysisState.EventState.Normal;
			}
			if (model.SearchWrap && successNode.EventState == AnalysisState.EventState.Normal && data.LinkMode == AnalysisState.LinkKind.FailureModel && data.ParentIndex != -1)
			{
				RuleGroup failureModel = model.GetFailureModel(data.ParentIndex);
				if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Fixed && failureModel.Settings.Unavailability == 0.0)
				{
					successNode.EventState = AnalysisState.EventState.Parallel;
				}
				else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Fixed && failureModel.Settings.Unavailability == 1.0)
				{
					successNode.EventState = AnalysisState.EventState.Standby;
				}
			}
			successNode.Outcome = FaultTreeNode.OutcomeKind.Success;
			successNode.LeftIndex = eventIndex;
			successNode.RightIndex = data.Position;
			successNode.ClampMode = data.Clamp;
			// Reading the failure switch at eventIndex relies on the failure band starting at
			// position 0.
			FaultTreeNode failureNode = model.GetPseudoEvent(eventIndex);
			failureNode.LeftIndex = switchIndex;
		}
		// For every checked group, the members are collected first. Each failure switch's Links
		// then gets every other member of each checked group the event belongs to, leaving out
		// itself and any duplicates. For example, if events 0, 2 and 5 share one checked group,
		// switch 2 links 0 and 5. Success switches get no links here.
		List<IndexList> groupMembers = new List<IndexList>();
		for (int groupIndex = 0; groupIndex < model.PrimaryEventGroupCount(); groupIndex++)
		{
			groupMembers.Add(new IndexList());
		}
		for (int eventIndex = 0; eventIndex < model.PrimaryEventCount(); eventIndex++)
		{
			EventData data = model.GetPrimaryEvent(eventIndex);
			for (int linkIndex = 0; linkIndex < data.ChildCount(); linkIndex++)
			{
				EventLink link = data.GetChild(linkIndex);
				TreeItem2 group = model.GetPrimaryEventGroup(link.Index);
				if (group.IsChecked)
				{
					groupMembers[link.Index].Values.Add(eventIndex);
				}
			}
		}
		for (int eventIndex = 0; eventIndex < model.PrimaryEventCount(); eventIndex++)
		{
			FaultTreeNode node = model.GetPseudoEvent(eventIndex);
			EventData data = model.GetPrimaryEvent(eventIndex);
			for (int linkIndex = 0; linkIndex < data.ChildCount(); linkIndex++)
			{
				EventLink link = data.GetChild(linkIndex);
				TreeItem2 group = model.GetPrimaryEventGroup(link.Index);
				if (group.IsChecked)
				{
					for (int memberIndex = 0; memberIndex < groupMembers[link.Index].Values.Count; memberIndex++)
					{
						if (groupMembers[link.Index].Values[memberIndex] != eventIndex && !node.Links.Contains(groupMembers[link.Index].Values[memberIndex]))
						{
							node.Links.Add(groupMembers[link.Index].Values[memberIndex]);
						}
					}
				}
			}
		}
		// One pseudo model is appended per failure model, in failure-model order.
		for (int modelIndex = 0; modelIndex < model.FailureModelCount(); modelIndex++)
		{
			int displayIndex = model.AddPseudoModel(AnalysisState.FormatLinkCount(model));
			model.GetPseudoModel(displayIndex);
		}
		// Expansion runs before the sort so that combination switches and the new Ccf gates take
		// part in the ordering and the cycle check.
		if (model.FilterRegex)
		{
			AnalysisState.ExpandGroupCombinations(model);
		}
		if (!AnalysisState.SortNodesTopologically(model))
		{
			return AnalysisState.SolveStatus.CircularLogic;
		}
		// The snapshot is taken after a successful sort and before the marking steps change any
		// states.
		AnalysisState.SnapshotGraph(model, AnalysisState.SearchMode.Default, true, true);
		StatusDisplay.SetStatusSafe(Translator.Translate("Performing modularization"));
		AnalysisState.SolveStatus status = AnalysisState.MarkBranchStates(model);
		if (status != AnalysisState.SolveStatus.Success)
		{
			return status;
		}
		StatusDisplay.SetStatusSafe(Translator.Translate("Preparing analysis parameters"));
		AnalysisState.AssignGateStatuses(model);
		AnalysisState.MarkDependentNodes(model);
		// Gates named by gate items in any column header, and by partial-gate-failure branches,
		// are set active after marking. Bounds checks skip -1 and out-of-range indices. The
		// size-limit pass below can still switch these gates off.
		for (int headerIndex = 0; headerIndex < model.EtColumnHeaderCount(); headerIndex++)
		{
			EventSequence header = model.GetEtColumnHeader(headerIndex);
			int itemCount = FaultTreeModel.GetNextChildIndex(model, header.Index);
			for (int itemIndex = 0; itemIndex < itemCount; itemIndex++)
			{
				SequenceItem item = header.GetItem(itemIndex);
				if (item.Kind == SequenceItem.NodeKind.Gate && item.GateIndex > -1 && item.GateIndex < model.PseudoGateCount())
				{
					EventTreeBranch terminal = model.GetPseudoGate(item.GateIndex);
					terminal.IsActive = true;
				}
			}
		}
		for (int branchIndex = 0; branchIndex < model.EtBranchCount(); branchIndex++)
		{
			EventNode node = model.GetEtBranch(branchIndex);
			if (node.Kind == EventNode.EventKind.PartialGateFailure && node.LeftIndex > -1 && node.LeftIndex < model.PseudoGateCount())
			{
				EventTreeBranch terminal = model.GetPseudoGate(node.LeftIndex);
				terminal.IsActive = true;
			}
		}
		if (AnalysisState.UseSizeLimit)
		{
			// Forward pass in model.Children order: a branch or consequence with any source not in
			// Stage.First moves to Third, even if it was Second.
			for (int order = 0; order < model.PseudoGateCount(); order++)
			{
				int terminalIndex = model.Children[order];
				EventTreeBranch terminal = model.GetPseudoGate(terminalIndex);
				if (terminal.Kind == EventTreeBranch.EventKind.EtBranch || terminal.Kind == EventTreeBranch.EventKind.Consequence)
				{
					for (int sourceIndex = 0; sourceIndex < terminal.Sources.Count; sourceIndex++)
					{
						EventTreeBranch source = model.GetPseudoGate(terminal.Sources[sourceIndex]);
						if (source.CurrentStage != EventTreeBranch.Stage.First)
						{
							terminal.CurrentStage = EventTreeBranch.Stage.Third;
						}
					}
				}
			}
			// Reverse pass: a Third terminal pushes Third onto sources that are still First and
			// are not branches. A Second terminal pushes Second onto every source, overriding
			// Third.
			for (int order = model.PseudoGateCount() - 1; order >= 0; order--)
			{
				int terminalIndex = model.Children[order];
				EventTreeBranch terminal = model.GetPseudoGate(terminalIndex);
				if (terminal.CurrentStage == EventTreeBranch.Stage.Third)
				{
					for (int sourceIndex = 0; sourceIndex < terminal.Sources.Count; sourceIndex++)
					{
						EventTreeBranch source = model.GetPseudoGate(terminal.Sources[sourceIndex]);
						if (source.Kind != EventTreeBranch.EventKind.EtBranch && source.CurrentStage == EventTreeBranch.Stage.First)
						{
							source.CurrentStage = EventTreeBranch.Stage.Third;
						}
					}
				}
				else if (terminal.CurrentStage == EventTreeBranch.Stage.Second)
				{
					for (int sourceIndex = 0; sourceIndex < terminal.Sources.Count; sourceIndex++)
					{
						EventTreeBranch source = model.GetPseudoGate(terminal.Sources[sourceIndex]);
						source.CurrentStage = EventTreeBranch.Stage.Second;
					}
				}
			}
			// Under the size limit, any pseudo gate still in Stage.First after both passes is
			// deactivated, whatever its earlier IsActive.
			for (int terminalIndex = 0; terminalIndex < model.PseudoGateCount(); terminalIndex++)
			{
				EventTreeBranch terminal = model.GetPseudoGate(terminalIndex);
				if (terminal.CurrentStage == EventTreeBranch.Stage.First)
				{
					terminal.IsActive = false;
				}
			}
		}
		AnalysisState.AssignNodeStates(model);
		// Only active terminals reserve SearchLimit items. Gates and consequences also get
		// SelectedIndex points when a reference is resolved and SelectedIndex is positive.
		for (int terminalIndex = 0; terminalIndex < model.PseudoGateCount(); terminalIndex++)
		{
			EventTreeBranch terminal = model.GetPseudoGate(terminalIndex);
			if (terminal.IsActive)
			{
				terminal.SetItemCount(model.SearchLimit);
				if (terminal.Kind == EventTreeBranch.EventKind.Gate || terminal.Kind == EventTreeBranch.EventKind.Consequence)
				{
					if (model.ReferenceResolved && model.SelectedIndex > 0)
					{
						terminal.SetPointCount(model.SelectedIndex);
					}
				}
			}
		}
		// Each of the DefaultPrecision histograms is resized to SelectedIndex under the same
		// reference condition.
		for (int seriesIndex = 0; seriesIndex < StartupManager.DefaultPrecision; seriesIndex++)
		{
			if (model.ReferenceResolved && model.SelectedIndex > 0)
			{
				model.NodeCatalogValue.Histograms[seriesIndex].Resize(model.SelectedIndex);
			}
		}
		// Pseudo-model channels are resized only when the reference is both broken and resolved,
		// SelectedIndex is positive and NodeEditOnDoubleClick is off.
		if (model.ReferenceBroken && model.SelectedIndex > 0 && model.ReferenceResolved && !model.NodeEditOnDoubleClick)
		{
			for (int displayIndex = 0; displayIndex < model.PseudoModelCount(); displayIndex++)
			{
				Channel channel = model.GetPseudoModel(displayIndex);
				channel.ResizeSamples(model.SelectedIndex);
			}
		}
		// Parameters are filled at the Initial stage only after every size above is set;
		// ResolveActivationStates runs last.
		AnalysisState.FillNodeParameters(model, AnalysisState.AnalysisStage.Initial);
		AnalysisState.ResolveActivationStates(model);
		return AnalysisState.SolveStatus.Success;
	}
	/// <summary>
	/// Pseudo gates hold blocks at [0,B), repeat blocks at [B,B+R) and nodes from B+R on. Pseudo
	/// events hold one group per block at the block's own index, with CCF groups appended later.
	/// The mapping from kind to flat index repeats three times: RBDBLOCK i gives i, RBDREPEATBLOCK
	/// i gives B+i, and RBDNODE i gives B+R+i. For example, with 4 blocks and 2 repeat blocks, node
	/// 1 maps to 7. Returns CircularLogic if the vertex sort fails.
	/// </summary>
	public static AnalysisState.SolveStatus PlanFlagLayout(FaultTreeModel model)
	{
		for (int blockIndex = 0; blockIndex < model.RbdBlockCount(); blockIndex++)
		{
			ComponentRecord record = model.GetRbdBlock(blockIndex);
			int lampIndex = model.AddRbdPseudoGate(AnalysisState.FormatVertexCount(model));
			Block block = model.GetRbdPseudoGate(lampIndex);
			block.Kind = Block.BlockKind.Block;
			// Depth keeps the position within the block's own kind. Index is 1 for blocks and
			// repeat blocks, and the node's Weight for nodes.
			block.Depth = blockIndex;
			block.Index = 1;
			// A visible block's Level becomes the flat index of the item FindUnplacedItemAtLevel
			// returns. If the kind matches none of the three, Level is left unchanged.
			if (record.IsVisible)
			{
				SwapPair placement = DiagramRenderer.FindUnplacedItemAtLevel(model, blockIndex);
				if (placement.Second.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
				{
					block.Level = placement.Second.Index;
				}
				else if (placement.Second.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
				{
					block.Level = placement.Second.Index + model.RbdBlockCount();
				}
				else if (placement.Second.Kind == FaultTreeModel.ObjectType.RBDNODE)
				{
					block.Level = placement.Second.Index + model.RbdBlockCount() + model.RbdRepeatBlockCount();
				}
			}
		}
		for (int repeatIndex = 0; repeatIndex < model.RbdRepeatBlockCount(); repeatIndex++)
		{
			SeriesItem repeat = model.GetRbdRepeatBlock(repeatIndex);
			int lampIndex = model.AddRbdPseudoGate(AnalysisState.FormatVertexCount(model));
			Block block = model.GetRbdPseudoGate(lampIndex);
			block.Kind = Block.BlockKind.RepeatBlock;
			block.Depth = repeatIndex;
			block.Index = 1;
			// A repeat block copies Level from its parent block's pseudo gate, which exists
			// because blocks fill the band created in the loop above.
			Block original = model.GetRbdPseudoGate(repeat.ParentId);
			block.Level = original.Level;
		}
		for (int nodeIndex = 0; nodeIndex < model.RbdNodeCount(); nodeIndex++)
		{
			CurveItem rbdNode = model.GetRbdNode(nodeIndex);
			int lampIndex = model.AddRbdPseudoGate(AnalysisState.FormatVertexCount(model));
			Block block = model.GetRbdPseudoGate(lampIndex);
			block.Kind = Block.BlockKind.Node;
			block.Depth = nodeIndex;
			block.Index = rbdNode.Weight;
		}
		// One group per block, so group index equals block index. Only visible blocks get
		// IsSelected and an Order, using the same flat-index mapping.
		for (int blockIndex = 0; blockIndex < model.RbdBlockCount(); blockIndex++)
		{
			ComponentRecord record = model.GetRbdBlock(blockIndex);
			int buttonIndex = model.AddRbdPseudoEvent(AnalysisState.FormatSignalCount(model));
			BlockGroup group = model.GetRbdPseudoEvent(buttonIndex);
			group.Kind = BlockGroup.BlockKind.Block;
			group.Index = blockIndex;
			group.State = record.State;
			group.IsSelected = record.IsVisible;
			if (group.IsSelected)
			{
				SwapPair placement = DiagramRenderer.FindUnplacedItemAtLevel(model, blockIndex);
				if (placement.Second.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
				{
					group.Order = placement.Second.Index;
				}
				else if (placement.Second.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
				{
					group.Order = placement.Second.Index + model.RbdBlockCount();
				}
				else if (placement.Second.Kind == FaultTreeModel.ObjectType.RBDNODE)
				{
					group.Order = placement.Second.Index + model.RbdBlockCount() + model.RbdRepeatBlockCount();
				}
			}
			// An invisible block under OptionOmicron gets the same Fixed 0.0 → Standby and 1.0 →
			// Parallel mapping that primary events get.
			if (!record.IsVisible && model.OptionOmicron && group.State == AnalysisState.EventState.Normal && record.LinkType == AnalysisState.LinkKind.FailureModel && record.Index != -1)
			{
				RuleGroup failureModel = model.GetFailureModel(record.Index);
				if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Fixed && failureModel.Settings.Unavailability == 0.0)
				{
					group.State = AnalysisState.EventState.Standby;
				}
				else if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Fixed && failureModel.Settings.Unavailability == 1.0)
				{
					group.State = AnalysisState.EventState.Parallel;
				}
			}
			// Rank takes the record's Level, which RebuildGroupLinks compares with a CCF index.
			group.Rank = record.Level;
		}
		StatusDisplay.SetStatusSafe(Translator.Translate("Performing modularization"));
		AnalysisState.SolveStatus status = AnalysisState.MarkReachableEvents(model);
		if (status != AnalysisState.SolveStatus.Success)
		{
			return status;
		}
		StatusDisplay.SetStatusSafe(Translator.Translate("Preparing analysis flags"));
		// After marking, each selected group sets Row on the block at its Order to the block
		// index. It also sets Column when the group is enabled.
		for (int blockIndex = 0; blockIndex < model.RbdBlockCount(); blockIndex++)
		{
			BlockGroup group = model.GetRbdPseudoEvent(blockIndex);
			if (group.IsSelected)
			{
				Block block = model.GetRbdPseudoGate(group.Order);
				block.Row = blockIndex;
				if (group.IsEnabled)
				{
					block.Column = blockIndex;
				}
			}
		}
		// Collapsing these blocks decides which ones get SetChildCount after the sort.
		AnalysisState.MarkSelectedTargets(model);
		// Each connection adds its source's flat index to the target block's Indices, so Indices
		// lists incoming connections. An unmatched kind leaves the index at -1.
		for (int connectionIndex = 0; connectionIndex < model.RbdConnectionCount(); connectionIndex++)
		{
			SectionLayout connection = model.GetRbdConnection(connectionIndex);
			int fromIndex = -1;
			if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
			{
				fromIndex = connection.PrimaryReference.Index;
			}
			else if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
			{
				fromIndex = connection.PrimaryReference.Index + model.RbdBlockCount();
			}
			else if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE)
			{
				fromIndex = connection.PrimaryReference.Index + model.RbdBlockCount() + model.RbdRepeatBlockCount();
			}
			int toIndex = -1;
			if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
			{
				toIndex = connection.SecondaryReference.Index;
			}
			else if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
			{
				toIndex = connection.SecondaryReference.Index + model.RbdBlockCount();
			}
			else if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE)
			{
				toIndex = connection.SecondaryReference.Index + model.RbdBlockCount() + model.RbdRepeatBlockCount();
			}
			Block target = model.GetRbdPseudoGate(toIndex);
			target.Indices.Add(fromIndex);
		}
		if (model.FilterRegex)
		{
			AnalysisState.RebuildGroupLinks(model);
		}
		if (!AnalysisState.SortVerticesTopologically(model))
		{
			return AnalysisState.SolveStatus.CircularLogic;
		}
		// Only collapsed blocks reserve SearchLimit children, and this happens before
		// FillBlockParameters.
		for (int lampIndex = 0; lampIndex < model.RbdPseudoGateCount(); lampIndex++)
		{
			Block block = model.GetRbdPseudoGate(lampIndex);
			if (block.IsCollapsed)
			{
				block.SetChildCount(model.SearchLimit);
			}
		}
		AnalysisState.FillBlockParameters(model);
		return AnalysisState.SolveStatus.Success;
	}
	/// <summary>
	/// Collapses the pseudo gate at Order for every selected group. PlanFlagLayout sets Order only
	/// for selected groups, so unselected groups are skipped.
	/// </summary>
	public static void MarkSelectedTargets(FaultTreeModel model)
	{
		for (int buttonIndex = 0; buttonIndex < model.RbdPseudoEventCount(); buttonIndex++)
		{
			BlockGroup group = model.GetRbdPseudoEvent(buttonIndex);
			if (group.IsSelected)
			{
				Block block = model.GetRbdPseudoGate(group.Order);
				block.IsCollapsed = true;
			}
		}
	}
	/// <summary>
	/// For each CCF model, BuildCombinationGroups first appends combination switches. In every
	/// pseudo gate scanned, a target switch whose RightIndex equals that CCF index is then replaced
	/// by a chain of new Ccf gates. The chain holds the switch plus every combination switch
	/// containing its event. After that, each switch added here gets a success copy, and the And
	/// gates added here move their CCF targets to those copies. Nothing happens without CCF models.
	/// </summary>
	public static void ExpandGroupCombinations(FaultTreeModel model)
	{
		if (model.CcfModelCount() == 0)
		{
			return;
		}
		// These positions mark where this call's new switches and gates begin.
		int firstSwitch = model.PseudoEventCount();
		int firstTerminal = model.PseudoGateCount();
		for (int ccfIndex = 0; ccfIndex < model.CcfModelCount(); ccfIndex++)
		{
			ComponentSpec spec = model.GetCcfModel(ccfIndex);
			Placement placement = AnalysisState.BuildCombinationGroups(model, ccfIndex);
			// Inputs number Rank + 1: every combination plus the switch itself. Each gate takes at
			// most 9 targets, and gateCount equals Rank / 9 + 1. For example, Rank 7 gives one
			// gate of 8, Rank 9 gives gates of 9 and 1, and Rank 17 gives two gates of 9.
			int gateCount = (placement.Rank + 1 - 1) / 9 + 1;
			int lastGateSize = placement.Rank + 1 - 9 * (gateCount - 1);
			// The count is captured so gates added for this CCF model are not rescanned in its own
			// pass; passes for later models do include them.
			int terminalCount = model.PseudoGateCount();
			for (int terminalIndex = 0; terminalIndex < terminalCount; terminalIndex++)
			{
				EventTreeBranch terminal = model.GetPseudoGate(terminalIndex);
				int targetCount = terminal.Targets.Count;
				bool[] replaced = new bool[targetCount];
				for (int targetIndex = 0; targetIndex < targetCount; targetIndex++)
				{
					replaced[targetIndex] = false;
					int switchIndex = terminal.Targets[targetIndex];
					FaultTreeNode node = model.GetPseudoEvent(switchIndex);
					if (node.RightIndex == ccfIndex)
					{
						int[] members = new int[placement.Rank + 1];
						if (spec.Kind != ComponentSpec.ItemKind.Beta)
						{
							// For a success switch, LeftIndex gives its failure switch, whose
							// index equals the event index stored in the combinations' Indices.
							AnalysisState.CollectMatchingIndices(model, node.Outcome == FaultTreeNode.OutcomeKind.Success ? node.LeftIndex : switchIndex, placement.Weight, placement.ParentIndex, members);
						}
						else
						{
							// In the Beta case, members is the single CCF switch followed by this
							// switch.
							members = new int[2];
							members[0] = placement.ParentIndex;
						}
						// The last slot keeps the replaced switch, so the gate chain still depends
						// on the event itself.
						members[placement.Rank] = switchIndex;
						int memberIndex = 0;
						int firstNewTerminal = model.PseudoGateCount();
						for (int gateIndex = 0; gateIndex < gateCount; gateIndex++)
						{
							int newIndex = model.AddPseudoGate(AnalysisState.FormatNodeCount(model));
							EventTreeBranch gate = model.GetPseudoGate(newIndex);
							gate.Kind = EventTreeBranch.EventKind.Ccf;
							gate.Target = ccfIndex;
							// A failure switch gets OR over the event and its combinations, and a
							// success switch gets AND.
							if (node.Outcome == FaultTreeNode.OutcomeKind.Failure)
							{
								gate.Logic = LogicGate.LogicType.Or;
							}
							else
							{
								gate.Logic = LogicGate.LogicType.And;
							}
							int gateSize = lastGateSize;
							if (gateIndex < gateCount - 1)
							{
								gateSize = 9;
							}
							for (int inputIndex = 0; inputIndex < gateSize; inputIndex++)
							{
								gate.Targets.Add(members[memberIndex]);
								memberIndex++;
							}
							// Every gate except the last takes as a source the index the next
							// AddPseudoGate will return. This chains the gates so the first one
							// covers all inputs.
							if (gateIndex < gateCount - 1)
							{
								gate.Sources.Add(model.PseudoGateCount());
							}
						}
						// The terminal now depends on the first gate of the chain. The replaced
						// target is removed after the scan.
						terminal.Sources.Add(firstNewTerminal);
						replaced[targetIndex] = true;
					}
				}
				// Removing from the end keeps the earlier positions in replaced valid.
				for (int targetIndex = targetCount - 1; targetIndex >= 0; targetIndex--)
				{
					if (replaced[targetIndex])
					{
						terminal.Targets.RemoveAt(targetIndex);
					}
				}
			}
		}
		// offset is the number of switches added, so the success copy of switch s sits at s +
		// offset. For example, with firstSwitch 20 and 11 added, the copies are 31–41 and switch
		// 25 maps to 36. switchCount is fixed so the copies are not copied again.
		int offset = model.PseudoEventCount() - firstSwitch;
		int switchCount = model.PseudoEventCount();
		for (int switchIndex = firstSwitch; switchIndex < switchCount; switchIndex++)
		{
			FaultTreeNode failureNode = model.GetPseudoEvent(switchIndex);
			int newIndex = model.AddPseudoEvent(AnalysisState.FormatItemCount(model));
			FaultTreeNode successNode = model.GetPseudoEvent(newIndex);
			// The copy's own Name is saved, because CopyFrom overwrites it.
			string name = successNode.Name;
			successNode.CopyFrom(failureNode);
			successNode.Name = name;
			successNode.Outcome = FaultTreeNode.OutcomeKind.Success;
			successNode.LeftIndex = switchIndex;
			failureNode.LeftIndex = newIndex;
		}
		// Only gates added by this call are checked, and only And ones, which came from success
		// switches. Their CommonCauseFailure targets move to the success copies, while the
		// original event switch stays.
		for (int terminalIndex = firstTerminal; terminalIndex < model.PseudoGateCount(); terminalIndex++)
		{
			EventTreeBranch terminal = model.GetPseudoGate(terminalIndex);
			if (terminal.Logic == LogicGate.LogicType.And)
			{
				int targetCount = terminal.Targets.Count;
				for (int targetIndex = 0; targetIndex < targetCount; targetIndex++)
				{
					int switchIndex = terminal.Targets[targetIndex];
					if (switchIndex > -1 && switchIndex < model.PseudoEventCount())
					{
						FaultTreeNode node = model.GetPseudoEvent(switchIndex);
						if (node.Kind == FaultTreeNode.NodeKind.CommonCauseFailure)
						{
							int successIndex = switchIndex + offset;
							if (successIndex < model.PseudoEventCount())
							{
								terminal.Targets[targetIndex] = successIndex;
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// For each CCF model, BuildFlagCombinationGroups appends combination groups. Every block or
	/// repeat block whose underlying block record is invisible, has Level other than -1 and State
	/// Normal, and whose group Rank equals the CCF index, then gets its ExtraIndices replaced. The
	/// new list holds the combination groups containing that block, or the single CCF group for
	/// Beta. Repeat blocks resolve to their ParentId block, and nodes are skipped. Unlike the gate
	/// version, the block itself is not added, so the array holds exactly Rank entries.
	/// </summary>
	public static void RebuildGroupLinks(FaultTreeModel model)
	{
		if (model.CcfModelCount() == 0)
		{
			return;
		}
		model.RbdPseudoEventCount();
		model.RbdPseudoGateCount();
		for (int ccfIndex = 0; ccfIndex < model.CcfModelCount(); ccfIndex++)
		{
			ComponentSpec spec = model.GetCcfModel(ccfIndex);
			Placement placement = AnalysisState.BuildFlagCombinationGroups(model, ccfIndex);
			for (int lampIndex = 0; lampIndex < model.RbdPseudoGateCount(); lampIndex++)
			{
				Block block = model.GetRbdPseudoGate(lampIndex);
				ComponentRecord record = null;
				int blockIndex = -1;
				if (block.Kind == Block.BlockKind.Block)
				{
					record = model.GetRbdBlock(block.Depth);
					blockIndex = block.Depth;
				}
				else if (block.Kind == Block.BlockKind.RepeatBlock)
				{
					SeriesItem repeat = model.GetRbdRepeatBlock(block.Depth);
					record = model.GetRbdBlock(repeat.ParentId);
					blockIndex = repeat.ParentId;
				}
				if (record != null && !record.IsVisible && record.Level != -1 && record.State == AnalysisState.EventState.Normal)
				{
					BlockGroup group = model.GetRbdPseudoEvent(blockIndex);
					if (group.Rank == ccfIndex)
					{
						int[] members = new int[placement.Rank];
						if (spec.Kind != ComponentSpec.ItemKind.Beta)
						{
							AnalysisState.CollectMatchingFlagIndices(model, blockIndex, placement.Weight, placement.ParentIndex, members);
						}
						else
						{
							members = new int[1];
							members[0] = placement.ParentIndex;
						}
						block.ExtraIndices.Clear();
						for (int memberIndex = 0; memberIndex < members.Length; memberIndex++)
						{
							block.ExtraIndices.Add(members[memberIndex]);
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Members are primary events whose Position equals ccfIndex, up to MaxIterations. ParentIndex
	/// records where the new switches start. For Beta, one CCF switch is added with Rank and Weight
	/// set to 1. Otherwise every pair, triple and quadruple of members gets a CCF switch, whose
	/// Indices hold the member event indices. Groups larger than four still stop at quadruples, and
	/// fewer than two members add nothing.
	/// </summary>
	public static Placement BuildCombinationGroups(FaultTreeModel model, int ccfIndex)
	{
		Placement placement = new Placement();
		placement.ParentIndex = model.PseudoEventCount();
		ComponentSpec spec = model.GetCcfModel(ccfIndex);
		int memberCount = 0;
		int[] members = new int[AnalysisState.MaxIterations];
		for (int eventIndex = 0; eventIndex < model.PrimaryEventCount(); eventIndex++)
		{
			EventData data = model.GetPrimaryEvent(eventIndex);
			if (data.Position == ccfIndex)
			{
				members[memberCount] = eventIndex;
				memberCount++;
				if (memberCount >= AnalysisState.MaxIterations)
				{
					break;
				}
			}
		}
		for (int memberIndex = 0; memberIndex < memberCount; memberIndex++)
		{
			FaultTreeNode failureNode = model.GetPseudoEvent(members[memberIndex]);
			// Both the failure and the success switch of every member record the group size. The
			// success switch is found at index + PrimaryEventCount.
			failureNode.Group = memberCount;
			FaultTreeNode successNode = model.GetPseudoEvent(members[memberIndex] + model.PrimaryEventCount());
			successNode.Group = memberCount;
		}
		if (spec.Kind == ComponentSpec.ItemKind.Beta)
		{
			int switchIndex = model.AddPseudoEvent(AnalysisState.FormatItemCount(model));
			FaultTreeNode ccfNode = model.GetPseudoEvent(switchIndex);
			ccfNode.Kind = FaultTreeNode.NodeKind.CommonCauseFailure;
			ccfNode.OwnerIndex = ccfIndex;
			ccfNode.Outcome = FaultTreeNode.OutcomeKind.Failure;
			ccfNode.Group = memberCount;
			placement.Rank = 1;
			placement.Weight = 1;
			return placement;
		}
		FaultTreeNode template = new FaultTreeNode("");
		template.Kind = FaultTreeNode.NodeKind.CommonCauseFailure;
		template.OwnerIndex = ccfIndex;
		template.Outcome = FaultTreeNode.OutcomeKind.Failure;
		template.Group = memberCount;
		template.Multiplicity = 2;
		// Weight rises once per combination. Rank rises once per combination that starts with the
		// first member, which matches how many combinations any single member belongs to. For
		// example, 4 members give 6 + 4 + 1 = 11 combinations, and the first member is in 3 + 3 +
		// 1 = 7 of them.
		for (int first = 0; first < memberCount - 1; first++)
		{
			template.Indices[0] = members[first];
			for (int second = first + 1; second < memberCount; second++)
			{
				template.Indices[1] = members[second];
				int switchIndex = model.AddPseudoEvent(AnalysisState.FormatItemCount(model));
				FaultTreeNode combination = model.GetPseudoEvent(switchIndex);
				// The template is reused for every combination. The appended switch's own Name is
				// copied into it first, so CopyFrom keeps that name.
				template.Name = combination.Name;
				combination.CopyFrom(template);
				placement.Weight++;
				if (first == 0)
				{
					placement.Rank++;
				}
			}
		}
		template.Multiplicity = 3;
		for (int first = 0; first < memberCount - 2; first++)
		{
			template.Indices[0] = members[first];
			for (int second = first + 1; second < memberCount - 1; second++)
			{
				template.Indices[1] = members[second];
				for (int third = second + 1; third < memberCount; third++)
				{
					template.Indices[2] = members[third];
					int switchIndex = model.AddPseudoEvent(AnalysisState.FormatItemCount(model));
					FaultTreeNode combination = model.GetPseudoEvent(switchIndex);
					template.Name = combination.Name;
					combination.CopyFrom(template);
					placement.Weight++;
					if (first == 0)
					{
						placement.Rank++;
					}
				}
			}
		}
		template.Multiplicity = 4;
		for (int first = 0; first < memberCount - 3; first++)
		{
			template.Indices[0] = members[first];
			for (int second = first + 1; second < memberCount - 2; second++)
			{
				template.Indices[1] = members[second];
				for (int third = second + 1; third < memberCount - 1; third++)
				{
					template.Indices[2] = members[third];
					for (int fourth = third + 1; fourth < memberCount; fourth++)
					{
						template.Indices[3] = members[fourth];
						int switchIndex = model.AddPseudoEvent(AnalysisState.FormatItemCount(model));
						FaultTreeNode combination = model.GetPseudoEvent(switchIndex);
						template.Name = combination.Name;
						combination.CopyFrom(template);
						placement.Weight++;
						if (first == 0)
						{
							placement.Rank++;
						}
					}
				}
			}
		}
		return placement;
	}
	/// <summary>
	/// Members are invisible blocks whose record Level equals ccfIndex, up to MaxIterations. Each
	/// member's group, found at the block index, records the member count. Beta adds one CCF group;
	/// otherwise every pair, triple and quadruple gets a group with MemberIndices and Count. Rank
	/// and Weight are counted as in BuildCombinationGroups.
	/// </summary>
	public static Placement BuildFlagCombinationGroups(FaultTreeModel model, int ccfIndex)
	{
		Placement placement = new Placement();
		placement.ParentIndex = model.RbdPseudoEventCount();
		ComponentSpec spec = model.GetCcfModel(ccfIndex);
		int memberCount = 0;
		int[] members = new int[AnalysisState.MaxIterations];
		for (int blockIndex = 0; blockIndex < model.RbdBlockCount(); blockIndex++)
		{
			ComponentRecord record = model.GetRbdBlock(blockIndex);
			if (!record.IsVisible && record.Level == ccfIndex)
			{
				members[memberCount] = blockIndex;
				memberCount++;
				if (memberCount >= AnalysisState.MaxIterations)
				{
					break;
				}
			}
		}
		for (int memberIndex = 0; memberIndex < memberCount; memberIndex++)
		{
			BlockGroup group = model.GetRbdPseudoEvent(members[memberIndex]);
			group.Group = memberCount;
		}
		if (spec.Kind == ComponentSpec.ItemKind.Beta)
		{
			int buttonIndex = model.AddRbdPseudoEvent(AnalysisState.FormatSignalCount(model));
			BlockGroup ccfGroup = model.GetRbdPseudoEvent(buttonIndex);
			ccfGroup.Kind = BlockGroup.BlockKind.Ccf;
			ccfGroup.Index = ccfIndex;
			ccfGroup.Group = memberCount;
			placement.Rank = 1;
			placement.Weight = 1;
			return placement;
		}
		BlockGroup template = new BlockGroup("");
		template.Kind = BlockGroup.BlockKind.Ccf;
		template.Index = ccfIndex;
		template.Group = memberCount;
		template.Count = 2;
		for (int first = 0; first < memberCount - 1; first++)
		{
			template.MemberIndices[0] = members[first];
			for (int second = first + 1; second < memberCount; second++)
			{
				template.MemberIndices[1] = members[second];
				int buttonIndex = model.AddRbdPseudoEvent(AnalysisState.FormatSignalCount(model));
				BlockGroup combination = model.GetRbdPseudoEvent(buttonIndex);
				template.Name = combination.Name;
				combination.CopyFrom(template);
				placement.Weight++;
				if (first == 0)
				{
					placement.Rank++;
				}
			}
		}
		template.Count = 3;
		for (int first = 0; first < memberCount - 2; first++)
		{
			template.MemberIndices[0] = members[first];
			for (int second = first + 1; second < memberCount - 1; second++)
			{
				template.MemberIndices[1] = members[second];
				for (int third = second + 1; third < memberCount; third++)
				{
					template.MemberIndices[2] = members[third];
					int buttonIndex = model.AddRbdPseudoEvent(AnalysisState.FormatSignalCount(model));
					BlockGroup combination = model.GetRbdPseudoEvent(buttonIndex);
					template.Name = combination.Name;
					combination.CopyFrom(template);
					placement.Weight++;
					if (first == 0)
					{
						placement.Rank++;
					}
				}
			}
		}
		template.Count = 4;
		for (int first = 0; first < memberCount - 3; first++)
		{
			template.MemberIndices[0] = members[first];
			for (int second = first + 1; second < memberCount - 2; second++)
			{
				template.MemberIndices[1] = members[second];
				for (int third = second + 1; third < memberCount - 1; third++)
				{
					template.MemberIndices[2] = members[third];
					for (int fourth = third + 1; fourth < memberCount; fourth++)
					{
						template.MemberIndices[3] = members[fourth];
						int buttonIndex = model.AddRbdPseudoEvent(AnalysisState.FormatSignalCount(model));
						BlockGroup combination = model.GetRbdPseudoEvent(buttonIndex);
						template.Name = combination.Name;
						combination.CopyFrom(template);
						placement.Weight++;
						if (first == 0)
						{
							placement.Rank++;
						}
					}
				}
			}
		}
		return placement;
	}
	/// <summary>
	/// Scans combinationCount switches starting at firstIndex, checking the first Multiplicity
	/// Indices of each for switchIndex. It writes each match's position into result in order and
	/// returns nothing, so result must hold every match. For example, with 3 members and the event
	/// as members[1], the matches are (0,1), (1,2) and (0,1,2), which makes 3, equal to Rank.
	/// </summary>
	public static void CollectMatchingIndices(FaultTreeModel model, int switchIndex, int combinationCount, int firstIndex, int[] result)
	{
		int found = 0;
		for (int offset = 0; offset < combinationCount; offset++)
		{
			FaultTreeNode node = model.GetPseudoEvent(firstIndex + offset);
			int multiplicity = node.Multiplicity;
			for (int memberIndex = 0; memberIndex < multiplicity; memberIndex++)
			{
				if (node.Indices[memberIndex] == switchIndex)
				{
					result[found] = firstIndex + offset;
					found++;
				}
			}
		}
	}
	/// <summary>
	/// Works like CollectMatchingIndices, over block groups: it checks the first Count
	/// MemberIndices for blockIndex and writes each matching group position into result.
	/// </summary>
	public static void CollectMatchingFlagIndices(FaultTreeModel model, int blockIndex, int combinationCount, int firstIndex, int[] result)
	{
		int found = 0;
		for (int offset = 0; offset < combinationCount; offset++)
		{
			BlockGroup group = model.GetRbdPseudoEvent(firstIndex + offset);
			int count = group.Count;
			for (int memberIndex = 0; memberIndex < count; memberIndex++)
			{
				if (group.MemberIndices[memberIndex] == blockIndex)
				{
					result[found] = firstIndex + offset;
					found++;
				}
			}
		}
	}
}
