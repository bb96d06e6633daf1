/*
 * Finds which objects in the model point at a given object. It does this by scanning each of the
 * model's object collections and comparing chosen index fields against the target slot's Index,
 * picking the fields to compare by the slot's Kind. Each match comes back as a new ObjectSlot that
 * names the referring collection's kind, this model and the item's position. Two static predicates
 * sort ObjectType values into fixed sets. AddReference wraps one slot in a list and passes it,
 * with a cascade flag, to PruneUnreachable.
 */
using System;
using System.Windows.Forms;

internal partial class FaultTreeModel
{
	/// <summary>
	/// Builds a fresh list of slots for every item whose fields hold slot.Index in a position tied
	/// to slot.Kind. A filter of NULLOBJECT searches every collection. Any other filter searches
	/// only the collection of that kind, so a filter with no block below yields an empty list.
	/// Results come out in the fixed block order, and within a block by rising position i. Example:
	/// slot GATE index 3 with filter NULLOBJECT returns gates with a Gate entry 3, ET column
	/// headers with GateIndex 3, ET branches with LeftIndex 3, and FT labels with Index 3.
	/// </summary>
	public SlotList FindReferences(ObjectSlot slot, FaultTreeModel.ObjectType filter)
	{
		SlotList result;
		// An Index of -1 marks a slot with no object behind it. The method returns an empty list
		// at once instead of scanning, so the caller never gets null.
		if (slot.Index == -1)
		{
			result = new SlotList();
		}
		else
		{
			SlotList references = new SlotList();
			// Every block follows the same pattern. A found flag is set by several independent
			// field tests and is then checked once, so an item that matches on two fields is still
			// added only once. Since a slot has a single Kind, only the tests written for that
			// kind can fire.
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.RBDBLOCK)
			{
				for (int i = 0; i < this.RbdBlocks.Count; i++)
				{
					ComponentRecord item = this.GetRbdBlock(i);
					bool found = false;
					// An RBD block is matched through a different field for each kind of target:
					// Depth for RBDBLOCK, Index for FAILUREMODEL, ParentIndex for MARKOVMODEL,
					// Level for CCFMODEL and Repeat for LIBRARYBITMAP.
					if (slot.Kind == FaultTreeModel.ObjectType.RBDBLOCK && item.Depth == slot.Index)
					{
						found = true;
					}
					if (slot.Kind == FaultTreeModel.ObjectType.FAILUREMODEL && item.Index == slot.Index)
					{
						found = true;
					}
					if (slot.Kind == FaultTreeModel.ObjectType.MARKOVMODEL && item.ParentIndex == slot.Index)
					{
						found = true;
					}
					if (slot.Kind == FaultTreeModel.ObjectType.CCFMODEL && item.Level == slot.Index)
					{
						found = true;
					}
					if (slot.Kind == FaultTreeModel.ObjectType.LIBRARYBITMAP && item.Repeat == slot.Index)
					{
						found = true;
					}
					if (found)
					{
						// The last two arguments of ObjectSlot are -1 here and in most blocks.
						// Only the ET column header block passes a real sub-position.
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
			{
				for (int i = 0; i < this.CategoryLinkRecords.Count; i++)
				{
					SeriesItem item = this.GetRbdRepeatBlock(i);
					bool found = false;
					// Both SortOrder and ParentId are compared against an RBDBLOCK index. A match
					// on either one is enough, and a repeat block whose two fields both equal the
					// index is still listed once.
					if (slot.Kind == FaultTreeModel.ObjectType.RBDBLOCK && item.SortOrder == slot.Index)
					{
						found = true;
					}
					if (slot.Kind == FaultTreeModel.ObjectType.RBDBLOCK && item.ParentId == slot.Index)
					{
						found = true;
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.RBDREPEATBLOCK, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.RBDNODE)
			{
				// RBD nodes refer only to RBD blocks, through ParentId. Slots of any other kind
				// never match in this block.
				for (int i = 0; i < this.Collection5.Count; i++)
				{
					CurveItem item = this.GetRbdNode(i);
					bool found = false;
					if (slot.Kind == FaultTreeModel.ObjectType.RBDBLOCK && item.ParentId == slot.Index)
					{
						found = true;
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.RBDNODE, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.RBDLABEL)
			{
				for (int i = 0; i < this.Collection7.Count; i++)
				{
					TextAnnotation item = this.GetRbdLabel(i);
					bool found = false;
					// RBD labels match an RBDBLOCK slot through Index and a LIBRARYBITMAP slot
					// through GroupId.
					if (slot.Kind == FaultTreeModel.ObjectType.RBDBLOCK && item.Index == slot.Index)
					{
						found = true;
					}
					if (slot.Kind == FaultTreeModel.ObjectType.LIBRARYBITMAP && item.GroupId == slot.Index)
					{
						found = true;
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.RBDLABEL, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.GATE)
			{
				for (int i = 0; i < this.Gates.Count; i++)
				{
					LogicGate item = this.GetGate(i);
					bool found = false;
					// Entries are scanned back to front, and the loop does not stop at the first
					// hit. The order has no effect on the result. Each test also checks the
					// entry's own Kind, so gate 3 and primary event 3 are never confused with each
					// other.
					for (int j = item.GetEntryCount() - 1; j >= 0; j--)
					{
						GateNode entry = item.GetEntry(j);
						if (slot.Kind == FaultTreeModel.ObjectType.GATE && entry.Kind == LogicGate.EntryKind.Gate && entry.Index == slot.Index)
						{
							found = true;
						}
						if (slot.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT && entry.Kind == LogicGate.EntryKind.PrimaryEvent && entry.Index == slot.Index)
						{
							found = true;
						}
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.GATE, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.PRIMARYEVENTGROUP)
			{
				for (int i = 0; i < this.BranchRecords.Count; i++)
				{
					TreeItem2 item = this.GetPrimaryEventGroup(i);
					bool found = false;
					// Primary event groups are matched only against a slot of their own kind,
					// through Index. This links a group to another group.
					if (slot.Kind == FaultTreeModel.ObjectType.PRIMARYEVENTGROUP && item.Index == slot.Index)
					{
						found = true;
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.PRIMARYEVENTGROUP, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.CCFMODELGROUP)
			{
				for (int i = 0; i < this.CcfModelGroups.Count; i++)
				{
					ProjectItem item = this.GetCcfModelGroup(i);
					bool found = false;
					// CCF model groups compare Position against a CCFMODELGROUP slot. The next
					// block compares CCF models' Index against the same kind of slot.
					if (slot.Kind == FaultTreeModel.ObjectType.CCFMODELGROUP && item.Position == slot.Index)
					{
						found = true;
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.CCFMODELGROUP, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.CCFMODEL)
			{
				for (int i = 0; i < this.CcfModels.Count; i++)
				{
					ComponentSpec item = this.GetCcfModel(i);
					bool found = false;
					if (slot.Kind == FaultTreeModel.ObjectType.CCFMODELGROUP && item.Index == slot.Index)
					{
						found = true;
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.CCFMODEL, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.ETCOLUMNHEADER)
			{
				for (int i = 0; i < this.Collection28.Count; i++)
				{
					EventSequence item = this.GetEtColumnHeader(i);
					bool found = false;
					// itemIndex records the position of the last matching sequence item, because
					// later matches overwrite earlier ones. Example: if items 1 and 4 both carry
					// EventIndex 5 for slot PRIMARYEVENT 5, the result carries 4. A match made
					// only through item.Index (ETBRANCH) leaves it at -1.
					int itemIndex = -1;
					if (slot.Kind == FaultTreeModel.ObjectType.ETBRANCH && item.Index == slot.Index)
					{
						found = true;
					}
					// Every sequence item is checked against both PRIMARYEVENT (EventIndex) and
					// GATE (GateIndex). Only the test for the slot's own kind can succeed.
					for (int j = 0; j < item.GetItemCount(); j++)
					{
						SequenceItem sequenceItem = item.GetItem(j);
						if (slot.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT && sequenceItem.EventIndex == slot.Index)
						{
							found = true;
							itemIndex = j;
						}
						if (slot.Kind == FaultTreeModel.ObjectType.GATE && sequenceItem.GateIndex == slot.Index)
						{
							found = true;
							itemIndex = j;
						}
					}
					if (found)
					{
						// This is the only block that fills the fourth ObjectSlot argument, with
						// the matching item position found above.
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.ETCOLUMNHEADER, this, i, itemIndex, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.ETBRANCH)
			{
				for (int i = 0; i < this.Blocks.Count; i++)
				{
					EventNode item = this.GetEtBranch(i);
					bool found = false;
					// ET branches can point to other ET branches through three fields (GroupIndex,
					// ParentIndex, TopIndex), to a primary event through RightIndex, and to a gate
					// through LeftIndex.
					if (slot.Kind == FaultTreeModel.ObjectType.ETBRANCH && item.GroupIndex == slot.Index)
					{
						found = true;
					}
					if (slot.Kind == FaultTreeModel.ObjectType.ETBRANCH && item.ParentIndex == slot.Index)
					{
						found = true;
					}
					if (slot.Kind == FaultTreeModel.ObjectType.ETBRANCH && item.TopIndex == slot.Index)
					{
						found = true;
					}
					if (slot.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT && item.RightIndex == slot.Index)
					{
						found = true;
					}
					if (slot.Kind == FaultTreeModel.ObjectType.GATE && item.LeftIndex == slot.Index)
					{
						found = true;
					}
					// StateValues is read for the first StartupManager.DefaultPrecision positions,
					// so it must hold at least that many entries or the indexing throws. The kind
					// test sits inside the loop, so the loop runs whatever the slot kind is.
					for (int j = 0; j < StartupManager.DefaultPrecision; j++)
					{
						if (slot.Kind == FaultTreeModel.ObjectType.CONSEQUENCE && item.StateValues[j] == slot.Index)
						{
							found = true;
						}
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.CONSEQUENCE)
			{
				for (int i = 0; i < this.Collection30.Count; i++)
				{
					this.GetConsequence(i);
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.MARKOVMODELGROUP)
			{
				for (int i = 0; i < this.Collection31.Count; i++)
				{
					TreeItemData2 item = this.GetMarkovModelGroup(i);
					bool found = false;
					// Markov model groups match a slot of their own kind through Position. Markov
					// models in the next block match the same kind of slot through GroupIndex.
					if (slot.Kind == FaultTreeModel.ObjectType.MARKOVMODELGROUP && item.Position == slot.Index)
					{
						found = true;
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.MARKOVMODELGROUP, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.MARKOVMODEL)
			{
				for (int i = 0; i < this.MarkovModels.Count; i++)
				{
					MarkovModel item = this.GetMarkovModel(i);
					bool found = false;
					if (slot.Kind == FaultTreeModel.ObjectType.MARKOVMODELGROUP && item.GroupIndex == slot.Index)
					{
						found = true;
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.MARKOVMODEL, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.FAILUREMODEL)
			{
				for (int i = 0; i < this.FailureModels.Count; i++)
				{
					RuleGroup item = this.GetFailureModel(i);
					bool found = false;
					// A failure model matches a GENERICDATAGROUP slot through Index and a
					// WEIBULLSET slot through SourceIndex. A GENERICPARAMETER slot is matched
					// through any of its entries.
					if (slot.Kind == FaultTreeModel.ObjectType.GENERICDATAGROUP && item.Index == slot.Index)
					{
						found = true;
					}
					if (slot.Kind == FaultTreeModel.ObjectType.WEIBULLSET && item.SourceIndex == slot.Index)
					{
						found = true;
					}
					// The kind is tested before the entry loop, so entries are walked only for
					// GENERICPARAMETER slots. Any one entry whose Index equals slot.Index marks
					// the failure model.
					if (slot.Kind == FaultTreeModel.ObjectType.GENERICPARAMETER)
					{
						for (int j = 0; j < item.EntryCount(); j++)
						{
							RuleReference reference = item.GetEntry(j);
							if (reference.Index == slot.Index)
							{
								found = true;
							}
						}
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.FAILUREMODEL, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.GENERICPARAMETER)
			{
				for (int i = 0; i < this.GenericParameters.Count; i++)
				{
					ReliabilityParameter item = this.GetGenericParameter(i);
					bool found = false;
					// Generic parameters refer only to generic data groups, through Index.
					if (slot.Kind == FaultTreeModel.ObjectType.GENERICDATAGROUP && item.Index == slot.Index)
					{
						found = true;
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.GENERICPARAMETER, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.PRIMARYEVENT)
			{
				for (int i = 0; i < this.Cells.Count; i++)
				{
					EventData item = this.GetPrimaryEvent(i);
					bool found = false;
					// A primary event can be found through three parents: a failure model
					// (ParentIndex), a Markov model (TreeIndex) or a CCF model (Position).
					if (slot.Kind == FaultTreeModel.ObjectType.FAILUREMODEL && item.ParentIndex == slot.Index)
					{
						found = true;
					}
					if (slot.Kind == FaultTreeModel.ObjectType.MARKOVMODEL && item.TreeIndex == slot.Index)
					{
						found = true;
					}
					if (slot.Kind == FaultTreeModel.ObjectType.CCFMODEL && item.Position == slot.Index)
					{
						found = true;
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.PRIMARYEVENT, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.FTLABEL)
			{
				for (int i = 0; i < this.Collection21.Count; i++)
				{
					Annotation3 item = this.GetFtLabel(i);
					bool found = false;
					// FT labels match a gate through Index and a library bitmap through ZOrder.
					if (slot.Kind == FaultTreeModel.ObjectType.GATE && item.Index == slot.Index)
					{
						found = true;
					}
					if (slot.Kind == FaultTreeModel.ObjectType.LIBRARYBITMAP && item.ZOrder == slot.Index)
					{
						found = true;
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.FTLABEL, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.ETLABEL)
			{
				for (int i = 0; i < this.Anchors.Count; i++)
				{
					Annotation item = this.GetEtLabel(i);
					bool found = false;
					// ET labels use the lower-case fields parentIndex and groupIndex, which match
					// an ETBRANCH and a LIBRARYBITMAP slot.
					if (slot.Kind == FaultTreeModel.ObjectType.ETBRANCH && item.parentIndex == slot.Index)
					{
						found = true;
					}
					if (slot.Kind == FaultTreeModel.ObjectType.LIBRARYBITMAP && item.groupIndex == slot.Index)
					{
						found = true;
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.ETLABEL, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.LIBRARYBITMAP)
			{
				for (int i = 0; i < this.Collection8.Count; i++)
				{
					ImageItem item = this.GetLibraryBitmap(i);
					bool found = false;
					// Library bitmaps point to their bitmap type through Index. Bitmap types in
					// the next block point to other types through Depth.
					if (slot.Kind == FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE && item.Index == slot.Index)
					{
						found = true;
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.LIBRARYBITMAP, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE)
			{
				for (int i = 0; i < this.Collection9.Count; i++)
				{
					TreeItem item = this.GetLibraryBitmapType(i);
					bool found = false;
					if (slot.Kind == FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE && item.Depth == slot.Index)
					{
						found = true;
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.PDBLOCK)
			{
				for (int i = 0; i < this.Collection10.Count; i++)
				{
					RbdBlock item = this.GetPdBlock(i);
					bool found = false;
					// A PD block matches another PD block through SourceIndex. For a PDTASK slot
					// it matches when any of its links has a TaskIndex equal to the slot index.
					if (slot.Kind == FaultTreeModel.ObjectType.PDBLOCK && item.SourceIndex == slot.Index)
					{
						found = true;
					}
					if (slot.Kind == FaultTreeModel.ObjectType.PDTASK)
					{
						for (int j = 0; j < item.Links.Count; j++)
						{
							if (item.Links[j].TaskIndex == slot.Index)
							{
								found = true;
							}
						}
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.PDBLOCK, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.PDTASK)
			{
				for (int i = 0; i < this.Collection13.Count; i++)
				{
					PdTask item = this.GetPdTask(i);
					bool found = false;
					if (slot.Kind == FaultTreeModel.ObjectType.PDTASK && item.Index == slot.Index)
					{
						found = true;
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.PDTASK, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.FMBLOCK)
			{
				for (int i = 0; i < this.FmBlocks.Count; i++)
				{
					ModelData item = this.GetFmBlock(i);
					bool found = false;
					// An FM block is found either through its own Index or through any link whose
					// TargetIndex equals the slot index. Both tests need an FMBLOCK slot.
					if (slot.Kind == FaultTreeModel.ObjectType.FMBLOCK && item.Index == slot.Index)
					{
						found = true;
					}
					if (slot.Kind == FaultTreeModel.ObjectType.FMBLOCK)
					{
						// Links are walked back to front. As in the other scans the loop does not
						// break, so the order does not change the result.
						for (int j = item.Links.Count - 1; j >= 0; j--)
						{
							if (item.Links[j].TargetIndex == slot.Index)
							{
								found = true;
							}
						}
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.FMMODE)
			{
				for (int i = 0; i < this.FmModes.Count; i++)
				{
					FmMode item = this.GetFmMode(i);
					bool found = false;
					// ItemIndex links an FM mode to an FM block.
					if (slot.Kind == FaultTreeModel.ObjectType.FMBLOCK && item.ItemIndex == slot.Index)
					{
						found = true;
					}
					if (slot.Kind == FaultTreeModel.ObjectType.FMSEVERITY && item.ItemIndex == -1 && item.GroupIndex == slot.Index)
					{
						found = true;
					}
					// For an FMMODE slot, three lists are searched: Links (by Index), CauseIndices
					// and EffectIndices. A hit in any one of them adds the mode once.
					if (slot.Kind == FaultTreeModel.ObjectType.FMMODE)
					{
						for (int j = item.Links.Count - 1; j >= 0; j--)
						{
							if (item.Links[j].Index == slot.Index)
							{
								found = true;
							}
						}
						for (int j = item.CauseIndices.Count - 1; j >= 0; j--)
						{
							if (item.CauseIndices[j] == slot.Index)
							{
								found = true;
							}
						}
						for (int j = item.EffectIndices.Count - 1; j >= 0; j--)
						{
							if (item.EffectIndices[j] == slot.Index)
							{
								found = true;
							}
						}
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.FMMODE, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.GROWTHSET)
			{
				for (int i = 0; i < this.Collection38.Count; i++)
				{
					ReliabilityAnalysis item = this.GetGrowthSet(i);
					bool found = false;
					// Growth sets match a GROWTHSETTYPE slot through SelectedRow. Growth set types
					// in the next block match it through SortIndex.
					if (slot.Kind == FaultTreeModel.ObjectType.GROWTHSETTYPE && item.SelectedRow == slot.Index)
					{
						found = true;
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.GROWTHSET, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.GROWTHSETTYPE)
			{
				for (int i = 0; i < this.Collection39.Count; i++)
				{
					LabelItem item = this.GetGrowthSetType(i);
					bool found = false;
					if (slot.Kind == FaultTreeModel.ObjectType.GROWTHSETTYPE && item.SortIndex == slot.Index)
					{
						found = true;
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.GROWTHSETTYPE, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.ALLOCATIONBLOCK)
			{
				for (int i = 0; i < this.AllocationBlocks.Count; i++)
				{
					EventParameters item = this.GetAllocationBlock(i);
					bool found = false;
					// Allocation blocks match only other allocation blocks, through Index.
					if (slot.Kind == FaultTreeModel.ObjectType.ALLOCATIONBLOCK && item.Index == slot.Index)
					{
						found = true;
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.ALLOCATIONBLOCK, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.WEIBULLSET)
			{
				for (int i = 0; i < this.Collection23.Count; i++)
				{
					WeibullAnalysis item = this.GetWeibullSet(i);
					bool found = false;
					// Weibull sets point to their set type through SelectedIndex. Weibull set
					// types in the next block use the lower-case index field.
					if (slot.Kind == FaultTreeModel.ObjectType.WEIBULLSETTYPE && item.SelectedIndex == slot.Index)
					{
						found = true;
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.WEIBULLSET, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.WEIBULLSETTYPE)
			{
				for (int i = 0; i < this.Bundles.Count; i++)
				{
					TreeEntry2 item = this.GetWeibullSetType(i);
					bool found = false;
					if (slot.Kind == FaultTreeModel.ObjectType.WEIBULLSETTYPE && item.index == slot.Index)
					{
						found = true;
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.WEIBULLSETTYPE, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.SSADOCUMENTGROUP)
			{
				for (int i = 0; i < this.Collection45.Count; i++)
				{
					TreeItemRecord item = this.GetSsaDocumentGroup(i);
					bool found = false;
					// SSA document groups match their own kind through Index. SSA documents in the
					// next block match a document group through Position.
					if (slot.Kind == FaultTreeModel.ObjectType.SSADOCUMENTGROUP && item.Index == slot.Index)
					{
						found = true;
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.SSADOCUMENTGROUP, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.SSADOCUMENT)
			{
				for (int i = 0; i < this.Collection44.Count; i++)
				{
					FolderItem item = this.GetSsaDocument(i);
					bool found = false;
					if (slot.Kind == FaultTreeModel.ObjectType.SSADOCUMENTGROUP && item.Position == slot.Index)
					{
						found = true;
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.SSADOCUMENT, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.SSADETECTIONMETHODTYPE)
			{
				for (int i = 0; i < this.Collection43.Count; i++)
				{
					ItemRecord item = this.GetSsaDetectionMethodType(i);
					bool found = false;
					// SSA detection method types compare Position with a slot of their own kind.
					// Detection methods in the next block compare ParentIndex with that same kind
					// of slot.
					if (slot.Kind == FaultTreeModel.ObjectType.SSADETECTIONMETHODTYPE && item.Position == slot.Index)
					{
						found = true;
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.SSADETECTIONMETHODTYPE, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.SSADETECTIONMETHOD)
			{
				for (int i = 0; i < this.Bridges.Count; i++)
				{
					ProjectTreeItem item = this.GetSsaDetectionMethod(i);
					bool found = false;
					if (slot.Kind == FaultTreeModel.ObjectType.SSADETECTIONMETHODTYPE && item.ParentIndex == slot.Index)
					{
						found = true;
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.SSADETECTIONMETHOD, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.SSAFAILURE)
			{
				for (int i = 0; i < this.Collection49.Count; i++)
				{
					EventNode2 item = this.GetSsaFailure(i);
					bool found = false;
					// An SSA failure is matched through its function Index and through five sets
					// of references, each tied to one slot kind: effects, detection methods,
					// documents, environments and phases.
					if (slot.Kind == FaultTreeModel.ObjectType.SSAFUNCTION && item.Index == slot.Index)
					{
						found = true;
					}
					// ColumnIndices is read for the first StartupManager.DefaultRetryCount
					// positions, so it must be at least that long. These are compared only for
					// SSAEFFECT slots.
					for (int j = 0; j < StartupManager.DefaultRetryCount; j++)
					{
						if (slot.Kind == FaultTreeModel.ObjectType.SSAEFFECT && item.ColumnIndices[j] == slot.Index)
						{
							found = true;
						}
					}
					// Each of these list loops runs for every slot kind, but a given loop can set
					// found only when the slot kind matches the kind it tests.
					for (int j = 0; j < item.ChildRefs.Count; j++)
					{
						if (slot.Kind == FaultTreeModel.ObjectType.SSADETECTIONMETHOD && item.ChildRefs[j].Index == slot.Index)
						{
							found = true;
						}
					}
					for (int j = 0; j < item.Outputs.Count; j++)
					{
						if (slot.Kind == FaultTreeModel.ObjectType.SSADOCUMENT && item.Outputs[j].Index == slot.Index)
						{
							found = true;
						}
					}
					for (int j = 0; j < item.ConditionRefs.Count; j++)
					{
						if (slot.Kind == FaultTreeModel.ObjectType.SSAENVIRONMENT && item.ConditionRefs[j].Index == slot.Index)
						{
							found = true;
						}
					}
					for (int j = 0; j < item.ComponentRefs.Count; j++)
					{
						if (slot.Kind == FaultTreeModel.ObjectType.SSAPHASE && item.ComponentRefs[j].Index == slot.Index)
						{
							found = true;
						}
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.SSAFAILURE, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.SSAFUNCTION)
			{
				for (int i = 0; i < this.Collection50.Count; i++)
				{
					ModelNodeData item = this.GetSsaFunction(i);
					bool found = false;
					// SSA functions match a parent function through ParentIndex and an SSA
					// document through any entry's Index.
					if (slot.Kind == FaultTreeModel.ObjectType.SSAFUNCTION && item.ParentIndex == slot.Index)
					{
						found = true;
					}
					for (int j = 0; j < item.Entries.Count; j++)
					{
						if (slot.Kind == FaultTreeModel.ObjectType.SSADOCUMENT && item.Entries[j].Index == slot.Index)
						{
							found = true;
						}
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.SSAFUNCTION, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.SSAEFFECTTYPE)
			{
				for (int i = 0; i < this.Collection47.Count; i++)
				{
					SsaEffectType item = this.GetSsaEffectType(i);
					bool found = false;
					// SSA effect types point to other effect types through ParentIndex.
					if (slot.Kind == FaultTreeModel.ObjectType.SSAEFFECTTYPE && item.ParentIndex == slot.Index)
					{
						found = true;
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.SSAEFFECTTYPE, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.SSAEFFECT)
			{
				for (int i = 0; i < this.Branches.Count; i++)
				{
					IntervalItem item = this.GetSsaEffect(i);
					bool found = false;
					// SSA effects match an effect type through ParentId and a classification
					// through SortOrder.
					if (slot.Kind == FaultTreeModel.ObjectType.SSAEFFECTTYPE && item.ParentId == slot.Index)
					{
						found = true;
					}
					if (slot.Kind == FaultTreeModel.ObjectType.SSACLASSIFICATION && item.SortOrder == slot.Index)
					{
						found = true;
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.SSAEFFECT, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.SSAPHRASETYPE)
			{
				for (int i = 0; i < this.Collection53.Count; i++)
				{
					TreeItemData item = this.GetSsaPhraseType(i);
					bool found = false;
					// SSA phrase types match their own kind through Index. SSA phrases in the next
					// block match a phrase type through ParentId.
					if (slot.Kind == FaultTreeModel.ObjectType.SSAPHRASETYPE && item.Index == slot.Index)
					{
						found = true;
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.SSAPHRASETYPE, this, i, -1, -1));
					}
				}
			}
			if (filter == FaultTreeModel.ObjectType.NULLOBJECT || filter == FaultTreeModel.ObjectType.SSAPHRASE)
			{
				for (int i = 0; i < this.Collection52.Count; i++)
				{
					NodeData item = this.GetSsaPhrase(i);
					bool found = false;
					if (slot.Kind == FaultTreeModel.ObjectType.SSAPHRASETYPE && item.ParentId == slot.Index)
					{
						found = true;
					}
					if (found)
					{
						references.Add(new ObjectSlot(FaultTreeModel.ObjectType.SSAPHRASE, this, i, -1, -1));
					}
				}
			}
			// The list is returned even when empty. An empty list means either that nothing refers
			// to the slot or that the filter matched no block.
			result = references;
		}
		return result;
	}

	/// <summary>
	/// Returns true for exactly nine kinds: the FT, ET and RBD labels, RBD blocks and nodes, gates,
	/// primary events, ET branches and ET column headers. Any other kind, NULLOBJECT included,
	/// gives false.
	/// </summary>
	public static bool IsLabelObjectType(FaultTreeModel.ObjectType objectType)
	{
		return objectType == FaultTreeModel.ObjectType.FTLABEL || objectType == FaultTreeModel.ObjectType.ETLABEL || objectType == FaultTreeModel.ObjectType.RBDLABEL || objectType == FaultTreeModel.ObjectType.RBDBLOCK || objectType == FaultTreeModel.ObjectType.RBDNODE || objectType == FaultTreeModel.ObjectType.GATE || objectType == FaultTreeModel.ObjectType.PRIMARYEVENT || objectType == FaultTreeModel.ObjectType.ETBRANCH || objectType == FaultTreeModel.ObjectType.ETCOLUMNHEADER;
	}

	/// <summary>
	/// Returns true for a fixed set of 35 kinds. PRIMARYEVENT is the only kind that both this set
	/// and IsLabelObjectType contain. RBDBLOCK, GATE and ETBRANCH, for example, are not in this
	/// set.
	/// </summary>
	public static bool IsReferenceableObjectType(FaultTreeModel.ObjectType objectType)
	{
		return objectType == FaultTreeModel.ObjectType.ALLOCATIONBLOCK || objectType == FaultTreeModel.ObjectType.CCFMODEL || objectType == FaultTreeModel.ObjectType.CCFMODELGROUP || objectType == FaultTreeModel.ObjectType.CONSEQUENCE || objectType == FaultTreeModel.ObjectType.FMBLOCK || objectType == FaultTreeModel.ObjectType.FMSEVERITY || objectType == FaultTreeModel.ObjectType.GENERICDATAGROUP || objectType == FaultTreeModel.ObjectType.FAILUREMODEL || objectType == FaultTreeModel.ObjectType.GENERICPARAMETER || objectType == FaultTreeModel.ObjectType.GROWTHSET || objectType == FaultTreeModel.ObjectType.GROWTHSETTYPE || objectType == FaultTreeModel.ObjectType.LIBRARYBITMAP || objectType == FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE || objectType == FaultTreeModel.ObjectType.MARKOVMODEL || objectType == FaultTreeModel.ObjectType.MARKOVMODELGROUP || objectType == FaultTreeModel.ObjectType.PDBLOCK || objectType == FaultTreeModel.ObjectType.PDDERATING || objectType == FaultTreeModel.ObjectType.PDTASK || objectType == FaultTreeModel.ObjectType.PRIMARYEVENT || objectType == FaultTreeModel.ObjectType.PRIMARYEVENTGROUP || objectType == FaultTreeModel.ObjectType.SSACLASSIFICATION || objectType == FaultTreeModel.ObjectType.SSADETECTIONMETHOD || objectType == FaultTreeModel.ObjectType.SSADETECTIONMETHODTYPE || objectType == FaultTreeModel.ObjectType.SSADOCUMENT || objectType == FaultTreeModel.ObjectType.SSADOCUMENTGROUP || objectType == FaultTreeModel.ObjectType.SSAEFFECT || objectType == FaultTreeModel.ObjectType.SSAEFFECTTYPE || objectType == FaultTreeModel.ObjectType.SSAENVIRONMENT || objectType == FaultTreeModel.ObjectType.SSAFAILURE || objectType == FaultTreeModel.ObjectType.SSAFUNCTION || objectType == FaultTreeModel.ObjectType.SSAPHASE || objectType == FaultTreeModel.ObjectType.SSAPHRASE || objectType == FaultTreeModel.ObjectType.SSAPHRASETYPE || objectType == FaultTreeModel.ObjectType.WEIBULLSET || objectType == FaultTreeModel.ObjectType.WEIBULLSETTYPE;
	}

	/// <summary>
	/// Wraps the single slot in a new one-element list and hands it, with the cascade flag
	/// unchanged, to PruneUnreachable. Nothing here checks the slot's Index or Kind first.
	/// </summary>
	public void AddReference(ObjectSlot slot, bool cascade)
	{
		SlotList slots = new SlotList();
		slots.Add(slot);
		this.PruneUnreachable(slots, cascade);
	}
}
