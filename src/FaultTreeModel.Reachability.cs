/*
 * Marks which model objects are reachable from a list of starting slots and reports whether any
 * mark was written. Every object of every kind first gets marker value 0. Each slot then marks one
 * object or, for a whole kind, every object of that kind and of its child kinds. The marks are
 * spread down each parent-index hierarchy until nothing changes. Reliability block diagram blocks
 * use one of two schemes chosen by strictRbd, and event-tree branches can pass marks on to gates
 * and primary events. Last, every member record takes the mark of the group, block, gate or branch
 * that it points to.
 */
using System;
using System.Runtime.CompilerServices;

internal partial class FaultTreeModel
{
	/// <summary>
	/// The flags only widen the search: followTopEvents also marks a marked branch's TopIndex
	/// branch, followEventLinks lets event-tree branches and column items mark gates and primary
	/// events, and skipGateInputs turns off spreading from marked gates to their inputs.
	/// </summary>
	private bool PropagateFlags(SlotList slots, bool skipGateInputs, bool strictRbd, bool followEventLinks, bool followTopEvents)
	{
		// Casting the loop counter to ObjectType relies on the enum values running from 0 up to
		// GetObjectKindCount() - 1, so that every kind is reset before any seeding.
		for (int i = 0; i < FaultTreeModel.GetObjectKindCount(); i++)
		{
			FaultTreeModel.ObjectType objectType = (FaultTreeModel.ObjectType)i;
			for (int j = 0; j < this.CountItems(objectType); j++)
			{
				this.SetIntValue(objectType, j, 0);
			}
		}
		// changed is set to true on every write of a 1, including writes onto records already at
		// 1. It reports that something was marked, not that a value differed.
		bool changed = false;
		for (int k = 0; k < slots.GetCount(); k++)
		{
			ObjectSlot slot = slots.GetAt(k);
			// A slot with an Index marks only that object and does not set changed by itself. A
			// slot with Index -1 stands for the whole kind.
			if (slot.Index != -1)
			{
				this.SetIntValue(slot.Kind, slot.Index, 1);
			}
			else
			{
				for (int l = 0; l < this.CountItems(slot.Kind); l++)
				{
					this.SetIntValue(slot.Kind, l, 1);
					changed = true;
				}
				// Each whole-kind slot for a group or type kind also marks every object of its
				// child kind. For GENERICDATAGROUP that means both FAILUREMODEL and
				// GENERICPARAMETER, so it is the only case that fills secondChildType.
				FaultTreeModel.ObjectType childType = FaultTreeModel.ObjectType.NULLOBJECT;
				FaultTreeModel.ObjectType secondChildType = FaultTreeModel.ObjectType.NULLOBJECT;
				if (slot.Kind == FaultTreeModel.ObjectType.CCFMODELGROUP)
				{
					childType = FaultTreeModel.ObjectType.CCFMODEL;
				}
				else if (slot.Kind == FaultTreeModel.ObjectType.GENERICDATAGROUP)
				{
					childType = FaultTreeModel.ObjectType.FAILUREMODEL;
					secondChildType = FaultTreeModel.ObjectType.GENERICPARAMETER;
				}
				else if (slot.Kind == FaultTreeModel.ObjectType.GROWTHSETTYPE)
				{
					childType = FaultTreeModel.ObjectType.GROWTHSET;
				}
				else if (slot.Kind == FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE)
				{
					childType = FaultTreeModel.ObjectType.LIBRARYBITMAP;
				}
				else if (slot.Kind == FaultTreeModel.ObjectType.MARKOVMODELGROUP)
				{
					childType = FaultTreeModel.ObjectType.MARKOVMODEL;
				}
				else if (slot.Kind == FaultTreeModel.ObjectType.PRIMARYEVENTGROUP)
				{
					childType = FaultTreeModel.ObjectType.PRIMARYEVENT;
				}
				else if (slot.Kind == FaultTreeModel.ObjectType.WEIBULLSETTYPE)
				{
					childType = FaultTreeModel.ObjectType.WEIBULLSET;
				}
				else if (slot.Kind == FaultTreeModel.ObjectType.SSADETECTIONMETHODTYPE)
				{
					childType = FaultTreeModel.ObjectType.SSADETECTIONMETHOD;
				}
				else if (slot.Kind == FaultTreeModel.ObjectType.SSADOCUMENTGROUP)
				{
					childType = FaultTreeModel.ObjectType.SSADOCUMENT;
				}
				else if (slot.Kind == FaultTreeModel.ObjectType.SSAEFFECTTYPE)
				{
					childType = FaultTreeModel.ObjectType.SSAEFFECT;
				}
				else if (slot.Kind == FaultTreeModel.ObjectType.SSAPHRASETYPE)
				{
					childType = FaultTreeModel.ObjectType.SSAPHRASE;
				}
				else if (slot.Kind == FaultTreeModel.ObjectType.SSAFUNCTION)
				{
					childType = FaultTreeModel.ObjectType.SSAFAILURE;
				}
				for (int m = 0; m < this.CountItems(childType); m++)
				{
					this.SetIntValue(childType, m, 1);
					changed = true;
				}
				for (int n = 0; n < this.CountItems(secondChildType); n++)
				{
					this.SetIntValue(secondChildType, n, 1);
					changed = true;
				}
			}
		}
		bool repeat;
		// Each record's parent index points into the same collection, and one pass in index order
		// can miss a chain whose child comes before its parent. With A (parent C), B (root,
		// marked) and C (parent B), the first pass marks C, the second marks A and the third
		// changes nothing, so the loop stops. Values only go from 0 to 1, so it always ends.
		do
		{
			repeat = false;
			for (int i = 0; i < this.Bundles.Count; i++)
			{
				TreeEntry2 item = this.GetWeibullSetType(i);
				if (item.index != -1)
				{
					TreeEntry2 parent = this.GetWeibullSetType(item.index);
					if (item.level == 0 && parent.level == 1)
					{
						item.level = 1;
						repeat = true;
						changed = true;
					}
				}
			}
		}
		while (repeat);
		do
		{
			repeat = false;
			for (int i = 0; i < this.BranchRecords.Count; i++)
			{
				TreeItem2 item = this.GetPrimaryEventGroup(i);
				if (item.Index != -1)
				{
					TreeItem2 parent = this.GetPrimaryEventGroup(item.Index);
					if (item.ImageIndex == 0 && parent.ImageIndex == 1)
					{
						item.ImageIndex = 1;
						repeat = true;
						changed = true;
					}
				}
			}
		}
		while (repeat);
		do
		{
			repeat = false;
			for (int i = 0; i < this.CcfModelGroups.Count; i++)
			{
				ProjectItem item = this.GetCcfModelGroup(i);
				if (item.Position != -1)
				{
					ProjectItem parent = this.GetCcfModelGroup(item.Position);
					if (item.Version == 0 && parent.Version == 1)
					{
						item.Version = 1;
						repeat = true;
						changed = true;
					}
				}
			}
		}
		while (repeat);
		do
		{
			repeat = false;
			for (int i = 0; i < this.Collection31.Count; i++)
			{
				TreeItemData2 item = this.GetMarkovModelGroup(i);
				if (item.Position != -1)
				{
					TreeItemData2 parent = this.GetMarkovModelGroup(item.Position);
					if (item.Rank == 0 && parent.Rank == 1)
					{
						item.Rank = 1;
						repeat = true;
						changed = true;
					}
				}
			}
		}
		while (repeat);
		do
		{
			repeat = false;
			for (int i = 0; i < this.Collection39.Count; i++)
			{
				LabelItem item = this.GetGrowthSetType(i);
				if (item.SortIndex != -1)
				{
					LabelItem parent = this.GetGrowthSetType(item.SortIndex);
					if (item.Position == 0 && parent.Position == 1)
					{
						item.Position = 1;
						repeat = true;
						changed = true;
					}
				}
			}
		}
		while (repeat);
		do
		{
			repeat = false;
			for (int i = 0; i < this.Collection2.Count; i++)
			{
				TreeEntry item = this.GetGenericDataGroup(i);
				if (item.Index != -1)
				{
					TreeEntry parent = this.GetGenericDataGroup(item.Index);
					if (item.ImageIndex == 0 && parent.ImageIndex == 1)
					{
						item.ImageIndex = 1;
						repeat = true;
						changed = true;
					}
				}
			}
		}
		while (repeat);
		do
		{
			repeat = false;
			for (int i = 0; i < this.Collection43.Count; i++)
			{
				ItemRecord item = this.GetSsaDetectionMethodType(i);
				if (item.Position != -1)
				{
					ItemRecord parent = this.GetSsaDetectionMethodType(item.Position);
					if (item.Version == 0 && parent.Version == 1)
					{
						item.Version = 1;
						repeat = true;
						changed = true;
					}
				}
			}
		}
		while (repeat);
		do
		{
			repeat = false;
			for (int i = 0; i < this.Collection45.Count; i++)
			{
				TreeItemRecord item = this.GetSsaDocumentGroup(i);
				if (item.Index != -1)
				{
					TreeItemRecord parent = this.GetSsaDocumentGroup(item.Index);
					if (item.Depth == 0 && parent.Depth == 1)
					{
						item.Depth = 1;
						repeat = true;
						changed = true;
					}
				}
			}
		}
		while (repeat);
		do
		{
			repeat = false;
			for (int i = 0; i < this.Collection47.Count; i++)
			{
				SsaEffectType item = this.GetSsaEffectType(i);
				if (item.ParentIndex != -1)
				{
					SsaEffectType parent = this.GetSsaEffectType(item.ParentIndex);
					if (item.Marked == 0 && parent.Marked == 1)
					{
						item.Marked = 1;
						repeat = true;
						changed = true;
					}
				}
			}
		}
		while (repeat);
		do
		{
			repeat = false;
			for (int i = 0; i < this.Collection53.Count; i++)
			{
				TreeItemData item = this.GetSsaPhraseType(i);
				if (item.Index != -1)
				{
					TreeItemData parent = this.GetSsaPhraseType(item.Index);
					if (item.Depth == 0 && parent.Depth == 1)
					{
						item.Depth = 1;
						repeat = true;
						changed = true;
					}
				}
			}
		}
		while (repeat);
		do
		{
			repeat = false;
			for (int i = 0; i < this.Collection50.Count; i++)
			{
				ModelNodeData item = this.GetSsaFunction(i);
				if (item.ParentIndex != -1)
				{
					ModelNodeData parent = this.GetSsaFunction(item.ParentIndex);
					if (item.SortOrder == 0 && parent.SortOrder == 1)
					{
						item.SortOrder = 1;
						repeat = true;
						changed = true;
					}
				}
			}
		}
		while (repeat);
		// In the non-strict scheme Margin 1 means marked. Margin 2 is a temporary mark on the
		// block at ParentId of a repeat block whose SortOrder block is marked, and it is cleared
		// again near the end.
		if (!strictRbd)
		{
			do
			{
				repeat = false;
				for (int i = 0; i < this.RbdBlocks.Count; i++)
				{
					ComponentRecord block = this.GetRbdBlock(i);
					if (block.Depth != -1)
					{
						ComponentRecord parent = this.GetRbdBlock(block.Depth);
						// Any Margin above 0, including the temporary 2, passes the mark on to
						// child blocks as 1, so the blocks inside an owner reached only through a
						// repeat block are marked too.
						if (block.Margin != 1 && parent.Margin > 0)
						{
							block.Margin = 1;
							repeat = true;
							changed = true;
						}
					}
				}
				for (int i = 0; i < this.CategoryLinkRecords.Count; i++)
				{
					SeriesItem repeatBlock = this.GetRbdRepeatBlock(i);
					if (repeatBlock.SortOrder != -1)
					{
						ComponentRecord parent = this.GetRbdBlock(repeatBlock.SortOrder);
						if (repeatBlock.Flags != 1 && parent.Margin > 0)
						{
							repeatBlock.Flags = 1;
							// A block already at 1 is not lowered to 2. Only unmarked owners
							// receive the temporary value.
							ComponentRecord owner = this.GetRbdBlock(repeatBlock.ParentId);
							if (owner.Margin != 1)
							{
								owner.Margin = 2;
							}
							repeat = true;
							changed = true;
						}
					}
				}
			}
			while (repeat);
		}
		else
		{
			// The strict scheme runs in two phases. The first spreads plain 0-to-1 marks to child
			// blocks and to repeat blocks whose SortOrder block is marked.
			do
			{
				repeat = false;
				for (int i = 0; i < this.RbdBlocks.Count; i++)
				{
					ComponentRecord block = this.GetRbdBlock(i);
					if (block.Depth != -1)
					{
						ComponentRecord parent = this.GetRbdBlock(block.Depth);
						if (block.Margin == 0 && parent.Margin == 1)
						{
							block.Margin = 1;
							repeat = true;
							changed = true;
						}
					}
				}
				for (int i = 0; i < this.CategoryLinkRecords.Count; i++)
				{
					SeriesItem repeatBlock = this.GetRbdRepeatBlock(i);
					if (repeatBlock.SortOrder != -1)
					{
						ComponentRecord parent = this.GetRbdBlock(repeatBlock.SortOrder);
						if (repeatBlock.Flags == 0 && parent.Margin == 1)
						{
							repeatBlock.Flags = 1;
							repeat = true;
							changed = true;
						}
					}
				}
			}
			while (repeat);
			// Second phase: 2 marks a marked block that holds an unmarked repeat block, and 3
			// marks a marked block or repeat block beneath a block at 2 or 3. Those at 3 are
			// cleared to 0 when the values are normalised further down.
			do
			{
				repeat = false;
				for (int i = 0; i < this.RbdBlocks.Count; i++)
				{
					ComponentRecord block = this.GetRbdBlock(i);
					if (block.Depth != -1)
					{
						ComponentRecord parent = this.GetRbdBlock(block.Depth);
						// Because a parent at 2 or 3 both count, the 3 cascades down the whole
						// subtree. With P at 2 and its child C at 1, C becomes 3, and C's own
						// marked children follow on the next pass.
						if (block.Margin == 1 && parent.Margin >= 2)
						{
							block.Margin = 3;
							repeat = true;
							changed = true;
						}
					}
				}
				for (int i = 0; i < this.CategoryLinkRecords.Count; i++)
				{
					SeriesItem repeatBlock = this.GetRbdRepeatBlock(i);
					if (repeatBlock.SortOrder != -1)
					{
						ComponentRecord parent = this.GetRbdBlock(repeatBlock.SortOrder);
						if (repeatBlock.Flags == 1 && parent.Margin >= 2)
						{
							repeatBlock.Flags = 3;
							repeat = true;
							changed = true;
						}
					}
				}
				// The block at ParentId of a repeat block that stayed 0 drops from 1 to 2 and sets
				// repeat, so the cascade above runs again from that block. ParentId is not checked
				// for -1 here.
				for (int i = 0; i < this.CategoryLinkRecords.Count; i++)
				{
					SeriesItem repeatBlock = this.GetRbdRepeatBlock(i);
					ComponentRecord owner = this.GetRbdBlock(repeatBlock.ParentId);
					if (repeatBlock.Flags == 0 && owner.Margin == 1)
					{
						owner.Margin = 2;
						repeat = true;
						changed = true;
					}
				}
			}
			while (repeat);
		}
		do
		{
			repeat = false;
			for (int i = 0; i < this.Collection9.Count; i++)
			{
				TreeItem item = this.GetLibraryBitmapType(i);
				if (item.Depth != -1)
				{
					TreeItem parent = this.GetLibraryBitmapType(item.Depth);
					if (item.Order == 0 && parent.Order == 1)
					{
						item.Order = 1;
						repeat = true;
						changed = true;
					}
				}
			}
		}
		while (repeat);
		do
		{
			repeat = false;
			for (int i = 0; i < this.Collection10.Count; i++)
			{
				RbdBlock item = this.GetPdBlock(i);
				if (item.SourceIndex != -1)
				{
					RbdBlock parent = this.GetPdBlock(item.SourceIndex);
					if (item.Index == 0 && parent.Index == 1)
					{
						item.Index = 1;
						repeat = true;
						changed = true;
					}
				}
			}
		}
		while (repeat);
		do
		{
			repeat = false;
			for (int i = 0; i < this.Collection13.Count; i++)
			{
				PdTask item = this.GetPdTask(i);
				if (item.ParentIndex != -1)
				{
					PdTask parent = this.GetPdTask(item.ParentIndex);
					if (item.Selected == 0 && parent.Selected == 1)
					{
						item.Selected = 1;
						repeat = true;
						changed = true;
					}
				}
			}
		}
		while (repeat);
		do
		{
			repeat = false;
			for (int i = 0; i < this.FmBlocks.Count; i++)
			{
				ModelData item = this.GetFmBlock(i);
				if (item.Index != -1)
				{
					ModelData parent = this.GetFmBlock(item.Index);
					if (item.Group == 0 && parent.Group == 1)
					{
						item.Group = 1;
						repeat = true;
						changed = true;
					}
				}
			}
		}
		while (repeat);
		// Nothing in this body sets repeat, so the loop runs once. Each mode takes the mark of its
		// block at ItemIndex after the block hierarchy above has settled.
		do
		{
			repeat = false;
			for (int i = 0; i < this.FmModes.Count; i++)
			{
				FmMode mode = this.GetFmMode(i);
				if (mode.ItemIndex != -1)
				{
					ModelData block = this.GetFmBlock(mode.ItemIndex);
					if (mode.Selected == 0 && block.Group == 1)
					{
						mode.Selected = 1;
						changed = true;
					}
				}
			}
		}
		while (repeat);
		do
		{
			repeat = false;
			for (int i = 0; i < this.AllocationBlocks.Count; i++)
			{
				EventParameters item = this.GetAllocationBlock(i);
				if (item.Index != -1)
				{
					EventParameters parent = this.GetAllocationBlock(item.Index);
					if (item.SampleCount == 0 && parent.SampleCount == 1)
					{
						item.SampleCount = 1;
						repeat = true;
						changed = true;
					}
				}
			}
		}
		while (repeat);
		// Marks flow down from parent branches, and with followTopEvents also up to the TopIndex
		// branch. Both directions share one fixed-point loop, so a branch marked through its
		// TopIndex can pass the mark on to its own children in a later pass.
		do
		{
			repeat = false;
			for (int i = 0; i < this.EtBranchCount(); i++)
			{
				EventNode branch = this.GetEtBranch(i);
				if (branch.Count == 0 && branch.ParentIndex != -1)
				{
					EventNode parent = this.GetEtBranch(branch.ParentIndex);
					if (parent.Count == 1)
					{
						branch.Count = 1;
						repeat = true;
						changed = true;
					}
				}
				if (followTopEvents && branch.Count == 1 && branch.TopIndex != -1)
				{
					EventNode top = this.GetEtBranch(branch.TopIndex);
					if (top.Count == 0)
					{
						top.Count = 1;
						repeat = true;
						changed = true;
					}
				}
			}
		}
		while (repeat);
		// This runs after the branch marks have settled and before the gate-input pass, so the
		// gates it marks spread to their inputs below.
		if (followEventLinks)
		{
			for (int i = 0; i < this.EtBranchCount(); i++)
			{
				EventNode branch = this.GetEtBranch(i);
				if (branch.Count == 1)
				{
					if (branch.Kind == EventNode.EventKind.PartialGateFailure && branch.LeftIndex != -1)
					{
						LogicGate gate = this.GetGate(branch.LeftIndex);
						gate.Offset = 1;
						changed = true;
					}
					if (branch.Kind == EventNode.EventKind.PartialEventFailure && branch.RightIndex != -1)
					{
						EventData eventData = this.GetPrimaryEvent(branch.RightIndex);
						eventData.Weight = 1;
						changed = true;
					}
				}
			}
		}
		// A column header with Index -1 is always marked. Other headers follow their branch, and
		// their items pass marks to gates or events only when followEventLinks is set.
		for (int i = 0; i < this.EtColumnHeaderCount(); i++)
		{
			EventSequence header = this.GetEtColumnHeader(i);
			if (header.Index == -1)
			{
				header.Order = 1;
			}
			else
			{
				EventNode branch = this.GetEtBranch(header.Index);
				if (branch.Count == 1)
				{
					header.Order = 1;
					for (int j = 0; j < header.GetItemCount(); j++)
					{
						SequenceItem sequenceItem = header.GetItem(j);
						if (followEventLinks && sequenceItem.Kind == SequenceItem.NodeKind.Gate && sequenceItem.GateIndex != -1)
						{
							LogicGate gate = this.GetGate(sequenceItem.GateIndex);
							gate.Offset = 1;
							changed = true;
						}
						if (followEventLinks && sequenceItem.Kind == SequenceItem.NodeKind.Event && sequenceItem.EventIndex != -1)
						{
							EventData eventData = this.GetPrimaryEvent(sequenceItem.EventIndex);
							eventData.Weight = 1;
							changed = true;
						}
					}
				}
			}
		}
		// Only gate-to-gate marks set repeat. Primary events take the mark but have no inputs to
		// follow, so they never cause another pass.
		if (!skipGateInputs)
		{
			do
			{
				repeat = false;
				for (int i = 0; i < this.Gates.Count; i++)
				{
					LogicGate gate = this.GetGate(i);
					if (gate.Offset == 1)
					{
						for (int j = 0; j < gate.GetEntryCount(); j++)
						{
							GateNode input = gate.GetEntry(j);
							if (input.Kind == LogicGate.EntryKind.Gate)
							{
								LogicGate inputGate = this.GetGate(input.Index);
								if (inputGate.Offset != 1)
								{
									inputGate.Offset = 1;
									repeat = true;
									changed = true;
								}
							}
							else if (input.Kind == LogicGate.EntryKind.PrimaryEvent)
							{
								EventData eventData = this.GetPrimaryEvent(input.Index);
								eventData.Weight = 1;
								changed = true;
							}
						}
					}
				}
			}
			while (repeat);
		}
		// This pass and the member passes after it read group marks that are final by now, so each
		// member is visited once. Failure models and generic parameters both follow their generic
		// data group.
		for (int i = 0; i < this.FailureModels.Count; i++)
		{
			RuleGroup model = this.GetFailureModel(i);
			if (model.Index != -1)
			{
				TreeEntry group = this.GetGenericDataGroup(model.Index);
				if (group.ImageIndex == 1)
				{
					model.Priority = 1;
					changed = true;
				}
			}
		}
		for (int i = 0; i < this.CcfModels.Count; i++)
		{
			ComponentSpec model = this.GetCcfModel(i);
			if (model.Index != -1)
			{
				ProjectItem group = this.GetCcfModelGroup(model.Index);
				if (group.Version == 1)
				{
					model.SortOrder = 1;
					changed = true;
				}
			}
		}
		for (int i = 0; i < this.MarkovModels.Count; i++)
		{
			MarkovModel model = this.GetMarkovModel(i);
			if (model.GroupIndex != -1)
			{
				TreeItemData2 group = this.GetMarkovModelGroup(model.GroupIndex);
				if (group.Rank == 1)
				{
					model.Selected = 1;
					changed = true;
				}
			}
		}
		for (int i = 0; i < this.GenericParameters.Count; i++)
		{
			ReliabilityParameter parameter = this.GetGenericParameter(i);
			if (parameter.Index != -1)
			{
				TreeEntry group = this.GetGenericDataGroup(parameter.Index);
				if (group.ImageIndex == 1)
				{
					parameter.Decimals = 1;
					changed = true;
				}
			}
		}
		for (int i = 0; i < this.Collection23.Count; i++)
		{
			WeibullAnalysis weibullSet = this.GetWeibullSet(i);
			if (weibullSet.SelectedIndex != -1)
			{
				TreeEntry2 setType = this.GetWeibullSetType(weibullSet.SelectedIndex);
				if (setType.level == 1)
				{
					weibullSet.Sequence = 1;
					changed = true;
				}
			}
		}
		for (int i = 0; i < this.Collection38.Count; i++)
		{
			ReliabilityAnalysis growthSet = this.GetGrowthSet(i);
			if (growthSet.SelectedRow != -1)
			{
				LabelItem setType = this.GetGrowthSetType(growthSet.SelectedRow);
				if (setType.Position == 1)
				{
					growthSet.Order = 1;
					changed = true;
				}
			}
		}
		// Nodes, connections and labels follow their block at ParentId, GroupId or Index. In
		// non-strict mode any Margin above 0 counts, so blocks holding the temporary 2 still mark
		// their contents.
		for (int i = 0; i < this.Collection5.Count; i++)
		{
			CurveItem node = this.GetRbdNode(i);
			if (node.ParentId != -1)
			{
				ComponentRecord block = this.GetRbdBlock(node.ParentId);
				// In strict mode only Margin 1 counts, and this runs before normalisation. A block
				// at 2 keeps its own mark afterwards, but its nodes, connections and labels are
				// not marked.
				if (!strictRbd && block.Margin > 0)
				{
					node.Rank = 1;
					changed = true;
				}
				else if (strictRbd && block.Margin == 1)
				{
					node.Rank = 1;
					changed = true;
				}
			}
		}
		for (int i = 0; i < this.Collection6.Count; i++)
		{
			SectionLayout connection = this.GetRbdConnection(i);
			if (connection.GroupId != -1)
			{
				ComponentRecord block = this.GetRbdBlock(connection.GroupId);
				if (!strictRbd && block.Margin > 0)
				{
					connection.Priority = 1;
					changed = true;
				}
				else if (strictRbd && block.Margin == 1)
				{
					connection.Priority = 1;
					changed = true;
				}
			}
		}
		for (int i = 0; i < this.Collection7.Count; i++)
		{
			TextAnnotation label = this.GetRbdLabel(i);
			if (label.Index != -1)
			{
				ComponentRecord block = this.GetRbdBlock(label.Index);
				if (!strictRbd && block.Margin > 0)
				{
					label.Priority = 1;
					changed = true;
				}
				else if (strictRbd && block.Margin == 1)
				{
					label.Priority = 1;
					changed = true;
				}
			}
		}
		// Normalises the strict values to 0 and 1: 1 and 2 become 1, and 0 and 3 become 0. Blocks
		// and repeat blocks below a block holding an unmarked repeat block end up unmarked.
		if (strictRbd)
		{
			for (int i = 0; i < this.RbdBlocks.Count; i++)
			{
				ComponentRecord block = this.GetRbdBlock(i);
				if (block.Margin == 1 || block.Margin == 2)
				{
					block.Margin = 1;
				}
				else
				{
					block.Margin = 0;
				}
			}
			for (int i = 0; i < this.CategoryLinkRecords.Count; i++)
			{
				SeriesItem repeatBlock = this.GetRbdRepeatBlock(i);
				if (repeatBlock.Flags == 1 || repeatBlock.Flags == 2)
				{
					repeatBlock.Flags = 1;
				}
				else
				{
					repeatBlock.Flags = 0;
				}
			}
		}
		for (int i = 0; i < this.Collection8.Count; i++)
		{
			ImageItem bitmap = this.GetLibraryBitmap(i);
			if (bitmap.Index != -1)
			{
				TreeItem bitmapType = this.GetLibraryBitmapType(bitmap.Index);
				if (bitmapType.Order == 1)
				{
					bitmap.Sequence = 1;
					changed = true;
				}
			}
		}
		// A fault-tree label is marked when its gate has any Offset above 0, and an event-tree
		// label when its branch has any Count above 0.
		for (int i = 0; i < this.Collection21.Count; i++)
		{
			Annotation3 annotation = this.GetFtLabel(i);
			if (annotation.Index != -1)
			{
				LogicGate gate = this.GetGate(annotation.Index);
				if (gate.Offset > 0)
				{
					annotation.Layer = 1;
					changed = true;
				}
			}
		}
		for (int i = 0; i < this.Anchors.Count; i++)
		{
			Annotation annotation = this.GetEtLabel(i);
			if (annotation.parentIndex != -1)
			{
				EventNode branch = this.GetEtBranch(annotation.parentIndex);
				if (branch.Count > 0)
				{
					annotation.sortIndex = 1;
					changed = true;
				}
			}
		}
		// Clears the temporary non-strict value 2 now that nodes, connections and labels have read
		// it. The owner stays unmarked unless it was reached in its own right.
		if (!strictRbd)
		{
			for (int i = 0; i < this.RbdBlocks.Count; i++)
			{
				ComponentRecord block = this.GetRbdBlock(i);
				if (block.Margin == 2)
				{
					block.Margin = 0;
					changed = true;
				}
			}
		}
		// The SSA member records take the final marks of their group or type records, which were
		// settled by the fixed-point loops earlier.
		for (int i = 0; i < this.Bridges.Count; i++)
		{
			ProjectTreeItem item = this.GetSsaDetectionMethod(i);
			if (item.ParentIndex != -1)
			{
				ItemRecord parent = this.GetSsaDetectionMethodType(item.ParentIndex);
				if (parent.Version == 1)
				{
					item.Level = 1;
					changed = true;
				}
			}
		}
		for (int i = 0; i < this.Collection44.Count; i++)
		{
			FolderItem item = this.GetSsaDocument(i);
			if (item.Position != -1)
			{
				TreeItemRecord parent = this.GetSsaDocumentGroup(item.Position);
				if (parent.Depth == 1)
				{
					item.Level = 1;
					changed = true;
				}
			}
		}
		for (int i = 0; i < this.Branches.Count; i++)
		{
			IntervalItem item = this.GetSsaEffect(i);
			if (item.ParentId != -1)
			{
				SsaEffectType parent = this.GetSsaEffectType(item.ParentId);
				if (parent.Marked == 1)
				{
					item.Rank = 1;
					changed = true;
				}
			}
		}
		for (int i = 0; i < this.Collection52.Count; i++)
		{
			NodeData item = this.GetSsaPhrase(i);
			if (item.ParentId != -1)
			{
				TreeItemData parent = this.GetSsaPhraseType(item.ParentId);
				if (parent.Depth == 1)
				{
					item.Level = 1;
					changed = true;
				}
			}
		}
		for (int i = 0; i < this.Collection49.Count; i++)
		{
			EventNode2 item = this.GetSsaFailure(i);
			if (item.Index != -1)
			{
				ModelNodeData parent = this.GetSsaFunction(item.Index);
				if (parent.SortOrder == 1)
				{
					item.Level = 1;
					changed = true;
				}
			}
		}
		// True if any seeding or propagation step wrote a mark. A call whose slots all name single
		// objects and that spreads nothing returns false even though those objects were marked.
		return changed;
	}
}
