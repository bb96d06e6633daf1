/*
 * RemapIndices rewrites every stored integer reference to one object type after that type's list
 * has changed. The caller passes an old-to-new position map in which -1 marks a removed object.
 * The method walks each collection of the model in turn, then the model-level index fields, then
 * DiagramRenderer's selection and item list, and then the recent-object and recent-gate lists.
 * Most fields only remap; a few reference lists drop entries whose target was removed, always
 * walking backwards. A single call changes only the fields tied to the given objectType, so one
 * call handles one object type.
 */
using System;

internal partial class FaultTreeModel
{
	/// <summary>
	/// Rewrites every stored reference to objects of objectType after a delete or reorder. indexMap
	/// maps an old position to its new one, and -1 marks a removed object; for example, deleting
	/// item 1 of 4 gives { 0, -1, 1, 2 }. indexMap must hold an entry for every old index still
	/// stored, or the lookup throws IndexOutOfRangeException. Only fields whose kind matches
	/// objectType change, so one call handles a single object type.
	/// </summary>
	public void RemapIndices(ObjectType objectType, int[] indexMap)
	{
		// Each of the five record fields is tied to a different object type, so one call rewrites
		// at most one field of each record.
		for (int i = 0; i < RbdBlocks.Count; i++)
		{
			ComponentRecord record = this.GetRbdBlock(i);
			// -1 means "no reference" here and is never looked up, because indexMap[-1] would
			// throw.
			if (objectType == ObjectType.RBDBLOCK && record.Depth != -1)
			{
				// With indexMap { 0, -1, 1, 2 }, a Depth of 3 becomes 2 and a Depth of 1 becomes
				// -1; the record itself stays and just loses that reference.
				record.Depth = indexMap[record.Depth];
			}
			if (objectType == ObjectType.FAILUREMODEL && record.Index != -1)
			{
				record.Index = indexMap[record.Index];
			}
			if (objectType == ObjectType.MARKOVMODEL && record.ParentIndex != -1)
			{
				record.ParentIndex = indexMap[record.ParentIndex];
			}
			if (objectType == ObjectType.CCFMODEL && record.Level != -1)
			{
				record.Level = indexMap[record.Level];
			}
			if (objectType == ObjectType.LIBRARYBITMAP && record.Repeat != -1)
			{
				record.Repeat = indexMap[record.Repeat];
			}
		}
		// Both fields of these items refer to RBD blocks, so only an RBDBLOCK remap touches them.
		// A removed block leaves -1 stored; the item is kept.
		for (int j = 0; j < CategoryLinkRecords.Count; j++)
		{
			SeriesItem seriesItem = this.GetRbdRepeatBlock(j);
			if (objectType == ObjectType.RBDBLOCK && seriesItem.SortOrder != -1)
			{
				seriesItem.SortOrder = indexMap[seriesItem.SortOrder];
			}
			if (objectType == ObjectType.RBDBLOCK && seriesItem.ParentId != -1)
			{
				seriesItem.ParentId = indexMap[seriesItem.ParentId];
			}
		}
		// ParentId here follows the RBD block map, and a removed parent leaves -1 on the curve
		// item.
		for (int k = 0; k < Collection5.Count; k++)
		{
			CurveItem curveItem = this.GetRbdNode(k);
			if (objectType == ObjectType.RBDBLOCK && curveItem.ParentId != -1)
			{
				curveItem.ParentId = indexMap[curveItem.ParentId];
			}
		}
		for (int l = 0; l < Collection6.Count; l++)
		{
			// Each connection has a primary and a secondary end, and each end carries its own
			// Kind. The end's Kind picks which map applies, so a connection joining a block to a
			// node is updated by two separate calls.
			SectionLayout layout = this.GetRbdConnection(l);
			if (objectType == ObjectType.RBDBLOCK && layout.GroupId != -1)
			{
				layout.GroupId = indexMap[layout.GroupId];
			}
			// There is no -1 guard on these ends, so whenever Kind names a block, repeat block or
			// node, Index must be a valid old position of that kind. A deleted end becomes -1 and
			// the connection is kept.
			if (objectType == ObjectType.RBDBLOCK && layout.PrimaryReference.Kind == ObjectType.RBDBLOCK)
			{
				layout.PrimaryReference.Index = indexMap[layout.PrimaryReference.Index];
			}
			if (objectType == ObjectType.RBDREPEATBLOCK && layout.PrimaryReference.Kind == ObjectType.RBDREPEATBLOCK)
			{
				layout.PrimaryReference.Index = indexMap[layout.PrimaryReference.Index];
			}
			if (objectType == ObjectType.RBDNODE && layout.PrimaryReference.Kind == ObjectType.RBDNODE)
			{
				layout.PrimaryReference.Index = indexMap[layout.PrimaryReference.Index];
			}
			if (objectType == ObjectType.RBDBLOCK && layout.SecondaryReference.Kind == ObjectType.RBDBLOCK)
			{
				layout.SecondaryReference.Index = indexMap[layout.SecondaryReference.Index];
			}
			if (objectType == ObjectType.RBDREPEATBLOCK && layout.SecondaryReference.Kind == ObjectType.RBDREPEATBLOCK)
			{
				layout.SecondaryReference.Index = indexMap[layout.SecondaryReference.Index];
			}
			if (objectType == ObjectType.RBDNODE && layout.SecondaryReference.Kind == ObjectType.RBDNODE)
			{
				layout.SecondaryReference.Index = indexMap[layout.SecondaryReference.Index];
			}
		}
		for (int m = 0; m < Collection7.Count; m++)
		{
			// The label's Index follows the RBD block map and its GroupId follows the library
			// bitmap map. The two are independent, so a label can lose one reference and keep the
			// other.
			TextAnnotation annotation = this.GetRbdLabel(m);
			if (objectType == ObjectType.RBDBLOCK && annotation.Index != -1)
			{
				annotation.Index = indexMap[annotation.Index];
			}
			if (objectType == ObjectType.LIBRARYBITMAP && annotation.GroupId != -1)
			{
				annotation.GroupId = indexMap[annotation.GroupId];
			}
		}
		for (int n = 0; n < Gates.Count; n++)
		{
			// Entries are typed and the gate and primary event maps each touch only their own
			// kind. For example, with the event map { 0, -1, 1 }, an event entry at 2 becomes 1
			// and an entry at 1 becomes -1 and is removed.
			LogicGate gate = this.GetGate(n);
			// Walks backwards so RemoveEntryAt does not shift the entries still waiting to be
			// visited.
			for (int j = gate.GetEntryCount() - 1; j >= 0; j--)
			{
				GateNode node = gate.GetEntry(j);
				// There is no -1 guard here, so an entry of the remapped kind must hold a valid
				// old index when this runs.
				if (objectType == ObjectType.GATE && node.Kind == LogicGate.EntryKind.Gate)
				{
					node.Index = indexMap[node.Index];
				}
				if (objectType == ObjectType.PRIMARYEVENT && node.Kind == LogicGate.EntryKind.PrimaryEvent)
				{
					node.Index = indexMap[node.Index];
				}
				// A gate entry whose index is now -1 points at a removed object and is dropped.
				// The test runs for every entry, not only the remapped kind, so entries already
				// holding -1 are removed too.
				if (node.Index == -1)
				{
					gate.RemoveEntryAt(j);
				}
				else
				{
					// Inputs are walked backwards for the same reason, and any input whose source
					// is -1 after remapping is removed.
					for (int k = node.GetInputCount() - 1; k >= 0; k--)
					{
						GateInput input = node.GetInput(k);
						// Only a gate remap rewrites input sources. For other object types the
						// loop still runs and drops inputs whose source already holds -1.
						if (objectType == ObjectType.GATE && input.Source != -1)
						{
							input.Source = indexMap[input.Source];
						}
						if (input.Source == -1)
						{
							node.RemoveInputAt(k);
						}
					}
				}
			}
		}
		for (int i = 0; i < BranchRecords.Count; i++)
		{
			// The group's Index follows the PRIMARYEVENTGROUP map and is left at -1 when the group
			// it names is removed.
			TreeItem2 eventGroup = this.GetPrimaryEventGroup(i);
			if (objectType == ObjectType.PRIMARYEVENTGROUP && eventGroup.Index != -1)
			{
				eventGroup.Index = indexMap[eventGroup.Index];
			}
		}
		for (int i = 0; i < CcfModelGroups.Count; i++)
		{
			// CCF model groups and the CCF models below both follow the CCFMODELGROUP map, so both
			// lists change in the same call.
			ProjectItem ccfGroup = this.GetCcfModelGroup(i);
			if (objectType == ObjectType.CCFMODELGROUP && ccfGroup.Position != -1)
			{
				ccfGroup.Position = indexMap[ccfGroup.Position];
			}
		}
		for (int i = 0; i < CcfModels.Count; i++)
		{
			ComponentSpec ccfModel = this.GetCcfModel(i);
			if (objectType == ObjectType.CCFMODELGROUP && ccfModel.Index != -1)
			{
				ccfModel.Index = indexMap[ccfModel.Index];
			}
		}
		for (int i = 0; i < Collection28.Count; i++)
		{
			// The header's Index follows the event tree branch map, while its items point at
			// primary events and gates. Items are never removed here: a deleted target leaves -1
			// stored, so a forward walk is enough.
			EventSequence header = this.GetEtColumnHeader(i);
			if (objectType == ObjectType.ETBRANCH && header.Index != -1)
			{
				header.Index = indexMap[header.Index];
			}
			for (int j = 0; j < header.GetItemCount(); j++)
			{
				SequenceItem item = header.GetItem(j);
				if (objectType == ObjectType.PRIMARYEVENT && item.EventIndex != -1)
				{
					item.EventIndex = indexMap[item.EventIndex];
				}
				if (objectType == ObjectType.GATE && item.GateIndex != -1)
				{
					item.GateIndex = indexMap[item.GateIndex];
				}
			}
		}
		for (int i = 0; i < Blocks.Count; i++)
		{
			// Three branch fields follow the branch map. RightIndex follows primary events and
			// LeftIndex follows gates, so a branch can be touched by three different calls.
			EventNode branch = this.GetEtBranch(i);
			if (objectType == ObjectType.ETBRANCH && branch.GroupIndex != -1)
			{
				branch.GroupIndex = indexMap[branch.GroupIndex];
			}
			if (objectType == ObjectType.ETBRANCH && branch.ParentIndex != -1)
			{
				branch.ParentIndex = indexMap[branch.ParentIndex];
			}
			if (objectType == ObjectType.ETBRANCH && branch.TopIndex != -1)
			{
				branch.TopIndex = indexMap[branch.TopIndex];
			}
			if (objectType == ObjectType.PRIMARYEVENT && branch.RightIndex != -1)
			{
				branch.RightIndex = indexMap[branch.RightIndex];
			}
			if (objectType == ObjectType.GATE && branch.LeftIndex != -1)
			{
				branch.LeftIndex = indexMap[branch.LeftIndex];
			}
			// StartupManager.DefaultPrecision sets how many StateValues slots are remapped, so
			// StateValues must hold at least that many entries.
			for (int j = 0; j < StartupManager.DefaultPrecision; j++)
			{
				// The StateValues slots hold consequence indices and change only on a CONSEQUENCE
				// remap. A removed consequence leaves -1 in its slot.
				if (objectType == ObjectType.CONSEQUENCE && branch.StateValues[j] != -1)
				{
					branch.StateValues[j] = indexMap[branch.StateValues[j]];
				}
			}
		}
		// Each consequence is fetched but nothing is changed, so consequences keep no remapped
		// references in this pass.
		for (int i = 0; i < Collection30.Count; i++)
		{
			this.GetConsequence(i);
		}
		for (int i = 0; i < Collection31.Count; i++)
		{
			// The Position of a Markov model group follows the MARKOVMODELGROUP map, and so does
			// each Markov model's GroupIndex below.
			TreeItemData2 markovGroup = this.GetMarkovModelGroup(i);
			if (objectType == ObjectType.MARKOVMODELGROUP && markovGroup.Position != -1)
			{
				markovGroup.Position = indexMap[markovGroup.Position];
			}
		}
		for (int i = 0; i < Collection2.Count; i++)
		{
			// The generic data group's Index follows its own type's map. Failure models and
			// generic parameters below also follow the GENERICDATAGROUP map.
			TreeEntry dataGroup = this.GetGenericDataGroup(i);
			if (objectType == ObjectType.GENERICDATAGROUP && dataGroup.Index != -1)
			{
				dataGroup.Index = indexMap[dataGroup.Index];
			}
		}
		for (int i = 0; i < MarkovModels.Count; i++)
		{
			MarkovModel markovModel = this.GetMarkovModel(i);
			if (objectType == ObjectType.MARKOVMODELGROUP && markovModel.GroupIndex != -1)
			{
				markovModel.GroupIndex = indexMap[markovModel.GroupIndex];
			}
		}
		for (int i = 0; i < FailureModels.Count; i++)
		{
			// Index follows the generic data group map and SourceIndex follows the Weibull set
			// map, so this model is visited by several calls.
			RuleGroup failureModel = this.GetFailureModel(i);
			if (objectType == ObjectType.GENERICDATAGROUP && failureModel.Index != -1)
			{
				failureModel.Index = indexMap[failureModel.Index];
			}
			if (objectType == ObjectType.WEIBULLSET && failureModel.SourceIndex != -1)
			{
				failureModel.SourceIndex = indexMap[failureModel.SourceIndex];
			}
			// The link's own kind decides whether it follows this remap, so one field can refer to
			// several object types.
			if (objectType == failureModel.Bounds.Target && failureModel.Bounds.Index != -1)
			{
				// For example, if Bounds.Target is GATE and Bounds.Index is 1, the map { 0, -1, 1
				// } yields -1. An enabled link is then disabled rather than left pointing nowhere.
				failureModel.Bounds.Index = indexMap[failureModel.Bounds.Index];
				// A linked reference whose target was deleted is switched off instead of being
				// left at -1 while active.
				if (failureModel.Bounds.IsEnabled && failureModel.Bounds.Index == -1)
				{
					failureModel.Bounds.IsEnabled = false;
				}
			}
			// Every entry is remapped without a -1 guard, so stored entry indices must always be
			// valid old positions.
			if (objectType == ObjectType.GENERICPARAMETER)
			{
				// Backward walk: entries whose target was deleted are removed in place without
				// skipping the next one.
				for (int j = failureModel.EntryCount() - 1; j >= 0; j--)
				{
					RuleReference reference = failureModel.GetEntry(j);
					// With the parameter map { 1, -1, 0 }, a reference to 2 becomes 0 and is kept,
					// while one to 1 becomes -1 and is removed.
					reference.Index = indexMap[reference.Index];
					if (reference.Index == -1)
					{
						failureModel.RemoveEntryAt(j);
					}
				}
			}
		}
		for (int i = 0; i < GenericParameters.Count; i++)
		{
			ReliabilityParameter parameter = this.GetGenericParameter(i);
			if (objectType == ObjectType.GENERICDATAGROUP && parameter.Index != -1)
			{
				parameter.Index = indexMap[parameter.Index];
			}
		}
		for (int i = 0; i < Cells.Count; i++)
		{
			// ParentIndex follows failure models, TreeIndex follows Markov models and Position
			// follows CCF models. Child links follow primary event groups and are the only part
			// that is pruned.
			EventData eventData = this.GetPrimaryEvent(i);
			if (objectType == ObjectType.FAILUREMODEL && eventData.ParentIndex != -1)
			{
				eventData.ParentIndex = indexMap[eventData.ParentIndex];
			}
			if (objectType == ObjectType.MARKOVMODEL && eventData.TreeIndex != -1)
			{
				eventData.TreeIndex = indexMap[eventData.TreeIndex];
			}
			if (objectType == ObjectType.CCFMODEL && eventData.Position != -1)
			{
				eventData.Position = indexMap[eventData.Position];
			}
			if (objectType == ObjectType.PRIMARYEVENTGROUP)
			{
				// Child links are remapped without a -1 guard and dropped once they map to -1; the
				// walk runs backwards so removals do not disturb the indices still to visit.
				for (int j = eventData.ChildCount() - 1; j >= 0; j--)
				{
					EventLink link = eventData.GetChild(j);
					link.Index = indexMap[link.Index];
					if (link.Index == -1)
					{
						eventData.RemoveChildAt(j);
					}
				}
			}
		}
		for (int i = 0; i < Collection21.Count; i++)
		{
			// A fault tree label's Index follows the gate map and its ZOrder follows the library
			// bitmap map.
			Annotation3 gateLabel = this.GetFtLabel(i);
			if (objectType == ObjectType.GATE && gateLabel.Index != -1)
			{
				gateLabel.Index = indexMap[gateLabel.Index];
			}
			if (objectType == ObjectType.LIBRARYBITMAP && gateLabel.ZOrder != -1)
			{
				gateLabel.ZOrder = indexMap[gateLabel.ZOrder];
			}
		}
		for (int i = 0; i < Anchors.Count; i++)
		{
			// An event tree label's parentIndex follows the branch map and its groupIndex follows
			// the bitmap map; a removed target leaves -1.
			Annotation branchLabel = this.GetEtLabel(i);
			if (objectType == ObjectType.ETBRANCH && branchLabel.parentIndex != -1)
			{
				branchLabel.parentIndex = indexMap[branchLabel.parentIndex];
			}
			if (objectType == ObjectType.LIBRARYBITMAP && branchLabel.groupIndex != -1)
			{
				branchLabel.groupIndex = indexMap[branchLabel.groupIndex];
			}
		}
		for (int i = 0; i < Collection8.Count; i++)
		{
			// Bitmaps and the bitmap types below both store indices into the bitmap type list, so
			// both follow the LIBRARYBITMAPTYPE map.
			ImageItem bitmap = this.GetLibraryBitmap(i);
			if (objectType == ObjectType.LIBRARYBITMAPTYPE && bitmap.Index != -1)
			{
				bitmap.Index = indexMap[bitmap.Index];
			}
		}
		for (int i = 0; i < Collection9.Count; i++)
		{
			TreeItem bitmapType = this.GetLibraryBitmapType(i);
			if (objectType == ObjectType.LIBRARYBITMAPTYPE && bitmapType.Depth != -1)
			{
				bitmapType.Depth = indexMap[bitmapType.Depth];
			}
		}
		for (int i = 0; i < Collection10.Count; i++)
		{
			// SourceIndex refers to another PD block and follows the PDBLOCK map. Links refer to
			// PD tasks and are pruned only on a PDTASK remap.
			RbdBlock pdBlock = this.GetPdBlock(i);
			if (objectType == ObjectType.PDBLOCK && pdBlock.SourceIndex != -1)
			{
				pdBlock.SourceIndex = indexMap[pdBlock.SourceIndex];
			}
			if (objectType == ObjectType.PDTASK)
			{
				// The mapping is checked before it is written, so a deleted task's link is removed
				// and never stored as -1.
				for (int j = pdBlock.Links.Count - 1; j >= 0; j--)
				{
					// The old index is read twice: once to test for removal, then to store the new
					// value. For example, with the map { 0, -1, 1 }, a link at 2 becomes 1 and a
					// link at 1 is deleted.
					if (indexMap[pdBlock.Links[j].TaskIndex] == -1)
					{
						pdBlock.Links.RemoveAt(j);
					}
					else
					{
						pdBlock.Links[j].TaskIndex = indexMap[pdBlock.Links[j].TaskIndex];
					}
				}
			}
		}
		for (int i = 0; i < Collection13.Count; i++)
		{
			// A PD task's ParentIndex follows the PD task map and keeps -1 when its parent is
			// removed.
			PdTask pdTask = this.GetPdTask(i);
			if (objectType == ObjectType.PDTASK && pdTask.ParentIndex != -1)
			{
				pdTask.ParentIndex = indexMap[pdTask.ParentIndex];
			}
		}
		for (int i = 0; i < FmBlocks.Count; i++)
		{
			// The block's own Index and its Links both follow the FMBLOCK map. The Options link
			// follows whichever type its Target names.
			ModelData fmBlock = this.GetFmBlock(i);
			if (objectType == ObjectType.FMBLOCK && fmBlock.Index != -1)
			{
				fmBlock.Index = indexMap[fmBlock.Index];
			}
			// Links are pruned only when FM blocks themselves are remapped, not when other types
			// change.
			if (objectType == ObjectType.FMBLOCK)
			{
				for (int j = fmBlock.Links.Count - 1; j >= 0; j--)
				{
					// Each link's TargetIndex must be a valid old index, because it is used to
					// read indexMap with no -1 check.
					if (indexMap[fmBlock.Links[j].TargetIndex] == -1)
					{
						fmBlock.Links.RemoveAt(j);
					}
					else
					{
						fmBlock.Links[j].TargetIndex = indexMap[fmBlock.Links[j].TargetIndex];
					}
				}
			}
			// Same rule as for failure model bounds: a linked option whose target is gone is made
			// inactive.
			if (objectType == fmBlock.Options.Target && fmBlock.Options.Index != -1)
			{
				fmBlock.Options.Index = indexMap[fmBlock.Options.Index];
				if (fmBlock.Options.Index == -1 && fmBlock.Options.IsEnabled)
				{
					fmBlock.Options.IsEnabled = false;
				}
			}
		}
		for (int i = 0; i < FmModes.Count; i++)
		{
			// ItemIndex follows FM blocks and GroupIndex follows FM severities. The three mode
			// lists change only on an FMMODE remap.
			FmMode fmMode = this.GetFmMode(i);
			if (objectType == ObjectType.FMBLOCK && fmMode.ItemIndex != -1)
			{
				fmMode.ItemIndex = indexMap[fmMode.ItemIndex];
			}
			if (objectType == ObjectType.FMSEVERITY && fmMode.GroupIndex != -1)
			{
				fmMode.GroupIndex = indexMap[fmMode.GroupIndex];
			}
			// Mode links, related modes and dependent modes are all pruned of deleted modes; each
			// list is walked backwards so RemoveAt is safe.
			if (objectType == ObjectType.FMMODE)
			{
				for (int j = fmMode.ModeLinks.Count - 1; j >= 0; j--)
				{
					if (indexMap[fmMode.ModeLinks[j].Index] == -1)
					{
						fmMode.ModeLinks.RemoveAt(j);
					}
					else
					{
						fmMode.ModeLinks[j].Index = indexMap[fmMode.ModeLinks[j].Index];
					}
				}
				for (int j = fmMode.RelatedModes.Count - 1; j >= 0; j--)
				{
					// RelatedModes and DependentModes hold bare integers, so the new position is
					// written straight back into the list slot.
					if (indexMap[fmMode.RelatedModes[j]] == -1)
					{
						fmMode.RelatedModes.RemoveAt(j);
					}
					else
					{
						fmMode.RelatedModes[j] = indexMap[fmMode.RelatedModes[j]];
					}
				}
				for (int j = fmMode.DependentModes.Count - 1; j >= 0; j--)
				{
					if (indexMap[fmMode.DependentModes[j]] == -1)
					{
						fmMode.DependentModes.RemoveAt(j);
					}
					else
					{
						fmMode.DependentModes[j] = indexMap[fmMode.DependentModes[j]];
					}
				}
			}
		}
		for (int i = 0; i < Collection33.Count; i++)
		{
			// A branch keeps its Target even when the target is deleted: the value becomes -1 and
			// the branch is not removed.
			EventTreeBranch treeBranch = this.GetPseudoGate(i);
			// Branch targets are remapped without a -1 guard, so Target must always hold a valid
			// old index of its kind.
			if (objectType == ObjectType.GATE && treeBranch.Kind == EventTreeBranch.EventKind.Gate)
			{
				treeBranch.Target = indexMap[treeBranch.Target];
			}
			if (objectType == ObjectType.CONSEQUENCE && treeBranch.Kind == EventTreeBranch.EventKind.Consequence)
			{
				treeBranch.Target = indexMap[treeBranch.Target];
			}
			if (objectType == ObjectType.CCFMODEL && treeBranch.Kind == EventTreeBranch.EventKind.Ccf)
			{
				treeBranch.Target = indexMap[treeBranch.Target];
			}
			if (objectType == ObjectType.ETBRANCH && treeBranch.Kind == EventTreeBranch.EventKind.EtBranch)
			{
				treeBranch.Target = indexMap[treeBranch.Target];
			}
		}
		for (int i = 0; i < Collection34.Count; i++)
		{
			FaultTreeNode treeNode = this.GetPseudoEvent(i);
			// OwnerIndex is remapped only for the node kind matching objectType, and there is no
			// -1 guard.
			if (objectType == ObjectType.GATE && treeNode.Kind == FaultTreeNode.NodeKind.Gate)
			{
				treeNode.OwnerIndex = indexMap[treeNode.OwnerIndex];
			}
			if (objectType == ObjectType.PRIMARYEVENT && treeNode.Kind == FaultTreeNode.NodeKind.Event)
			{
				treeNode.OwnerIndex = indexMap[treeNode.OwnerIndex];
			}
			if (objectType == ObjectType.CCFMODEL && treeNode.Kind == FaultTreeNode.NodeKind.CommonCauseFailure)
			{
				treeNode.OwnerIndex = indexMap[treeNode.OwnerIndex];
			}
		}
		for (int i = 0; i < Collection36.Count; i++)
		{
			// For example, a node item with Depth 4 changes only on an RBDNODE remap, and a block
			// remap leaves it untouched.
			Block diagramItem = this.GetRbdPseudoGate(i);
			// Depth holds the index of whichever kind the item has, so only the matching kind is
			// remapped.
			if (objectType == ObjectType.RBDBLOCK && diagramItem.Kind == Block.BlockKind.Block)
			{
				diagramItem.Depth = indexMap[diagramItem.Depth];
			}
			if (objectType == ObjectType.RBDREPEATBLOCK && diagramItem.Kind == Block.BlockKind.RepeatBlock)
			{
				diagramItem.Depth = indexMap[diagramItem.Depth];
			}
			if (objectType == ObjectType.RBDNODE && diagramItem.Kind == Block.BlockKind.Node)
			{
				diagramItem.Depth = indexMap[diagramItem.Depth];
			}
		}
		for (int i = 0; i < Collection37.Count; i++)
		{
			// Index refers to either a block or a CCF model according to Kind, and there is no -1
			// guard, so it must be a valid old index of that kind.
			BlockGroup blockGroup = this.GetRbdPseudoEvent(i);
			if (objectType == ObjectType.RBDBLOCK && blockGroup.Kind == BlockGroup.BlockKind.Block)
			{
				blockGroup.Index = indexMap[blockGroup.Index];
			}
			if (objectType == ObjectType.CCFMODEL && blockGroup.Kind == BlockGroup.BlockKind.Ccf)
			{
				blockGroup.Index = indexMap[blockGroup.Index];
			}
		}
		for (int i = 0; i < Collection38.Count; i++)
		{
			// SelectedRow and the growth set type's SortIndex both follow the GROWTHSETTYPE map.
			ReliabilityAnalysis growthSet = this.GetGrowthSet(i);
			if (objectType == ObjectType.GROWTHSETTYPE && growthSet.SelectedRow != -1)
			{
				growthSet.SelectedRow = indexMap[growthSet.SelectedRow];
			}
		}
		for (int i = 0; i < Collection39.Count; i++)
		{
			LabelItem growthSetType = this.GetGrowthSetType(i);
			if (objectType == ObjectType.GROWTHSETTYPE && growthSetType.SortIndex != -1)
			{
				growthSetType.SortIndex = indexMap[growthSetType.SortIndex];
			}
		}
		for (int i = 0; i < AllocationBlocks.Count; i++)
		{
			// Index follows the allocation block map. The Distribution link follows the type named
			// by its own Target.
			EventParameters allocationBlock = this.GetAllocationBlock(i);
			if (objectType == ObjectType.ALLOCATIONBLOCK && allocationBlock.Index != -1)
			{
				allocationBlock.Index = indexMap[allocationBlock.Index];
			}
			// A distribution link whose linked target was deleted is turned off.
			if (objectType == allocationBlock.Distribution.Target && allocationBlock.Distribution.Index != -1)
			{
				allocationBlock.Distribution.Index = indexMap[allocationBlock.Distribution.Index];
				if (allocationBlock.Distribution.Index == -1 && allocationBlock.Distribution.IsEnabled)
				{
					allocationBlock.Distribution.IsEnabled = false;
				}
			}
		}
		for (int i = 0; i < Bridges.Count; i++)
		{
			// The detection method's ParentIndex and the detection method type's Position both
			// follow the SSADETECTIONMETHODTYPE map.
			ProjectTreeItem detectionMethod = this.GetSsaDetectionMethod(i);
			if (objectType == ObjectType.SSADETECTIONMETHODTYPE && detectionMethod.ParentIndex != -1)
			{
				detectionMethod.ParentIndex = indexMap[detectionMethod.ParentIndex];
			}
		}
		for (int i = 0; i < Collection43.Count; i++)
		{
			ItemRecord detectionMethodType = this.GetSsaDetectionMethodType(i);
			if (objectType == ObjectType.SSADETECTIONMETHODTYPE && detectionMethodType.Position != -1)
			{
				detectionMethodType.Position = indexMap[detectionMethodType.Position];
			}
		}
		for (int i = 0; i < Collection44.Count; i++)
		{
			// SSA documents and document groups store group indices, so both follow the
			// SSADOCUMENTGROUP map.
			FolderItem document = this.GetSsaDocument(i);
			if (objectType == ObjectType.SSADOCUMENTGROUP && document.Position != -1)
			{
				document.Position = indexMap[document.Position];
			}
		}
		for (int i = 0; i < Collection45.Count; i++)
		{
			TreeItemRecord documentGroup = this.GetSsaDocumentGroup(i);
			if (objectType == ObjectType.SSADOCUMENTGROUP && documentGroup.Index != -1)
			{
				documentGroup.Index = indexMap[documentGroup.Index];
			}
		}
		for (int i = 0; i < Branches.Count; i++)
		{
			IntervalItem effect = this.GetSsaEffect(i);
			// ParentId follows the effect type map and SortOrder follows the classification map;
			// these are two separate calls.
			if (objectType == ObjectType.SSAEFFECTTYPE && effect.ParentId != -1)
			{
				effect.ParentId = indexMap[effect.ParentId];
			}
			if (objectType == ObjectType.SSACLASSIFICATION && effect.SortOrder != -1)
			{
				effect.SortOrder = indexMap[effect.SortOrder];
			}
		}
		for (int i = 0; i < Collection47.Count; i++)
		{
			SsaEffectType effectType = this.GetSsaEffectType(i);
			if (objectType == ObjectType.SSAEFFECTTYPE && effectType.ParentIndex != -1)
			{
				effectType.ParentIndex = indexMap[effectType.ParentIndex];
			}
		}
		for (int i = 0; i < Collection52.Count; i++)
		{
			// SSA phrases and phrase types both follow the SSAPHRASETYPE map, and a removed type
			// leaves -1 behind.
			NodeData phrase = this.GetSsaPhrase(i);
			if (objectType == ObjectType.SSAPHRASETYPE && phrase.ParentId != -1)
			{
				phrase.ParentId = indexMap[phrase.ParentId];
			}
		}
		for (int i = 0; i < Collection53.Count; i++)
		{
			TreeItemData phraseType = this.GetSsaPhraseType(i);
			if (objectType == ObjectType.SSAPHRASETYPE && phraseType.Index != -1)
			{
				phraseType.Index = indexMap[phraseType.Index];
			}
		}
		for (int i = 0; i < Collection49.Count; i++)
		{
			// The three ColumnIndices slots point at SSA effects and Index points at SSA
			// functions. The four reference lists below are each pruned under a different object
			// type.
			EventNode2 failure = this.GetSsaFailure(i);
			// The first three ColumnIndices slots are remapped, so ColumnIndices must hold at
			// least three entries.
			if (objectType == ObjectType.SSAEFFECT && failure.ColumnIndices[0] != -1)
			{
				failure.ColumnIndices[0] = indexMap[failure.ColumnIndices[0]];
			}
			if (objectType == ObjectType.SSAEFFECT && failure.ColumnIndices[1] != -1)
			{
				failure.ColumnIndices[1] = indexMap[failure.ColumnIndices[1]];
			}
			if (objectType == ObjectType.SSAEFFECT && failure.ColumnIndices[2] != -1)
			{
				failure.ColumnIndices[2] = indexMap[failure.ColumnIndices[2]];
			}
			if (objectType == ObjectType.SSAFUNCTION && failure.Index != -1)
			{
				failure.Index = indexMap[failure.Index];
			}
			// For example, if Attributes.Target is SSAFUNCTION and the function at Index is
			// deleted, Index becomes -1 and an enabled link is turned off.
			if (objectType == failure.Attributes.Target && failure.Attributes.Index != -1)
			{
				failure.Attributes.Index = indexMap[failure.Attributes.Index];
				if (failure.Attributes.Index == -1 && failure.Attributes.IsEnabled)
				{
					failure.Attributes.IsEnabled = false;
				}
			}
			// Output, child, condition and component reference lists are each tied to their own
			// object type and pruned of deleted targets.
			if (objectType == ObjectType.SSADOCUMENT)
			{
				for (int j = failure.Outputs.Count - 1; j >= 0; j--)
				{
					if (indexMap[failure.Outputs[j].Index] == -1)
					{
						failure.Outputs.RemoveAt(j);
					}
					else
					{
						failure.Outputs[j].Index = indexMap[failure.Outputs[j].Index];
					}
				}
			}
			if (objectType == ObjectType.SSADETECTIONMETHOD)
			{
				for (int j = failure.ChildRefs.Count - 1; j >= 0; j--)
				{
					if (indexMap[failure.ChildRefs[j].Index] == -1)
					{
						failure.ChildRefs.RemoveAt(j);
					}
					else
					{
						failure.ChildRefs[j].Index = indexMap[failure.ChildRefs[j].Index];
					}
				}
			}
			if (objectType == ObjectType.SSAENVIRONMENT)
			{
				for (int j = failure.ConditionRefs.Count - 1; j >= 0; j--)
				{
					if (indexMap[failure.ConditionRefs[j].Index] == -1)
					{
						failure.ConditionRefs.RemoveAt(j);
					}
					else
					{
						failure.ConditionRefs[j].Index = indexMap[failure.ConditionRefs[j].Index];
					}
				}
			}
			if (objectType == ObjectType.SSAPHASE)
			{
				for (int j = failure.ComponentRefs.Count - 1; j >= 0; j--)
				{
					if (indexMap[failure.ComponentRefs[j].Index] == -1)
					{
						failure.ComponentRefs.RemoveAt(j);
					}
					else
					{
						failure.ComponentRefs[j].Index = indexMap[failure.ComponentRefs[j].Index];
					}
				}
			}
		}
		for (int i = 0; i < Collection50.Count; i++)
		{
			// ParentIndex follows the function map. Entries follow the SSA document map, the same
			// map used for the failure Outputs above.
			ModelNodeData function = this.GetSsaFunction(i);
			if (objectType == ObjectType.SSAFUNCTION && function.ParentIndex != -1)
			{
				function.ParentIndex = indexMap[function.ParentIndex];
			}
			if (objectType == ObjectType.SSADOCUMENT)
			{
				for (int j = function.Entries.Count - 1; j >= 0; j--)
				{
					if (indexMap[function.Entries[j].Index] == -1)
					{
						function.Entries.RemoveAt(j);
					}
					else
					{
						function.Entries[j].Index = indexMap[function.Entries[j].Index];
					}
				}
			}
		}
		// The model-level fields below store single indices and are remapped by the object type
		// each one refers to.
		if (objectType == ObjectType.WEIBULLSET && this.TemplateRevision != -1)
		{
			// Each field is remapped by exactly one object type and keeps -1 when its target is
			// removed. None of these fields is reset or cleared by this method.
			this.TemplateRevision = indexMap[this.TemplateRevision];
		}
		if (objectType == ObjectType.GATE && this.RootGateIndex != -1)
		{
			// With the gate map { -1, 0, 1 }, a RootGateIndex of 2 becomes 1, and a RootGateIndex
			// of 0 becomes -1.
			this.RootGateIndex = indexMap[this.RootGateIndex];
		}
		if (objectType == ObjectType.ETBRANCH && this.CharSpacing != -1)
		{
			this.CharSpacing = indexMap[this.CharSpacing];
		}
		if (objectType == ObjectType.ETBRANCH && this.ScrollStep != -1)
		{
			this.ScrollStep = indexMap[this.ScrollStep];
		}
		if (objectType == ObjectType.RBDBLOCK && this.RootBlockIndex != -1)
		{
			this.RootBlockIndex = indexMap[this.RootBlockIndex];
		}
		if (objectType == ObjectType.MARKOVMODEL && this.BlockCount != -1)
		{
			this.BlockCount = indexMap[this.BlockCount];
		}
		if (objectType == ObjectType.GATE && this.ActiveIndex != -1)
		{
			this.ActiveIndex = indexMap[this.ActiveIndex];
		}
		if (objectType == ObjectType.GATE && this.CachedCount4 != -1)
		{
			this.CachedCount4 = indexMap[this.CachedCount4];
		}
		if (objectType == ObjectType.GATE && this.OptionNine != -1)
		{
			this.OptionNine = indexMap[this.OptionNine];
		}
		if (objectType == ObjectType.CONSEQUENCE && this.CachedCount2 != -1)
		{
			this.CachedCount2 = indexMap[this.CachedCount2];
		}
		if (objectType == ObjectType.CONSEQUENCE && this.ParentIndex != -1)
		{
			this.ParentIndex = indexMap[this.ParentIndex];
		}
		// The four importance entries in NodeCatalogValue split between gates and consequences, so
		// a gate remap changes only the two gate entries.
		if (objectType == ObjectType.GATE && this.NodeCatalogValue.GateImportance.Index != -1)
		{
			this.NodeCatalogValue.GateImportance.Index = indexMap[this.NodeCatalogValue.GateImportance.Index];
		}
		if (objectType == ObjectType.CONSEQUENCE && this.NodeCatalogValue.ConsequenceImportance.Index != -1)
		{
			this.NodeCatalogValue.ConsequenceImportance.Index = indexMap[this.NodeCatalogValue.ConsequenceImportance.Index];
		}
		if (objectType == ObjectType.GATE && this.NodeCatalogValue.GateGroupImportance.Index != -1)
		{
			this.NodeCatalogValue.GateGroupImportance.Index = indexMap[this.NodeCatalogValue.GateGroupImportance.Index];
		}
		if (objectType == ObjectType.CONSEQUENCE && this.NodeCatalogValue.ConsequenceGroupImportance.Index != -1)
		{
			this.NodeCatalogValue.ConsequenceGroupImportance.Index = indexMap[this.NodeCatalogValue.ConsequenceGroupImportance.Index];
		}
		if (objectType == ObjectType.RBDBLOCK && this.MaxItems != -1)
		{
			this.MaxItems = indexMap[this.MaxItems];
		}
		if (objectType == ObjectType.RBDBLOCK && this.NodeTemplatesValue.BlockImportance.Index != -1)
		{
			this.NodeTemplatesValue.BlockImportance.Index = indexMap[this.NodeTemplatesValue.BlockImportance.Index];
		}
		if (objectType == ObjectType.PRIMARYEVENTGROUP && this.CachedCount7 != -1)
		{
			this.CachedCount7 = indexMap[this.CachedCount7];
		}
		if (objectType == ObjectType.GENERICDATAGROUP && this.IconHeight != -1)
		{
			this.IconHeight = indexMap[this.IconHeight];
		}
		if (objectType == ObjectType.PDBLOCK && this.SyncChunkSize != -1)
		{
			this.SyncChunkSize = indexMap[this.SyncChunkSize];
		}
		if (objectType == ObjectType.PDDERATING && this.SyncPriorityLevel != -1)
		{
			this.SyncPriorityLevel = indexMap[this.SyncPriorityLevel];
		}
		if (objectType == ObjectType.FMBLOCK && this.DisplayRows != -1)
		{
			this.DisplayRows = indexMap[this.DisplayRows];
		}
		if (objectType == ObjectType.GROWTHSET && this.SyncGeneration != -1)
		{
			this.SyncGeneration = indexMap[this.SyncGeneration];
		}
		if (objectType == ObjectType.GATE && this.OptionTwelve != -1)
		{
			this.OptionTwelve = indexMap[this.OptionTwelve];
		}
		if (objectType == ObjectType.CONSEQUENCE && this.OptionTwentySix != -1)
		{
			this.OptionTwentySix = indexMap[this.OptionTwentySix];
		}
		if (objectType == ObjectType.CONSEQUENCE && this.OptionThirty != -1)
		{
			this.OptionThirty = indexMap[this.OptionThirty];
		}
		if (objectType == ObjectType.RBDBLOCK && this.OptionThirtyEight != -1)
		{
			this.OptionThirtyEight = indexMap[this.OptionThirtyEight];
		}
		if (objectType == ObjectType.SSAFUNCTION && this.SyncFailures != -1)
		{
			this.SyncFailures = indexMap[this.SyncFailures];
		}
		// HoverIndex is remapped by the gate map when the current selection is a gate or a primary
		// event.
		if (objectType == ObjectType.GATE && (DiagramRenderer.selectedObjectType == ObjectType.GATE || DiagramRenderer.selectedObjectType == ObjectType.PRIMARYEVENT) && DiagramRenderer.HoverIndex != -1)
		{
			DiagramRenderer.HoverIndex = indexMap[DiagramRenderer.HoverIndex];
		}
		// If the selected object was deleted, the selection type is cleared so no stale index
		// stays selected.
		if (objectType == ObjectType.GATE && DiagramRenderer.selectedObjectType == ObjectType.GATE && DiagramRenderer.SelectedIndex != -1)
		{
			// For example, if the selected gate was 1 and the map is { 0, -1, 1 }, SelectedIndex
			// becomes -1 and the selection type becomes NULLOBJECT.
			DiagramRenderer.SelectedIndex = indexMap[DiagramRenderer.SelectedIndex];
			if (DiagramRenderer.SelectedIndex == -1)
			{
				DiagramRenderer.selectedObjectType = ObjectType.NULLOBJECT;
			}
		}
		if (objectType == ObjectType.PRIMARYEVENT && DiagramRenderer.selectedObjectType == ObjectType.PRIMARYEVENT && DiagramRenderer.SelectedIndex != -1)
		{
			DiagramRenderer.SelectedIndex = indexMap[DiagramRenderer.SelectedIndex];
			if (DiagramRenderer.SelectedIndex == -1)
			{
				DiagramRenderer.selectedObjectType = ObjectType.NULLOBJECT;
			}
		}
		if (objectType == ObjectType.FTLABEL && DiagramRenderer.selectedObjectType == ObjectType.FTLABEL && DiagramRenderer.SelectedIndex != -1)
		{
			DiagramRenderer.SelectedIndex = indexMap[DiagramRenderer.SelectedIndex];
			if (DiagramRenderer.SelectedIndex == -1)
			{
				DiagramRenderer.selectedObjectType = ObjectType.NULLOBJECT;
			}
		}
		// For event tree branches and labels the selection index is held in DragCount, and the
		// selection type is cleared when that object was deleted.
		if (objectType == ObjectType.ETBRANCH && DiagramRenderer.SelectedObjectType == ObjectType.ETBRANCH && DiagramRenderer.DragCount != -1)
		{
			DiagramRenderer.DragCount = indexMap[DiagramRenderer.DragCount];
			if (DiagramRenderer.DragCount == -1)
			{
				DiagramRenderer.SelectedObjectType = ObjectType.NULLOBJECT;
			}
		}
		if (objectType == ObjectType.ETLABEL && DiagramRenderer.SelectedObjectType == ObjectType.ETLABEL && DiagramRenderer.DragCount != -1)
		{
			DiagramRenderer.DragCount = indexMap[DiagramRenderer.DragCount];
			if (DiagramRenderer.DragCount == -1)
			{
				DiagramRenderer.SelectedObjectType = ObjectType.NULLOBJECT;
			}
		}
		// Walks backwards because matching items that map to -1 are removed. The else-if chain
		// means each item is handled by at most one branch.
		for (int i = DiagramRenderer.GetItemCount() - 1; i >= 0; i--)
		{
			// SortOrder holds the index of the item's object and is matched by ObjectKind. Items
			// of other kinds, and items already at -1, are kept unchanged.
			ObjectTypeInfo typeInfo = DiagramRenderer.GetItem(i);
			if (objectType == ObjectType.GATE && typeInfo.ObjectKind == ObjectType.GATE && typeInfo.SortOrder != -1)
			{
				typeInfo.SortOrder = indexMap[typeInfo.SortOrder];
				if (typeInfo.SortOrder == -1)
				{
					DiagramRenderer.RemoveItemAt(i);
				}
			}
			else if (objectType == ObjectType.PRIMARYEVENT && typeInfo.ObjectKind == ObjectType.PRIMARYEVENT && typeInfo.SortOrder != -1)
			{
				typeInfo.SortOrder = indexMap[typeInfo.SortOrder];
				if (typeInfo.SortOrder == -1)
				{
					DiagramRenderer.RemoveItemAt(i);
				}
			}
			else if (objectType == ObjectType.FTLABEL && typeInfo.ObjectKind == ObjectType.FTLABEL && typeInfo.SortOrder != -1)
			{
				typeInfo.SortOrder = indexMap[typeInfo.SortOrder];
				if (typeInfo.SortOrder == -1)
				{
					DiagramRenderer.RemoveItemAt(i);
				}
			}
		}
		// Recent objects left at -1 after remapping are removed. This check runs for every slot,
		// whatever kind was remapped.
		for (int i = this.RecentObjectCount() - 1; i >= 0; i--)
		{
			ObjectSlot recentObject = this.GetRecentObject(i);
			// Only RBD block and repeat block slots are remapped here, each by its own map, and a
			// slot's Kind selects at most one branch.
			if (objectType == ObjectType.RBDBLOCK && recentObject.Kind == ObjectType.RBDBLOCK)
			{
				recentObject.Index = indexMap[recentObject.Index];
			}
			else if (objectType == ObjectType.RBDREPEATBLOCK && recentObject.Kind == ObjectType.RBDREPEATBLOCK)
			{
				recentObject.Index = indexMap[recentObject.Index];
			}
			if (recentObject.Index == -1)
			{
				this.RemoveRecentObject(i);
			}
		}
		// Same pruning for the recent gate list.
		for (int i = this.RecentGateCount() - 1; i >= 0; i--)
		{
			ObjectSlot recentGate = this.GetRecentGate(i);
			if (objectType == ObjectType.GATE && recentGate.Kind == ObjectType.GATE)
			{
				// A gate slot whose gate was removed becomes -1 and is then dropped by the check
				// below.
				recentGate.Index = indexMap[recentGate.Index];
			}
			if (recentGate.Index == -1)
			{
				this.RemoveRecentGate(i);
			}
		}
		for (int i = 0; i < Collection23.Count; i++)
		{
			// A Weibull set's SelectedIndex and a Weibull set type's index both follow the
			// WEIBULLSETTYPE map.
			WeibullAnalysis weibullSet = this.GetWeibullSet(i);
			if (objectType == ObjectType.WEIBULLSETTYPE && weibullSet.SelectedIndex != -1)
			{
				weibullSet.SelectedIndex = indexMap[weibullSet.SelectedIndex];
			}
		}
		for (int i = 0; i < Bundles.Count; i++)
		{
			TreeEntry2 weibullSetType = this.GetWeibullSetType(i);
			if (objectType == ObjectType.WEIBULLSETTYPE && weibullSetType.index != -1)
			{
				weibullSetType.index = indexMap[weibullSetType.index];
			}
		}
		// The clipboard is cleared for this model after the remap.
		StartupManager.ClearClipboardFor(this);
	}
}
