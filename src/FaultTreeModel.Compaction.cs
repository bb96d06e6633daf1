/*
 * Removes, from each of the model's object lists, the entries whose per-type marker field is
 * nonzero, and records where each surviving entry moved. Validate runs first. Then a pass over the
 * Rbd lists marks connections that touch a marked block, repeat block or node. It promotes the
 * first live repeat of a marked block into that block and redirects the remaining connections to
 * it. Every list is then compacted in place, keeping order, with a parallel int array mapping each
 * old index to its new index or to -1. Only after every list is compacted are the arrays passed to
 * RemapIndices per ObjectType, and ClearCaches runs last.
 */
using System;
using System.Linq;
using System.Windows.Forms;

internal partial class FaultTreeModel
{
	/// <summary>
	/// The slot list is used only as an argument to Validate. On return, each list holds only the
	/// entries whose marker field was 0, in their earlier relative order. Indices taken before the
	/// call are old positions, and the maps built here are the only record of how they moved.
	/// </summary>
	public void CompactObjectLists(SlotList slotList)
	{
		// i is the write cursor shared by every compaction loop below. It is reset to 0 before
		// each list and ends equal to that list's number of kept entries.
		int i = 0;
		// Each map is sized to its list's count before anything is removed, so it is indexed by
		// old position. An empty list gives a zero-length map, and its loops do nothing.
		int[] failureModelMap = new int[this.FailureModels.Count];
		int[] genericParameterMap = new int[this.GenericParameters.Count];
		// Map names follow the getter each list is read through, not the list property. For
		// example, genericDataGroupMap covers Collection2 (GetGenericDataGroup) and
		// rbdRepeatBlockMap covers CategoryLinkRecords (GetRbdRepeatBlock).
		int[] genericDataGroupMap = new int[this.Collection2.Count];
		int[] rbdBlockMap = new int[this.RbdBlocks.Count];
		int[] rbdRepeatBlockMap = new int[this.CategoryLinkRecords.Count];
		int[] rbdNodeMap = new int[this.Collection5.Count];
		int[] rbdConnectionMap = new int[this.Collection6.Count];
		int[] rbdLabelMap = new int[this.Collection7.Count];
		int[] libraryBitmapMap = new int[this.Collection8.Count];
		int[] libraryBitmapTypeMap = new int[this.Collection9.Count];
		int[] pdBlockMap = new int[this.Collection10.Count];
		int[] pdDeratingMap = new int[this.Collection12.Count];
		int[] pdTaskMap = new int[this.Collection13.Count];
		int[] pdUserDefaultMap = new int[this.Collection11.Count];
		int[] fmBlockMap = new int[this.FmBlocks.Count];
		int[] fmModeMap = new int[this.FmModes.Count];
		int[] fmSeverityMap = new int[this.Collection16.Count];
		int[] fmApportMap = new int[this.Collection17.Count];
		int[] fmPhraseMap = new int[this.Collection18.Count];
		int[] gateMap = new int[this.Gates.Count];
		int[] primaryEventMap = new int[this.Cells.Count];
		int[] ftLabelMap = new int[this.Collection21.Count];
		int[] etLabelMap = new int[this.Anchors.Count];
		int[] weibullSetMap = new int[this.Collection23.Count];
		int[] weibullSetTypeMap = new int[this.Bundles.Count];
		int[] primaryEventGroupMap = new int[this.BranchRecords.Count];
		int[] ccfModelGroupMap = new int[this.CcfModelGroups.Count];
		int[] ccfModelMap = new int[this.CcfModels.Count];
		int[] etColumnHeaderMap = new int[this.Collection28.Count];
		int[] etBranchMap = new int[this.Blocks.Count];
		int[] consequenceMap = new int[this.Collection30.Count];
		int[] markovModelGroupMap = new int[this.Collection31.Count];
		int[] markovModelMap = new int[this.MarkovModels.Count];
		int[] pseudoGateMap = new int[this.Collection33.Count];
		int[] pseudoEventMap = new int[this.Collection34.Count];
		int[] pseudoModelMap = new int[this.Collection35.Count];
		int[] rbdPseudoGateMap = new int[this.Collection36.Count];
		int[] rbdPseudoEventMap = new int[this.Collection37.Count];
		int[] growthSetMap = new int[this.Collection38.Count];
		int[] growthSetTypeMap = new int[this.Collection39.Count];
		int[] allocationBlockMap = new int[this.AllocationBlocks.Count];
		int[] ssaClassificationMap = new int[this.Collection41.Count];
		int[] ssaDetectionMethodMap = new int[this.Bridges.Count];
		int[] ssaDetectionMethodTypeMap = new int[this.Collection43.Count];
		int[] ssaDocumentMap = new int[this.Collection44.Count];
		int[] ssaDocumentGroupMap = new int[this.Collection45.Count];
		int[] ssaEffectMap = new int[this.Branches.Count];
		int[] ssaEffectTypeMap = new int[this.Collection47.Count];
		int[] ssaEnvironmentMap = new int[this.Collection48.Count];
		int[] ssaFailureMap = new int[this.Collection49.Count];
		int[] ssaFunctionMap = new int[this.Collection50.Count];
		int[] ssaPhaseMap = new int[this.Collection51.Count];
		int[] ssaPhraseMap = new int[this.Collection52.Count];
		int[] ssaPhraseTypeMap = new int[this.Collection53.Count];
		// Called after the maps are sized and before any marker field is read. The Rbd passes and
		// all compaction loops below work on the list state it leaves.
		this.Validate(slotList, true, true, false, false);
		// First Rbd pass: a connection is marked for removal (Priority = 1) when either end
		// references a block with nonzero Margin, a repeat block with nonzero Flags, or a node
		// with nonzero Rank. It runs before promotion, so a connection to a repeat that is
		// promoted below still has Priority 0 and is later redirected rather than removed.
		for (int j = 0; j < this.Collection6.Count; j++)
		{
			SectionLayout sectionLayout = this.GetRbdConnection(j);
			// Only these three reference kinds are checked. An end of any other Kind leaves
			// Priority as it is.
			if (sectionLayout.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
			{
				ComponentRecord componentRecord = this.GetRbdBlock(sectionLayout.PrimaryReference.Index);
				if (componentRecord.Margin != 0)
				{
					sectionLayout.Priority = 1;
				}
			}
			else if (sectionLayout.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
			{
				SeriesItem seriesItem = this.GetRbdRepeatBlock(sectionLayout.PrimaryReference.Index);
				if (seriesItem.Flags != 0)
				{
					sectionLayout.Priority = 1;
				}
			}
			else if (sectionLayout.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE)
			{
				CurveItem curveItem = this.GetRbdNode(sectionLayout.PrimaryReference.Index);
				if (curveItem.Rank != 0)
				{
					sectionLayout.Priority = 1;
				}
			}
			// The secondary end is checked on its own, so either end alone is enough to mark the
			// connection. Nothing in this loop ever sets Priority back to 0.
			if (sectionLayout.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
			{
				ComponentRecord componentRecord = this.GetRbdBlock(sectionLayout.SecondaryReference.Index);
				if (componentRecord.Margin != 0)
				{
					sectionLayout.Priority = 1;
				}
			}
			else if (sectionLayout.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
			{
				SeriesItem seriesItem = this.GetRbdRepeatBlock(sectionLayout.SecondaryReference.Index);
				if (seriesItem.Flags != 0)
				{
					sectionLayout.Priority = 1;
				}
			}
			else if (sectionLayout.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE)
			{
				CurveItem curveItem = this.GetRbdNode(sectionLayout.SecondaryReference.Index);
				if (curveItem.Rank != 0)
				{
					sectionLayout.Priority = 1;
				}
			}
		}
		// Promotion pass: a block marked with Margin 1 that still has a live repeat (Flags 0,
		// ParentId pointing at it) takes over that repeat's depth, start range, height and width,
		// and the repeat is flagged for removal. Example: block 5 with live repeats 0 and 3 takes
		// repeat 0's values, and repeat 3 stays a repeat of block 5.
		for (int k = 0; k < this.CategoryLinkRecords.Count; k++)
		{
			SeriesItem seriesItem = this.GetRbdRepeatBlock(k);
			// ParentId is used directly as an index into the block list, so it must be an old,
			// pre-compaction block index at this point.
			ComponentRecord componentRecord = this.GetRbdBlock(seriesItem.ParentId);
			if (componentRecord.Margin == 1 && seriesItem.Flags == 0)
			{
				componentRecord.Depth = seriesItem.SortOrder;
				// StartRange is filled through CopyFrom on the block's existing object instead of
				// being reassigned.
				componentRecord.StartRange.CopyFrom(seriesItem.Options);
				componentRecord.Height = seriesItem.Height;
				componentRecord.Width = seriesItem.Width;
				// Margin 2 marks a promoted block. It no longer equals 1, which stops a second
				// repeat from being promoted into the same block, and the later reset pass turns
				// it back to 0.
				componentRecord.Margin = 2;
				seriesItem.Flags = 1;
			}
		}
		// Redirect pass: connections still at Priority 0 that point at a repeat now flagged 1 are
		// moved to that repeat's parent block, which now carries the repeat's geometry. A repeat
		// already flagged before this method caused its connections to be marked in the first
		// pass, so only repeats flagged by promotion are redirected here.
		for (int j = 0; j < this.Collection6.Count; j++)
		{
			SectionLayout sectionLayout = this.GetRbdConnection(j);
			if (sectionLayout.Priority == 0)
			{
				if (sectionLayout.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
				{
					SeriesItem seriesItem = this.GetRbdRepeatBlock(sectionLayout.PrimaryReference.Index);
					if (seriesItem.Flags == 1)
					{
						sectionLayout.PrimaryReference.Kind = FaultTreeModel.ObjectType.RBDBLOCK;
						// This is the parent's old block index. Block positions shift during
						// compaction, and the block map built there records the shift.
						sectionLayout.PrimaryReference.Index = seriesItem.ParentId;
					}
				}
				if (sectionLayout.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
				{
					SeriesItem seriesItem = this.GetRbdRepeatBlock(sectionLayout.SecondaryReference.Index);
					if (seriesItem.Flags == 1)
					{
						sectionLayout.SecondaryReference.Kind = FaultTreeModel.ObjectType.RBDBLOCK;
						sectionLayout.SecondaryReference.Index = seriesItem.ParentId;
					}
				}
			}
		}
		// Promoted blocks go from Margin 2 back to 0 so that Rbd block compaction keeps them.
		// Blocks still at Margin 1 had no live repeat and are removed along with any other nonzero
		// Margin.
		for (int j = 0; j < this.RbdBlocks.Count; j++)
		{
			ComponentRecord componentRecord = this.GetRbdBlock(j);
			if (componentRecord.Margin == 2)
			{
				componentRecord.Margin = 0;
			}
		}


		// Each map starts as the identity, j -> j. The compaction loops below write every slot of
		// each map again, with the new position or -1.
		for (int j = 0; j < this.FailureModels.Count; j++)
		{
			failureModelMap[j] = j;
		}
		for (int j = 0; j < this.GenericParameters.Count; j++)
		{
			genericParameterMap[j] = j;
		}
		for (int j = 0; j < this.Collection2.Count; j++)
		{
			genericDataGroupMap[j] = j;
		}
		for (int j = 0; j < this.RbdBlocks.Count; j++)
		{
			rbdBlockMap[j] = j;
		}
		for (int j = 0; j < this.CategoryLinkRecords.Count; j++)
		{
			rbdRepeatBlockMap[j] = j;
		}
		for (int j = 0; j < this.Collection5.Count; j++)
		{
			rbdNodeMap[j] = j;
		}
		for (int j = 0; j < this.Collection6.Count; j++)
		{
			rbdConnectionMap[j] = j;
		}
		for (int j = 0; j < this.Collection7.Count; j++)
		{
			rbdLabelMap[j] = j;
		}
		for (int j = 0; j < this.Collection8.Count; j++)
		{
			libraryBitmapMap[j] = j;
		}
		for (int j = 0; j < this.Collection9.Count; j++)
		{
			libraryBitmapTypeMap[j] = j;
		}
		for (int j = 0; j < this.Collection10.Count; j++)
		{
			pdBlockMap[j] = j;
		}
		for (int j = 0; j < this.Collection12.Count; j++)
		{
			pdDeratingMap[j] = j;
		}
		for (int j = 0; j < this.Collection11.Count; j++)
		{
			pdUserDefaultMap[j] = j;
		}
		for (int j = 0; j < this.Collection13.Count; j++)
		{
			pdTaskMap[j] = j;
		}
		for (int j = 0; j < this.FmBlocks.Count; j++)
		{
			fmBlockMap[j] = j;
		}
		for (int j = 0; j < this.FmModes.Count; j++)
		{
			fmModeMap[j] = j;
		}
		for (int j = 0; j < this.Collection16.Count; j++)
		{
			fmSeverityMap[j] = j;
		}
		for (int j = 0; j < this.Collection17.Count; j++)
		{
			fmApportMap[j] = j;
		}
		for (int j = 0; j < this.Collection18.Count; j++)
		{
			fmPhraseMap[j] = j;
		}
		for (int j = 0; j < this.Gates.Count; j++)
		{
			gateMap[j] = j;
		}
		for (int j = 0; j < this.Cells.Count; j++)
		{
			primaryEventMap[j] = j;
		}
		for (int j = 0; j < this.Collection21.Count; j++)
		{
			ftLabelMap[j] = j;
		}
		for (int j = 0; j < this.Anchors.Count; j++)
		{
			etLabelMap[j] = j;
		}
		for (int j = 0; j < this.Collection23.Count; j++)
		{
			weibullSetMap[j] = j;
		}
		for (int j = 0; j < this.Bundles.Count; j++)
		{
			weibullSetTypeMap[j] = j;
		}
		for (int j = 0; j < this.Collection38.Count; j++)
		{
			growthSetMap[j] = j;
		}
		for (int j = 0; j < this.Collection39.Count; j++)
		{
			growthSetTypeMap[j] = j;
		}
		for (int j = 0; j < this.AllocationBlocks.Count; j++)
		{
			allocationBlockMap[j] = j;
		}
		for (int j = 0; j < this.BranchRecords.Count; j++)
		{
			primaryEventGroupMap[j] = j;
		}
		for (int j = 0; j < this.CcfModelGroups.Count; j++)
		{
			ccfModelGroupMap[j] = j;
		}
		for (int j = 0; j < this.CcfModels.Count; j++)
		{
			ccfModelMap[j] = j;
		}
		for (int j = 0; j < this.Collection28.Count; j++)
		{
			etColumnHeaderMap[j] = j;
		}
		for (int j = 0; j < this.Blocks.Count; j++)
		{
			etBranchMap[j] = j;
		}
		for (int j = 0; j < this.Collection30.Count; j++)
		{
			consequenceMap[j] = j;
		}
		for (int j = 0; j < this.Collection31.Count; j++)
		{
			markovModelGroupMap[j] = j;
		}
		for (int j = 0; j < this.MarkovModels.Count; j++)
		{
			markovModelMap[j] = j;
		}
		for (int j = 0; j < this.Collection33.Count; j++)
		{
			pseudoGateMap[j] = j;
		}
		for (int j = 0; j < this.Collection34.Count; j++)
		{
			pseudoEventMap[j] = j;
		}
		for (int j = 0; j < this.Collection35.Count; j++)
		{
			pseudoModelMap[j] = j;
		}
		for (int j = 0; j < this.Collection36.Count; j++)
		{
			rbdPseudoGateMap[j] = j;
		}
		for (int j = 0; j < this.Collection37.Count; j++)
		{
			rbdPseudoEventMap[j] = j;
		}
		for (int j = 0; j < this.Collection41.Count; j++)
		{
			ssaClassificationMap[j] = j;
		}
		for (int j = 0; j < this.Bridges.Count; j++)
		{
			ssaDetectionMethodMap[j] = j;
		}
		for (int j = 0; j < this.Collection43.Count; j++)
		{
			ssaDetectionMethodTypeMap[j] = j;
		}
		for (int j = 0; j < this.Collection44.Count; j++)
		{
			ssaDocumentMap[j] = j;
		}
		for (int j = 0; j < this.Collection45.Count; j++)
		{
			ssaDocumentGroupMap[j] = j;
		}
		for (int j = 0; j < this.Branches.Count; j++)
		{
			ssaEffectMap[j] = j;
		}
		for (int j = 0; j < this.Collection47.Count; j++)
		{
			ssaEffectTypeMap[j] = j;
		}
		for (int j = 0; j < this.Collection48.Count; j++)
		{
			ssaEnvironmentMap[j] = j;
		}
		for (int j = 0; j < this.Collection49.Count; j++)
		{
			ssaFailureMap[j] = j;
		}
		for (int j = 0; j < this.Collection50.Count; j++)
		{
			ssaFunctionMap[j] = j;
		}
		for (int j = 0; j < this.Collection51.Count; j++)
		{
			ssaPhaseMap[j] = j;
		}
		for (int j = 0; j < this.Collection52.Count; j++)
		{
			ssaPhraseMap[j] = j;
		}
		for (int j = 0; j < this.Collection53.Count; j++)
		{
			ssaPhraseTypeMap[j] = j;
		}
		// Every list below is compacted the same stable, in-place way. An entry whose marker is 0
		// is copied down to the cursor i and gets map[j] = i; any other value gives map[j] = -1.
		// Reading j before writing i works because i never passes j. Example: markers 0,1,0,0,1
		// give map 0,-1,1,2,-1 and a list of 3.
		i = 0;
		for (int j = 0; j < this.BranchRecords.Count; j++)
		{
			TreeItem2 treeItem2 = this.GetPrimaryEventGroup(j);
			if (treeItem2.ImageIndex == 0)
			{
				// The i != j test skips self-assignment for the leading run in which nothing has
				// been removed yet.
				if (i != j)
				{
					this.BranchRecords[i] = this.BranchRecords[j];
				}
				primaryEventGroupMap[j] = i;
				i++;
			}
			else
			{
				primaryEventGroupMap[j] = -1;
			}
		}
		// Count - i is the number of removed entries. When nothing was removed it is 0, and
		// RemoveRange removes nothing.
		this.BranchRecords.RemoveRange(i, this.BranchRecords.Count - i);
		i = 0;
		// GetCcfModelGroup entries are removed when Version is nonzero. The cursor is reset first
		// so this list's new positions start at 0.
		for (int j = 0; j < this.CcfModelGroups.Count; j++)
		{
			ProjectItem projectItem = this.GetCcfModelGroup(j);
			if (projectItem.Version == 0)
			{
				if (i != j)
				{
					this.CcfModelGroups[i] = this.CcfModelGroups[j];
				}
				ccfModelGroupMap[j] = i;
				i++;
			}
			else
			{
				ccfModelGroupMap[j] = -1;
			}
		}
		this.CcfModelGroups.RemoveRange(i, this.CcfModelGroups.Count - i);
		i = 0;
		// GetCcfModel entries use SortOrder as the marker.
		for (int j = 0; j < this.CcfModels.Count; j++)
		{
			ComponentSpec componentSpec = this.GetCcfModel(j);
			if (componentSpec.SortOrder == 0)
			{
				if (i != j)
				{
					this.CcfModels[i] = this.CcfModels[j];
				}
				ccfModelMap[j] = i;
				i++;
			}
			else
			{
				ccfModelMap[j] = -1;
			}
		}
		this.CcfModels.RemoveRange(i, this.CcfModels.Count - i);
		i = 0;
		// Collection28, read through GetEtColumnHeader, uses Order as the marker.
		for (int j = 0; j < this.Collection28.Count; j++)
		{
			EventSequence eventSequence = this.GetEtColumnHeader(j);
			if (eventSequence.Order == 0)
			{
				if (i != j)
				{
					this.Collection28[i] = this.Collection28[j];
				}
				etColumnHeaderMap[j] = i;
				i++;
			}
			else
			{
				etColumnHeaderMap[j] = -1;
			}
		}
		this.Collection28.RemoveRange(i, this.Collection28.Count - i);
		i = 0;
		// Entries read through GetEtBranch are stored in Blocks and use the Count field as the
		// marker.
		for (int j = 0; j < this.Blocks.Count; j++)
		{
			EventNode eventNode = this.GetEtBranch(j);
			if (eventNode.Count == 0)
			{
				if (i != j)
				{
					this.Blocks[i] = this.Blocks[j];
				}
				etBranchMap[j] = i;
				i++;
			}
			else
			{
				etBranchMap[j] = -1;
			}
		}
		this.Blocks.RemoveRange(i, this.Blocks.Count - i);
		i = 0;
		// Collection30, read through GetConsequence, also tests Count, kept only when it is 0.
		for (int j = 0; j < this.Collection30.Count; j++)
		{
			ItemSettings itemSettings = this.GetConsequence(j);
			if (itemSettings.Count == 0)
			{
				if (i != j)
				{
					this.Collection30[i] = this.Collection30[j];
				}
				consequenceMap[j] = i;
				i++;
			}
			else
			{
				consequenceMap[j] = -1;
			}
		}
		this.Collection30.RemoveRange(i, this.Collection30.Count - i);
		i = 0;
		// Collection31, read through GetMarkovModelGroup, uses Rank as the marker.
		for (int j = 0; j < this.Collection31.Count; j++)
		{
			TreeItemData2 treeItemData2 = this.GetMarkovModelGroup(j);
			if (treeItemData2.Rank == 0)
			{
				if (i != j)
				{
					this.Collection31[i] = this.Collection31[j];
				}
				markovModelGroupMap[j] = i;
				i++;
			}
			else
			{
				markovModelGroupMap[j] = -1;
			}
		}
		this.Collection31.RemoveRange(i, this.Collection31.Count - i);
		i = 0;
		// MarkovModels use Position as the marker.
		for (int j = 0; j < this.MarkovModels.Count; j++)
		{
			MarkovModel markovModel = this.GetMarkovModel(j);
			if (markovModel.Position == 0)
			{
				if (i != j)
				{
					this.MarkovModels[i] = this.MarkovModels[j];
				}
				markovModelMap[j] = i;
				i++;
			}
			else
			{
				markovModelMap[j] = -1;
			}
		}
		this.MarkovModels.RemoveRange(i, this.MarkovModels.Count - i);
		i = 0;
		// FailureModels use Priority as the marker. Its map is the first one passed to
		// RemapIndices below.
		for (int j = 0; j < this.FailureModels.Count; j++)
		{
			RuleGroup ruleGroup = this.GetFailureModel(j);
			if (ruleGroup.Priority == 0)
			{
				if (i != j)
				{
					this.FailureModels[i] = this.FailureModels[j];
				}
				failureModelMap[j] = i;
				i++;
			}
			else
			{
				failureModelMap[j] = -1;
			}
		}
		this.FailureModels.RemoveRange(i, this.FailureModels.Count - i);
		i = 0;
		// GenericParameters use Decimals as the marker, so any nonzero Decimals drops the entry.
		for (int j = 0; j < this.GenericParameters.Count; j++)
		{
			ReliabilityParameter parameter = this.GetGenericParameter(j);
			if (parameter.Decimals == 0)
			{
				if (i != j)
				{
					this.GenericParameters[i] = this.GenericParameters[j];
				}
				genericParameterMap[j] = i;
				i++;
			}
			else
			{
				genericParameterMap[j] = -1;
			}
		}
		this.GenericParameters.RemoveRange(i, this.GenericParameters.Count - i);
		i = 0;
		// Collection2, read through GetGenericDataGroup, uses ImageIndex as the marker.
		for (int j = 0; j < this.Collection2.Count; j++)
		{
			TreeEntry treeEntry = this.GetGenericDataGroup(j);
			if (treeEntry.ImageIndex == 0)
			{
				if (i != j)
				{
					this.Collection2[i] = this.Collection2[j];
				}
				genericDataGroupMap[j] = i;
				i++;
			}
			else
			{
				genericDataGroupMap[j] = -1;
			}
		}
		this.Collection2.RemoveRange(i, this.Collection2.Count - i);
		i = 0;
		// Rbd blocks: promoted blocks were reset to Margin 0 and stay. Blocks at Margin 1 or any
		// other nonzero Margin are dropped, and their connections were already marked in the first
		// pass.
		for (int j = 0; j < this.RbdBlocks.Count; j++)
		{
			ComponentRecord componentRecord = this.GetRbdBlock(j);
			if (componentRecord.Margin == 0)
			{
				if (i != j)
				{
					this.RbdBlocks[i] = this.RbdBlocks[j];
				}
				rbdBlockMap[j] = i;
				i++;
			}
			else
			{
				rbdBlockMap[j] = -1;
			}
		}
		this.RbdBlocks.RemoveRange(i, this.RbdBlocks.Count - i);
		i = 0;
		// Repeat blocks promoted into their parent now have Flags 1 and drop out, along with any
		// flagged before the call. Their Priority-0 connections already point at the parent block.
		for (int j = 0; j < this.CategoryLinkRecords.Count; j++)
		{
			SeriesItem seriesItem = this.GetRbdRepeatBlock(j);
			if (seriesItem.Flags == 0)
			{
				if (i != j)
				{
					this.CategoryLinkRecords[i] = this.CategoryLinkRecords[j];
				}
				rbdRepeatBlockMap[j] = i;
				i++;
			}
			else
			{
				rbdRepeatBlockMap[j] = -1;
			}
		}
		this.CategoryLinkRecords.RemoveRange(i, this.CategoryLinkRecords.Count - i);
		i = 0;
		// Collection5, read through GetRbdNode, uses Rank as the marker, the same field the first
		// Rbd pass tested on connection ends.
		for (int j = 0; j < this.Collection5.Count; j++)
		{
			CurveItem curveItem = this.GetRbdNode(j);
			if (curveItem.Rank == 0)
			{
				if (i != j)
				{
					this.Collection5[i] = this.Collection5[j];
				}
				rbdNodeMap[j] = i;
				i++;
			}
			else
			{
				rbdNodeMap[j] = -1;
			}
		}
		this.Collection5.RemoveRange(i, this.Collection5.Count - i);
		i = 0;
		// Connections marked in the first pass are dropped, including those attached to a block
		// that promotion later refilled. The only connections left on a promoted block are the
		// ones redirected from its promoted repeat.
		for (int j = 0; j < this.Collection6.Count; j++)
		{
			SectionLayout sectionLayout = this.GetRbdConnection(j);
			if (sectionLayout.Priority == 0)
			{
				if (i != j)
				{
					this.Collection6[i] = this.Collection6[j];
				}
				rbdConnectionMap[j] = i;
				i++;
			}
			else
			{
				rbdConnectionMap[j] = -1;
			}
		}
		this.Collection6.RemoveRange(i, this.Collection6.Count - i);
		i = 0;
		// Collection7, read through GetRbdLabel, uses Priority as the marker.
		for (int j = 0; j < this.Collection7.Count; j++)
		{
			TextAnnotation textAnnotation = this.GetRbdLabel(j);
			if (textAnnotation.Priority == 0)
			{
				if (i != j)
				{
					this.Collection7[i] = this.Collection7[j];
				}
				rbdLabelMap[j] = i;
				i++;
			}
			else
			{
				rbdLabelMap[j] = -1;
			}
		}
		this.Collection7.RemoveRange(i, this.Collection7.Count - i);
		i = 0;
		// Collection8, read through GetLibraryBitmap, uses Sequence as the marker.
		for (int j = 0; j < this.Collection8.Count; j++)
		{
			ImageItem imageItem = this.GetLibraryBitmap(j);
			if (imageItem.Sequence == 0)
			{
				if (i != j)
				{
					this.Collection8[i] = this.Collection8[j];
				}
				libraryBitmapMap[j] = i;
				i++;
			}
			else
			{
				libraryBitmapMap[j] = -1;
			}
		}
		this.Collection8.RemoveRange(i, this.Collection8.Count - i);
		i = 0;
		// Collection9, read through GetLibraryBitmapType, uses Order as the marker.
		for (int j = 0; j < this.Collection9.Count; j++)
		{
			TreeItem treeItem = this.GetLibraryBitmapType(j);
			if (treeItem.Order == 0)
			{
				if (i != j)
				{
					this.Collection9[i] = this.Collection9[j];
				}
				libraryBitmapTypeMap[j] = i;
				i++;
			}
			else
			{
				libraryBitmapTypeMap[j] = -1;
			}
		}
		this.Collection9.RemoveRange(i, this.Collection9.Count - i);
		i = 0;
		// Collection10 entries are read through GetPdBlock as RbdBlock values and use Index as the
		// marker.
		for (int j = 0; j < this.Collection10.Count; j++)
		{
			RbdBlock rbdBlock = this.GetPdBlock(j);
			if (rbdBlock.Index == 0)
			{
				if (i != j)
				{
					this.Collection10[i] = this.Collection10[j];
				}
				pdBlockMap[j] = i;
				i++;
			}
			else
			{
				pdBlockMap[j] = -1;
			}
		}
		this.Collection10.RemoveRange(i, this.Collection10.Count - i);
		i = 0;
		// Collection12, read through GetPdDerating, uses Order as the marker.
		for (int j = 0; j < this.Collection12.Count; j++)
		{
			StressItem stressItem = this.GetPdDerating(j);
			if (stressItem.Order == 0)
			{
				if (i != j)
				{
					this.Collection12[i] = this.Collection12[j];
				}
				pdDeratingMap[j] = i;
				i++;
			}
			else
			{
				pdDeratingMap[j] = -1;
			}
		}
		this.Collection12.RemoveRange(i, this.Collection12.Count - i);
		i = 0;
		// Collection13, read through GetPdTask, uses Flag. It is compacted before Collection11,
		// though the map arrays were declared in the other order; each map covers only its own
		// list.
		for (int j = 0; j < this.Collection13.Count; j++)
		{
			PdTask pdTask = this.GetPdTask(j);
			if (pdTask.Flag == 0)
			{
				if (i != j)
				{
					this.Collection13[i] = this.Collection13[j];
				}
				pdTaskMap[j] = i;
				i++;
			}
			else
			{
				pdTaskMap[j] = -1;
			}
		}
		this.Collection13.RemoveRange(i, this.Collection13.Count - i);
		i = 0;
		// Collection11, read through GetPdUserDefault, uses Flag as the marker.
		for (int j = 0; j < this.Collection11.Count; j++)
		{
			PdUserDefault userDefault = this.GetPdUserDefault(j);
			if (userDefault.Flag == 0)
			{
				if (i != j)
				{
					this.Collection11[i] = this.Collection11[j];
				}
				pdUserDefaultMap[j] = i;
				i++;
			}
			else
			{
				pdUserDefaultMap[j] = -1;
			}
		}
		this.Collection11.RemoveRange(i, this.Collection11.Count - i);
		i = 0;
		// FmBlocks use Group as the marker.
		for (int j = 0; j < this.FmBlocks.Count; j++)
		{
			ModelData modelData = this.GetFmBlock(j);
			if (modelData.Group == 0)
			{
				if (i != j)
				{
					this.FmBlocks[i] = this.FmBlocks[j];
				}
				fmBlockMap[j] = i;
				i++;
			}
			else
			{
				fmBlockMap[j] = -1;
			}
		}
		this.FmBlocks.RemoveRange(i, this.FmBlocks.Count - i);
		i = 0;
		// FmModes use Flag as the marker.
		for (int j = 0; j < this.FmModes.Count; j++)
		{
			FmMode fmMode = this.GetFmMode(j);
			if (fmMode.Flag == 0)
			{
				if (i != j)
				{
					this.FmModes[i] = this.FmModes[j];
				}
				fmModeMap[j] = i;
				i++;
			}
			else
			{
				fmModeMap[j] = -1;
			}
		}
		this.FmModes.RemoveRange(i, this.FmModes.Count - i);
		i = 0;
		// Collection16, read through GetFmSeverity, uses Index as the marker.
		for (int j = 0; j < this.Collection16.Count; j++)
		{
			ReportNode reportNode = this.GetFmSeverity(j);
			if (reportNode.Index == 0)
			{
				if (i != j)
				{
					this.Collection16[i] = this.Collection16[j];
				}
				fmSeverityMap[j] = i;
				i++;
			}
			else
			{
				fmSeverityMap[j] = -1;
			}
		}
		this.Collection16.RemoveRange(i, this.Collection16.Count - i);
		i = 0;
		// Collection17, read through GetFmApPort, uses Level and fills fmApportMap.
		for (int j = 0; j < this.Collection17.Count; j++)
		{
			ItemGroup itemGroup = this.GetFmApPort(j);
			if (itemGroup.Level == 0)
			{
				if (i != j)
				{
					this.Collection17[i] = this.Collection17[j];
				}
				fmApportMap[j] = i;
				i++;
			}
			else
			{
				fmApportMap[j] = -1;
			}
		}
		this.Collection17.RemoveRange(i, this.Collection17.Count - i);
		i = 0;
		// Collection18, read through GetFmPhrase, uses Order as the marker.
		for (int j = 0; j < this.Collection18.Count; j++)
		{
			DescriptionEntry descriptionEntry = this.GetFmPhrase(j);
			if (descriptionEntry.Order == 0)
			{
				if (i != j)
				{
					this.Collection18[i] = this.Collection18[j];
				}
				fmPhraseMap[j] = i;
				i++;
			}
			else
			{
				fmPhraseMap[j] = -1;
			}
		}
		this.Collection18.RemoveRange(i, this.Collection18.Count - i);
		i = 0;
		// Gates use Offset as the marker.
		for (int j = 0; j < this.Gates.Count; j++)
		{
			LogicGate logicGate = this.GetGate(j);
			if (logicGate.Offset == 0)
			{
				if (i != j)
				{
					this.Gates[i] = this.Gates[j];
				}
				gateMap[j] = i;
				i++;
			}
			else
			{
				gateMap[j] = -1;
			}
		}
		this.Gates.RemoveRange(i, this.Gates.Count - i);
		i = 0;
		// Cells, read through GetPrimaryEvent, use Weight as the marker and fill primaryEventMap.
		for (int j = 0; j < this.Cells.Count; j++)
		{
			EventData eventData = this.GetPrimaryEvent(j);
			if (eventData.Weight == 0)
			{
				if (i != j)
				{
					this.Cells[i] = this.Cells[j];
				}
				primaryEventMap[j] = i;
				i++;
			}
			else
			{
				primaryEventMap[j] = -1;
			}
		}
		this.Cells.RemoveRange(i, this.Cells.Count - i);
		i = 0;
		// Collection21, read through GetFtLabel, uses Layer as the marker.
		for (int j = 0; j < this.Collection21.Count; j++)
		{
			Annotation3 annotation3 = this.GetFtLabel(j);
			if (annotation3.Layer == 0)
			{
				if (i != j)
				{
					this.Collection21[i] = this.Collection21[j];
				}
				ftLabelMap[j] = i;
				i++;
			}
			else
			{
				ftLabelMap[j] = -1;
			}
		}
		this.Collection21.RemoveRange(i, this.Collection21.Count - i);
		i = 0;
		// Anchors, read through GetEtLabel, use the sortIndex field as the marker.
		for (int j = 0; j < this.Anchors.Count; j++)
		{
			Annotation annotation = this.GetEtLabel(j);
			if (annotation.sortIndex == 0)
			{
				if (i != j)
				{
					this.Anchors[i] = this.Anchors[j];
				}
				etLabelMap[j] = i;
				i++;
			}
			else
			{
				etLabelMap[j] = -1;
			}
		}
		this.Anchors.RemoveRange(i, this.Anchors.Count - i);
		i = 0;
		// Collection23, read through GetWeibullSet, uses Sequence as the marker.
		for (int j = 0; j < this.Collection23.Count; j++)
		{
			WeibullAnalysis weibullAnalysis = this.GetWeibullSet(j);
			if (weibullAnalysis.Sequence == 0)
			{
				if (i != j)
				{
					this.Collection23[i] = this.Collection23[j];
				}
				weibullSetMap[j] = i;
				i++;
			}
			else
			{
				weibullSetMap[j] = -1;
			}
		}
		this.Collection23.RemoveRange(i, this.Collection23.Count - i);
		i = 0;
		// Bundles, read through GetWeibullSetType, use the level field as the marker.
		for (int j = 0; j < this.Bundles.Count; j++)
		{
			TreeEntry2 treeEntry2 = this.GetWeibullSetType(j);
			if (treeEntry2.level == 0)
			{
				if (i != j)
				{
					this.Bundles[i] = this.Bundles[j];
				}
				weibullSetTypeMap[j] = i;
				i++;
			}
			else
			{
				weibullSetTypeMap[j] = -1;
			}
		}
		this.Bundles.RemoveRange(i, this.Bundles.Count - i);
		i = 0;
		// Collection38, read through GetGrowthSet, uses Order as the marker.
		for (int j = 0; j < this.Collection38.Count; j++)
		{
			ReliabilityAnalysis reliabilityAnalysis = this.GetGrowthSet(j);
			if (reliabilityAnalysis.Order == 0)
			{
				if (i != j)
				{
					this.Collection38[i] = this.Collection38[j];
				}
				growthSetMap[j] = i;
				i++;
			}
			else
			{
				growthSetMap[j] = -1;
			}
		}
		this.Collection38.RemoveRange(i, this.Collection38.Count - i);
		i = 0;
		// Collection39, read through GetGrowthSetType, uses Position as the marker.
		for (int j = 0; j < this.Collection39.Count; j++)
		{
			LabelItem labelItem = this.GetGrowthSetType(j);
			if (labelItem.Position == 0)
			{
				if (i != j)
				{
					this.Collection39[i] = this.Collection39[j];
				}
				growthSetTypeMap[j] = i;
				i++;
			}
			else
			{
				growthSetTypeMap[j] = -1;
			}
		}
		this.Collection39.RemoveRange(i, this.Collection39.Count - i);
		i = 0;
		// AllocationBlocks use SampleCount as the marker. Only a SampleCount of exactly 0 keeps an
		// entry.
		for (int j = 0; j < this.AllocationBlocks.Count; j++)
		{
			EventParameters eventParameters = this.GetAllocationBlock(j);
			if (eventParameters.SampleCount == 0)
			{
				if (i != j)
				{
					this.AllocationBlocks[i] = this.AllocationBlocks[j];
				}
				allocationBlockMap[j] = i;
				i++;
			}
			else
			{
				allocationBlockMap[j] = -1;
			}
		}
		this.AllocationBlocks.RemoveRange(i, this.AllocationBlocks.Count - i);
		i = 0;
		// Collection33, read through GetPseudoGate, uses Priority as the marker.
		for (int j = 0; j < this.Collection33.Count; j++)
		{
			EventTreeBranch eventTreeBranch = this.GetPseudoGate(j);
			if (eventTreeBranch.Priority == 0)
			{
				if (i != j)
				{
					this.Collection33[i] = this.Collection33[j];
				}
				pseudoGateMap[j] = i;
				i++;
			}
			else
			{
				pseudoGateMap[j] = -1;
			}
		}
		this.Collection33.RemoveRange(i, this.Collection33.Count - i);
		i = 0;
		// Collection34, read through GetPseudoEvent, uses Count as the marker.
		for (int j = 0; j < this.Collection34.Count; j++)
		{
			FaultTreeNode faultTreeNode = this.GetPseudoEvent(j);
			if (faultTreeNode.Count == 0)
			{
				if (i != j)
				{
					this.Collection34[i] = this.Collection34[j];
				}
				pseudoEventMap[j] = i;
				i++;
			}
			else
			{
				pseudoEventMap[j] = -1;
			}
		}
		this.Collection34.RemoveRange(i, this.Collection34.Count - i);
		i = 0;
		// Collection35, read through GetPseudoModel, uses Count as the marker.
		for (int j = 0; j < this.Collection35.Count; j++)
		{
			Channel channel = this.GetPseudoModel(j);
			if (channel.Count == 0)
			{
				if (i != j)
				{
					this.Collection35[i] = this.Collection35[j];
				}
				pseudoModelMap[j] = i;
				i++;
			}
			else
			{
				pseudoModelMap[j] = -1;
			}
		}
		this.Collection35.RemoveRange(i, this.Collection35.Count - i);
		i = 0;
		// Collection36, read through GetRbdPseudoGate, uses Top as the marker.
		for (int j = 0; j < this.Collection36.Count; j++)
		{
			Block block = this.GetRbdPseudoGate(j);
			if (block.Top == 0)
			{
				if (i != j)
				{
					this.Collection36[i] = this.Collection36[j];
				}
				rbdPseudoGateMap[j] = i;
				i++;
			}
			else
			{
				rbdPseudoGateMap[j] = -1;
			}
		}
		this.Collection36.RemoveRange(i, this.Collection36.Count - i);
		i = 0;
		// Collection37, read through GetRbdPseudoEvent, uses Depth as the marker.
		for (int j = 0; j < this.Collection37.Count; j++)
		{
			BlockGroup blockGroup = this.GetRbdPseudoEvent(j);
			if (blockGroup.Depth == 0)
			{
				if (i != j)
				{
					this.Collection37[i] = this.Collection37[j];
				}
				rbdPseudoEventMap[j] = i;
				i++;
			}
			else
			{
				rbdPseudoEventMap[j] = -1;
			}
		}
		this.Collection37.RemoveRange(i, this.Collection37.Count - i);
		i = 0;
		// Collection41, read through GetSsaClassification, uses Version as the marker.
		for (int j = 0; j < this.Collection41.Count; j++)
		{
			CacheEntry cacheEntry = this.GetSsaClassification(j);
			if (cacheEntry.Version == 0)
			{
				if (i != j)
				{
					this.Collection41[i] = this.Collection41[j];
				}
				ssaClassificationMap[j] = i;
				i++;
			}
			else
			{
				ssaClassificationMap[j] = -1;
			}
		}
		this.Collection41.RemoveRange(i, this.Collection41.Count - i);
		i = 0;
		// Bridges, read through GetSsaDetectionMethod, use Level as the marker.
		for (int j = 0; j < this.Bridges.Count; j++)
		{
			ProjectTreeItem projectTreeItem = this.GetSsaDetectionMethod(j);
			if (projectTreeItem.Level == 0)
			{
				if (i != j)
				{
					this.Bridges[i] = this.Bridges[j];
				}
				ssaDetectionMethodMap[j] = i;
				i++;
			}
			else
			{
				ssaDetectionMethodMap[j] = -1;
			}
		}
		this.Bridges.RemoveRange(i, this.Bridges.Count - i);
		i = 0;
		// Collection43, read through GetSsaDetectionMethodType, uses Version as the marker.
		for (int j = 0; j < this.Collection43.Count; j++)
		{
			ItemRecord itemRecord = this.GetSsaDetectionMethodType(j);
			if (itemRecord.Version == 0)
			{
				if (i != j)
				{
					this.Collection43[i] = this.Collection43[j];
				}
				ssaDetectionMethodTypeMap[j] = i;
				i++;
			}
			else
			{
				ssaDetectionMethodTypeMap[j] = -1;
			}
		}
		this.Collection43.RemoveRange(i, this.Collection43.Count - i);
		i = 0;
		// Collection44, read through GetSsaDocument, uses Level as the marker.
		for (int j = 0; j < this.Collection44.Count; j++)
		{
			FolderItem folderItem = this.GetSsaDocument(j);
			if (folderItem.Level == 0)
			{
				if (i != j)
				{
					this.Collection44[i] = this.Collection44[j];
				}
				ssaDocumentMap[j] = i;
				i++;
			}
			else
			{
				ssaDocumentMap[j] = -1;
			}
		}
		this.Collection44.RemoveRange(i, this.Collection44.Count - i);
		i = 0;
		// Collection45, read through GetSsaDocumentGroup, uses Depth as the marker.
		for (int j = 0; j < this.Collection45.Count; j++)
		{
			TreeItemRecord treeItemRecord = this.GetSsaDocumentGroup(j);
			if (treeItemRecord.Depth == 0)
			{
				if (i != j)
				{
					this.Collection45[i] = this.Collection45[j];
				}
				ssaDocumentGroupMap[j] = i;
				i++;
			}
			else
			{
				ssaDocumentGroupMap[j] = -1;
			}
		}
		this.Collection45.RemoveRange(i, this.Collection45.Count - i);
		i = 0;
		// Branches, read through GetSsaEffect, use Rank as the marker.
		for (int j = 0; j < this.Branches.Count; j++)
		{
			IntervalItem intervalItem = this.GetSsaEffect(j);
			if (intervalItem.Rank == 0)
			{
				if (i != j)
				{
					this.Branches[i] = this.Branches[j];
				}
				ssaEffectMap[j] = i;
				i++;
			}
			else
			{
				ssaEffectMap[j] = -1;
			}
		}
		this.Branches.RemoveRange(i, this.Branches.Count - i);
		i = 0;
		// Collection47, read through GetSsaEffectType, uses Marked as the marker.
		for (int j = 0; j < this.Collection47.Count; j++)
		{
			SsaEffectType effectType = this.GetSsaEffectType(j);
			if (effectType.Marked == 0)
			{
				if (i != j)
				{
					this.Collection47[i] = this.Collection47[j];
				}
				ssaEffectTypeMap[j] = i;
				i++;
			}
			else
			{
				ssaEffectTypeMap[j] = -1;
			}
		}
		this.Collection47.RemoveRange(i, this.Collection47.Count - i);
		i = 0;
		// Collection48, read through GetSsaEnvironment, uses Rank as the marker.
		for (int j = 0; j < this.Collection48.Count; j++)
		{
			ScalarItem scalarItem = this.GetSsaEnvironment(j);
			if (scalarItem.Rank == 0)
			{
				if (i != j)
				{
					this.Collection48[i] = this.Collection48[j];
				}
				ssaEnvironmentMap[j] = i;
				i++;
			}
			else
			{
				ssaEnvironmentMap[j] = -1;
			}
		}
		this.Collection48.RemoveRange(i, this.Collection48.Count - i);
		i = 0;
		// Collection49, read through GetSsaFailure, uses Level as the marker.
		for (int j = 0; j < this.Collection49.Count; j++)
		{
			EventNode2 eventNode2 = this.GetSsaFailure(j);
			if (eventNode2.Level == 0)
			{
				if (i != j)
				{
					this.Collection49[i] = this.Collection49[j];
				}
				ssaFailureMap[j] = i;
				i++;
			}
			else
			{
				ssaFailureMap[j] = -1;
			}
		}
		this.Collection49.RemoveRange(i, this.Collection49.Count - i);
		i = 0;
		// Collection50, read through GetSsaFunction, uses SortOrder as the marker.
		for (int j = 0; j < this.Collection50.Count; j++)
		{
			ModelNodeData modelNodeData = this.GetSsaFunction(j);
			if (modelNodeData.SortOrder == 0)
			{
				if (i != j)
				{
					this.Collection50[i] = this.Collection50[j];
				}
				ssaFunctionMap[j] = i;
				i++;
			}
			else
			{
				ssaFunctionMap[j] = -1;
			}
		}
		this.Collection50.RemoveRange(i, this.Collection50.Count - i);
		i = 0;
		// Collection51, read through GetSsaPhase, uses the index field as the marker.
		for (int j = 0; j < this.Collection51.Count; j++)
		{
			ReportItem reportItem = this.GetSsaPhase(j);
			if (reportItem.index == 0)
			{
				if (i != j)
				{
					this.Collection51[i] = this.Collection51[j];
				}
				ssaPhaseMap[j] = i;
				i++;
			}
			else
			{
				ssaPhaseMap[j] = -1;
			}
		}
		this.Collection51.RemoveRange(i, this.Collection51.Count - i);
		i = 0;
		// Collection52, read through GetSsaPhrase, uses Level as the marker.
		for (int j = 0; j < this.Collection52.Count; j++)
		{
			NodeData nodeData = this.GetSsaPhrase(j);
			if (nodeData.Level == 0)
			{
				if (i != j)
				{
					this.Collection52[i] = this.Collection52[j];
				}
				ssaPhraseMap[j] = i;
				i++;
			}
			else
			{
				ssaPhraseMap[j] = -1;
			}
		}
		this.Collection52.RemoveRange(i, this.Collection52.Count - i);
		i = 0;
		// Collection53, read through GetSsaPhraseType, uses Depth. This is the last list compacted
		// before any map is handed on.
		for (int j = 0; j < this.Collection53.Count; j++)
		{
			TreeItemData treeItemData = this.GetSsaPhraseType(j);
			if (treeItemData.Depth == 0)
			{
				if (i != j)
				{
					this.Collection53[i] = this.Collection53[j];
				}
				ssaPhraseTypeMap[j] = i;
				i++;
			}
			else
			{
				ssaPhraseTypeMap[j] = -1;
			}
		}
		this.Collection53.RemoveRange(i, this.Collection53.Count - i);
		// RemapIndices is called only after every list is compacted, once per ObjectType, each
		// time with the map built from that list's original length, where -1 marks a dropped
		// entry. The connection ends redirected earlier still hold old block indices here.
		// Example: with blocks 0 to 5 and blocks 1 and 3 dropped, rbdBlockMap maps old 5 to 3.
		this.RemapIndices(FaultTreeModel.ObjectType.FAILUREMODEL, failureModelMap);
		this.RemapIndices(FaultTreeModel.ObjectType.GENERICPARAMETER, genericParameterMap);
		this.RemapIndices(FaultTreeModel.ObjectType.GENERICDATAGROUP, genericDataGroupMap);
		// The Rbd maps are passed together. Connection ends and repeat ParentId values were last
		// written with old indices, and these maps give their new positions.
		this.RemapIndices(FaultTreeModel.ObjectType.RBDBLOCK, rbdBlockMap);
		this.RemapIndices(FaultTreeModel.ObjectType.RBDREPEATBLOCK, rbdRepeatBlockMap);
		this.RemapIndices(FaultTreeModel.ObjectType.RBDNODE, rbdNodeMap);
		this.RemapIndices(FaultTreeModel.ObjectType.RBDCONNECTION, rbdConnectionMap);
		this.RemapIndices(FaultTreeModel.ObjectType.RBDLABEL, rbdLabelMap);
		this.RemapIndices(FaultTreeModel.ObjectType.LIBRARYBITMAP, libraryBitmapMap);
		this.RemapIndices(FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE, libraryBitmapTypeMap);
		this.RemapIndices(FaultTreeModel.ObjectType.GATE, gateMap);
		this.RemapIndices(FaultTreeModel.ObjectType.PRIMARYEVENT, primaryEventMap);
		this.RemapIndices(FaultTreeModel.ObjectType.FTLABEL, ftLabelMap);
		this.RemapIndices(FaultTreeModel.ObjectType.ETLABEL, etLabelMap);
		this.RemapIndices(FaultTreeModel.ObjectType.WEIBULLSET, weibullSetMap);
		this.RemapIndices(FaultTreeModel.ObjectType.WEIBULLSETTYPE, weibullSetTypeMap);
		this.RemapIndices(FaultTreeModel.ObjectType.PRIMARYEVENTGROUP, primaryEventGroupMap);
		this.RemapIndices(FaultTreeModel.ObjectType.CCFMODELGROUP, ccfModelGroupMap);
		this.RemapIndices(FaultTreeModel.ObjectType.CCFMODEL, ccfModelMap);
		this.RemapIndices(FaultTreeModel.ObjectType.ETCOLUMNHEADER, etColumnHeaderMap);
		this.RemapIndices(FaultTreeModel.ObjectType.ETBRANCH, etBranchMap);
		this.RemapIndices(FaultTreeModel.ObjectType.CONSEQUENCE, consequenceMap);
		this.RemapIndices(FaultTreeModel.ObjectType.MARKOVMODELGROUP, markovModelGroupMap);
		this.RemapIndices(FaultTreeModel.ObjectType.MARKOVMODEL, markovModelMap);
		this.RemapIndices(FaultTreeModel.ObjectType.PSEUDOGATE, pseudoGateMap);
		this.RemapIndices(FaultTreeModel.ObjectType.PSEUDOEVENT, pseudoEventMap);
		this.RemapIndices(FaultTreeModel.ObjectType.PSEUDOMODEL, pseudoModelMap);
		this.RemapIndices(FaultTreeModel.ObjectType.RBDPSEUDOGATE, rbdPseudoGateMap);
		this.RemapIndices(FaultTreeModel.ObjectType.RBDPSEUDOEVENT, rbdPseudoEventMap);
		// The Pd maps are passed in block, derating, task, user default order. Each map describes
		// only its own list, so none of them depends on another list's compaction.
		this.RemapIndices(FaultTreeModel.ObjectType.PDBLOCK, pdBlockMap);
		this.RemapIndices(FaultTreeModel.ObjectType.PDDERATING, pdDeratingMap);
		this.RemapIndices(FaultTreeModel.ObjectType.PDTASK, pdTaskMap);
		this.RemapIndices(FaultTreeModel.ObjectType.PDUSERDEFAULT, pdUserDefaultMap);
		this.RemapIndices(FaultTreeModel.ObjectType.FMBLOCK, fmBlockMap);
		this.RemapIndices(FaultTreeModel.ObjectType.FMMODE, fmModeMap);
		this.RemapIndices(FaultTreeModel.ObjectType.FMSEVERITY, fmSeverityMap);
		this.RemapIndices(FaultTreeModel.ObjectType.FMAPPORT, fmApportMap);
		this.RemapIndices(FaultTreeModel.ObjectType.FMPHRASE, fmPhraseMap);
		this.RemapIndices(FaultTreeModel.ObjectType.GROWTHSET, growthSetMap);
		this.RemapIndices(FaultTreeModel.ObjectType.GROWTHSETTYPE, growthSetTypeMap);
		this.RemapIndices(FaultTreeModel.ObjectType.ALLOCATIONBLOCK, allocationBlockMap);
		// The Ssa maps follow in the same order in which their lists were compacted above.
		this.RemapIndices(FaultTreeModel.ObjectType.SSACLASSIFICATION, ssaClassificationMap);
		this.RemapIndices(FaultTreeModel.ObjectType.SSADETECTIONMETHOD, ssaDetectionMethodMap);
		this.RemapIndices(FaultTreeModel.ObjectType.SSADETECTIONMETHODTYPE, ssaDetectionMethodTypeMap);
		this.RemapIndices(FaultTreeModel.ObjectType.SSADOCUMENT, ssaDocumentMap);
		this.RemapIndices(FaultTreeModel.ObjectType.SSADOCUMENTGROUP, ssaDocumentGroupMap);
		this.RemapIndices(FaultTreeModel.ObjectType.SSAEFFECT, ssaEffectMap);
		this.RemapIndices(FaultTreeModel.ObjectType.SSAEFFECTTYPE, ssaEffectTypeMap);
		this.RemapIndices(FaultTreeModel.ObjectType.SSAENVIRONMENT, ssaEnvironmentMap);
		this.RemapIndices(FaultTreeModel.ObjectType.SSAFAILURE, ssaFailureMap);
		this.RemapIndices(FaultTreeModel.ObjectType.SSAFUNCTION, ssaFunctionMap);
		this.RemapIndices(FaultTreeModel.ObjectType.SSAPHASE, ssaPhaseMap);
		this.RemapIndices(FaultTreeModel.ObjectType.SSAPHRASE, ssaPhraseMap);
		this.RemapIndices(FaultTreeModel.ObjectType.SSAPHRASETYPE, ssaPhraseTypeMap);
		// ClearCaches runs last, after every list has been compacted and every map passed to
		// RemapIndices.
		this.ClearCaches();
	}
}
