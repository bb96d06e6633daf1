/*
 * Static AnalysisState helpers that order and count cut sets, propagate failed and working states
 * from one cut set through the model's gates and event tree branches, set or clear per-gate flags,
 * supply translated labels, and compute distribution results. Each distribution method returns a
 * MarkovRate with a probability in Numerator and a frequency or density in Value. PropagateStates
 * starts from ResetStates, fixes primary event states from the pseudo events and the cut set, then
 * repeats passes over gates and, for a consequence terminal, over event tree branches until
 * nothing changes. CalculateStandbyBinomial feeds CalculateBinomialDistribution, and
 * CalculateWeibull and CalculateTabulated read unit and table settings from
 * StartupManager.GetCurrentProject(). Model objects are changed in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ReliabilityWorkbench;

internal partial class AnalysisState
{
	// Cut set analysis

	public static void SortByImportance(FaultTreeModel model, ElementGroup cutSets, AnalysisState.SearchMode searchMode, AnalysisState.ExpansionLevel level)
	{
		// With ExpansionLevel.None, or fewer than two entries, or more entries than
		// model.LinkTimeout, the cut sets are left in their current order.
		if (level == AnalysisState.ExpansionLevel.None)
		{
			return;
		}
		if (cutSets.Entries.Count < 2)
		{
			return;
		}
		if (cutSets.Entries.Count > model.LinkTimeout)
		{
			return;
		}
		ElementGroup sorted = new ElementGroup();
		ReliabilityWorkbench.Sorter sorter;
		// Order sorts ascending by cut set size, so single events come first; every other level
		// sorts descending by a computed total.
		if (level == AnalysisState.ExpansionLevel.Order)
		{
			sorter = new ReliabilityWorkbench.Sorter(ReliabilityWorkbench.Sorter.SortCriteria.INT, ReliabilityWorkbench.Sorter.SortMethod.ASCENDING, cutSets.Entries.Count);
		}
		else
		{
			sorter = new ReliabilityWorkbench.Sorter(ReliabilityWorkbench.Sorter.SortCriteria.DOUBLE, ReliabilityWorkbench.Sorter.SortMethod.DESCENDING, cutSets.Entries.Count);
		}
		int i;
		for (i = 0; i < cutSets.Entries.Count; i++)
		{
			// The slot carries only the original position i, which GetTag later returns so the
			// sorted order can be mapped back to the entries.
			ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.NULLOBJECT, null, i, -1, -1);
			if (level == AnalysisState.ExpansionLevel.Order)
			{
				sorter.SetValue(i, slot, cutSets.Entries[i].Indices.Count);
			}
			else
			{
				MarkovRate totals;
				// Standard search mode uses ComputeGroupedTotals and every other mode uses
				// ComputeGroupedTotalsAlt; Probability ranks by the total's Numerator and any
				// other level by its Value.
				if (searchMode == AnalysisState.SearchMode.Standard)
				{
					totals = AnalysisState.ComputeGroupedTotals(model, cutSets.Entries[i]);
				}
				else
				{
					totals = AnalysisState.ComputeGroupedTotalsAlt(model, cutSets.Entries[i]);
				}
				if (level == AnalysisState.ExpansionLevel.Probability)
				{
					sorter.SetValue(i, slot, totals.Numerator);
				}
				else
				{
					sorter.SetValue(i, slot, totals.Value);
				}
			}
		}
		sorter.SortValues();
		// Each entry is copied into a new GroupItem in sorted order, and CopyFrom then replaces
		// the contents of cutSets. For example, sizes 3, 1, 2 at Order level come out as the
		// entries of size 1, 2, 3.
		for (i = 0; i < cutSets.Entries.Count; i++)
		{
			ObjectSlot tag = sorter.GetTag(i);
			GroupItem item = new GroupItem();
			item.CopyFrom(cutSets.Entries[tag.Index]);
			sorted.Entries.Add(item);
		}
		cutSets.CopyFrom(sorted);
	}

	/// <summary>
	/// Puts every gate, primary event secondary state and event tree branch back to Unknown and
	/// clears LastMessage; PropagateStates relies on this so that states left by an earlier cut set
	/// never leak into the next one.
	/// </summary>
	public static void ResetStates(FaultTreeModel model)
	{
		for (int i = 0; i < model.GateCount(); i++)
		{
			LogicGate gate = model.GetGate(i);
			gate.State = AnalysisState.EventState2.Unknown;
		}
		for (int j = 0; j < model.PrimaryEventCount(); j++)
		{
			EventData ev = model.GetPrimaryEvent(j);
			ev.SecondaryState = AnalysisState.EventState2.Unknown;
		}
		for (int k = 0; k < model.EtBranchCount(); k++)
		{
			EventNode node = model.GetEtBranch(k);
			node.State = AnalysisState.EventState2.Unknown;
		}
		AnalysisState.LastMessage = "";
	}

	public static void PropagateStates(FaultTreeModel model, GroupItem cutSet, int terminalIndex)
	{
		AnalysisState.ResetStates(model);
		// A model that is not indexed keeps everything Unknown after the reset.
		if (!model.IsIndexed)
		{
			return;
		}
		// Before the cut set is applied, primary events take a fixed state from their pseudo
		// event: Parallel failure gives Failed, Parallel success gives Working, Standby failure
		// gives Working, Standby success gives Failed, and a Normal failure gives Working only
		// when ShowRowHeaders is set and FirstParameter is below LinkOffsetY. Other combinations
		// stay Unknown.
		for (int i = 0; i < model.PseudoEventCount(); i++)
		{
			FaultTreeNode node = model.GetPseudoEvent(i);
			if (node.Kind == FaultTreeNode.NodeKind.Event)
			{
				EventData ev = model.GetPrimaryEvent(node.OwnerIndex);
				if (node.EventState == AnalysisState.EventState.Parallel && node.Outcome == FaultTreeNode.OutcomeKind.Failure)
				{
					ev.SecondaryState = AnalysisState.EventState2.Failed;
				}
				else if (node.EventState == AnalysisState.EventState.Parallel && node.Outcome == FaultTreeNode.OutcomeKind.Success)
				{
					ev.SecondaryState = AnalysisState.EventState2.Working;
				}
				else if (node.EventState == AnalysisState.EventState.Normal && node.Outcome == FaultTreeNode.OutcomeKind.Failure && model.ShowRowHeaders && node.FirstParameter < model.LinkOffsetY)
				{
					ev.SecondaryState = AnalysisState.EventState2.Working;
				}
				else if (node.EventState == AnalysisState.EventState.Standby && node.Outcome == FaultTreeNode.OutcomeKind.Failure)
				{
					ev.SecondaryState = AnalysisState.EventState2.Working;
				}
				else if (node.EventState == AnalysisState.EventState.Standby && node.Outcome == FaultTreeNode.OutcomeKind.Success)
				{
					ev.SecondaryState = AnalysisState.EventState2.Failed;
				}
			}
		}
		// Cut set members then override those presets: Failure outcome means Failed, any other
		// outcome means Working.
		for (int j = 0; j < cutSet.Indices.Count; j++)
		{
			int index = cutSet.Indices[j];
			// Any index outside the pseudo event range clears all states again and returns, so a
			// bad cut set produces no partial propagation and no message.
			if (index < 0 || index >= model.PseudoEventCount())
			{
				AnalysisState.ResetStates(model);
				return;
			}
			FaultTreeNode node = model.GetPseudoEvent(index);
			if (node.Kind == FaultTreeNode.NodeKind.Event)
			{
				EventData ev = model.GetPrimaryEvent(node.OwnerIndex);
				if (node.Outcome == FaultTreeNode.OutcomeKind.Failure)
				{
					ev.SecondaryState = AnalysisState.EventState2.Failed;
				}
				else
				{
					ev.SecondaryState = AnalysisState.EventState2.Working;
				}
			}
			else if (node.Kind == FaultTreeNode.NodeKind.Gate)
			{
				LogicGate gate = model.GetGate(node.OwnerIndex);
				if (node.Outcome == FaultTreeNode.OutcomeKind.Failure)
				{
					gate.State = AnalysisState.EventState2.Failed;
				}
				else
				{
					gate.State = AnalysisState.EventState2.Working;
				}
			}
			else if (node.Kind == FaultTreeNode.NodeKind.CommonCauseFailure)
			{
				int group = node.OwnerIndex;
				for (int k = 0; k < model.PrimaryEventCount(); k++)
				{
					EventData ev = model.GetPrimaryEvent(k);
					if (ev.Position == group)
					{
						if (node.Outcome == FaultTreeNode.OutcomeKind.Failure)
						{
							ev.SecondaryState = AnalysisState.EventState2.Failed;
						}
						else
						{
							ev.SecondaryState = AnalysisState.EventState2.Working;
						}
					}
				}
			}
		}
		AnalysisState.LastMessage = AnalysisState.BuildJoinedText(model, cutSet, false, AnalysisState.SearchMode.Standard, TableDefinition.LengthLimit.Limited);
		// Fixed-point loop over gates. Only Unknown gates are evaluated and a decided gate is
		// never revisited, so each pass either decides at least one gate or ends the loop, giving
		// at most GateCount plus one passes.
		bool changed = true;
		while (changed)
		{
			changed = false;
			for (int g = 0; g < model.GateCount(); g++)
			{
				LogicGate gate = model.GetGate(g);
				if (gate.State == AnalysisState.EventState2.Unknown)
				{
					// Entries that are neither gates nor primary events count toward inputCount
					// but never toward failed or working, so for example an OR gate holding one
					// can become Failed but never Working.
					int inputCount = gate.GetEntryCount();
					int failedCount = 0;
					int workingCount = 0;
					for (int e = 0; e < gate.GetEntryCount(); e++)
					{
						GateNode input = gate.GetEntry(e);
						if (input.Kind == LogicGate.EntryKind.Gate)
						{
							LogicGate child = model.GetGate(input.Index);
							if (child.State == AnalysisState.EventState2.Failed)
							{
								failedCount++;
							}
							if (child.State == AnalysisState.EventState2.Working)
							{
								workingCount++;
							}
						}
						else if (input.Kind == LogicGate.EntryKind.PrimaryEvent)
						{
							EventData ev = model.GetPrimaryEvent(input.Index);
							if (ev.SecondaryState == AnalysisState.EventState2.Failed)
							{
								failedCount++;
							}
							if (ev.SecondaryState == AnalysisState.EventState2.Working)
							{
								workingCount++;
							}
						}
					}
					// Transfer gates and gates with no entries stay Unknown.
					if (gate.Logic != LogicGate.LogicType.Transfer && inputCount != 0)
					{
						// OR and NULL fail on any failed input and work only when all inputs work.
						// Example: three inputs with one Failed and two Unknown gives Failed at
						// once.
						if (gate.Logic == LogicGate.LogicType.Or || gate.Logic == LogicGate.LogicType.Null)
						{
							if (failedCount > 0)
							{
								gate.State = AnalysisState.EventState2.Failed;
								changed = true;
							}
							else if (workingCount == inputCount)
							{
								gate.State = AnalysisState.EventState2.Working;
								changed = true;
							}
						}
						else if (gate.Logic == LogicGate.LogicType.And || gate.Logic == LogicGate.LogicType.Inhibit || gate.Logic == LogicGate.LogicType.Priority)
						{
							if (failedCount == inputCount)
							{
								gate.State = AnalysisState.EventState2.Failed;
								changed = true;
							}
							else if (workingCount > 0)
							{
								gate.State = AnalysisState.EventState2.Working;
								changed = true;
							}
						}
						else if (gate.Logic == LogicGate.LogicType.Vote)
						{
							// Vote fails once the failed inputs reach gate.InputCount; Working
							// needs every input working. Example: InputCount 2 of 3 with two
							// Failed and one Unknown gives Failed.
							if (failedCount >= gate.InputCount)
							{
								gate.State = AnalysisState.EventState2.Failed;
								changed = true;
							}
							else if (workingCount == inputCount)
							{
								gate.State = AnalysisState.EventState2.Working;
								changed = true;
							}
						}
						else if (gate.Logic == LogicGate.LogicType.Not)
						{
							// NOT inverts its single known input.
							if (failedCount == 1)
							{
								gate.State = AnalysisState.EventState2.Working;
								changed = true;
							}
							else if (workingCount == 1)
							{
								gate.State = AnalysisState.EventState2.Failed;
								changed = true;
							}
						}
						else if (gate.Logic == LogicGate.LogicType.Xor)
						{
							// XOR is Failed only when exactly one input failed and all others
							// work; any other fully decided combination gives Working, and a
							// partly unknown one stays Unknown.
							if (failedCount == 1 && workingCount == inputCount - 1)
							{
								gate.State = AnalysisState.EventState2.Failed;
								changed = true;
							}
							else if (failedCount + workingCount == inputCount)
							{
								gate.State = AnalysisState.EventState2.Working;
								changed = true;
							}
						}
					}
				}
			}
		}
		// The event tree pass runs only when terminalIndex names a pseudo gate whose Kind is
		// Consequence.
		if (terminalIndex > -1 && terminalIndex < model.PseudoGateCount() && model.GetPseudoGate(terminalIndex).Kind == EventTreeBranch.EventKind.Consequence)
		{
			bool treeChanged = true;
			while (treeChanged)
			{
				treeChanged = false;
				for (int m = 0; m < model.EtBranchCount(); m++)
				{
					EventNode node = model.GetEtBranch(m);
					if (node.State == AnalysisState.EventState2.Unknown)
					{
						// Each Unknown branch collects inputs: its parent branch when it has one,
						// or, for a secondary event tree root, every branch whose TopIndex points
						// at it. The column's sequence item adds one more input below.
						int inputCount = 0;
						int failedCount = 0;
						int workingCount = 0;
						if (node.ParentIndex != -1)
						{
							EventNode parent = model.GetEtBranch(node.ParentIndex);
							if (parent.State == AnalysisState.EventState2.Failed)
							{
								failedCount++;
							}
							else if (parent.State == AnalysisState.EventState2.Working)
							{
								workingCount++;
							}
							inputCount++;
						}
						else if (node.ParentIndex == -1 && node.Kind == EventNode.EventKind.SecondaryEventTree)
						{
							for (int n = 0; n < model.EtBranchCount(); n++)
							{
								EventNode other = model.GetEtBranch(n);
								if (other.TopIndex == m)
								{
									if (other.State == AnalysisState.EventState2.Failed)
									{
										failedCount++;
									}
									else if (other.State == AnalysisState.EventState2.Working)
									{
										workingCount++;
									}
									inputCount++;
								}
							}
						}
						// The branch's column is found from its GroupIndex, and the item at its
						// PrimaryIndex says whether the column question is a gate or a primary
						// event.
						int groupIndex = FaultTreeModel.FindGroupIndex(model, node.GroupIndex);
						EventSequence sequence = model.GetEtColumnHeader(groupIndex);
						FaultTreeModel.GetNextChildIndex(model, sequence.Index);
						SequenceItem item = sequence.GetItem(node.PrimaryIndex);
						// For a failure branch on a gate item, a gate that is not Failed,
						// including Unknown, counts as working.
						if (node.Kind == EventNode.EventKind.Failure && item.Kind == SequenceItem.NodeKind.Gate && item.GateIndex != -1)
						{
							LogicGate gate = model.GetGate(item.GateIndex);
							if (gate.State == AnalysisState.EventState2.Failed)
							{
								failedCount++;
							}
							else if (gate.State != AnalysisState.EventState2.Failed)
							{
								workingCount++;
							}
							inputCount++;
						}
						else if (node.Kind == EventNode.EventKind.Success && item.Kind == SequenceItem.NodeKind.Gate && model.CleanBeforeBuild && item.GateIndex != -1)
						{
							LogicGate gate = model.GetGate(item.GateIndex);
							if (gate.State != AnalysisState.EventState2.Failed)
							{
								failedCount++;
							}
							else if (gate.State == AnalysisState.EventState2.Failed)
							{
								workingCount++;
							}
							inputCount++;
						}
						else if (node.Kind == EventNode.EventKind.Failure && item.Kind == SequenceItem.NodeKind.Event && item.EventIndex != -1)
						{
							EventData ev = model.GetPrimaryEvent(item.EventIndex);
							if (ev.SecondaryState == AnalysisState.EventState2.Failed)
							{
								failedCount++;
							}
							else if (ev.SecondaryState == AnalysisState.EventState2.Working)
							{
								workingCount++;
							}
							inputCount++;
						}
						else if (node.Kind == EventNode.EventKind.Success && item.Kind == SequenceItem.NodeKind.Event && item.EventIndex != -1)
						{
							EventData ev = model.GetPrimaryEvent(item.EventIndex);
							if (ev.SecondaryState == AnalysisState.EventState2.Working)
							{
								failedCount++;
							}
							else if (ev.SecondaryState == AnalysisState.EventState2.Failed)
							{
								workingCount++;
							}
							inputCount++;
						}
						else if (node.Kind == EventNode.EventKind.PartialGateFailure && node.LeftIndex != -1)
						{
							LogicGate gate = model.GetGate(node.LeftIndex);
							if (gate.State == AnalysisState.EventState2.Failed)
							{
								failedCount++;
							}
							else if (gate.State != AnalysisState.EventState2.Failed)
							{
								workingCount++;
							}
							inputCount++;
						}
						else if (node.Kind == EventNode.EventKind.PartialEventFailure && node.RightIndex != -1)
						{
							EventData ev = model.GetPrimaryEvent(node.RightIndex);
							if (ev.SecondaryState == AnalysisState.EventState2.Failed)
							{
								failedCount++;
							}
							else if (ev.SecondaryState == AnalysisState.EventState2.Working)
							{
								workingCount++;
							}
							inputCount++;
						}
						// Branches combine inputs as AND, except secondary event tree roots, which
						// use OR. Example: an AND branch whose parent is Failed and whose gate
						// item is Failed has two of two inputs failed and becomes Failed.
						LogicGate.LogicType logic = LogicGate.LogicType.And;
						if (node.ParentIndex == -1 && node.Kind == EventNode.EventKind.SecondaryEventTree)
						{
							logic = LogicGate.LogicType.Or;
						}
						if (inputCount != 0)
						{
							if (logic == LogicGate.LogicType.Or)
							{
								if (failedCount > 0)
								{
									node.State = AnalysisState.EventState2.Failed;
									treeChanged = true;
								}
								else if (workingCount == inputCount)
								{
									node.State = AnalysisState.EventState2.Working;
									treeChanged = true;
								}
							}
							else if (failedCount == inputCount)
							{
								node.State = AnalysisState.EventState2.Failed;
								treeChanged = true;
							}
							else if (workingCount > 0)
							{
								node.State = AnalysisState.EventState2.Working;
								treeChanged = true;
							}
						}
					}
				}
			}
			// After the branch states settle, only Failed branches keep a state; the rest go back
			// to Unknown so that they show no state.
			for (int k = 0; k < model.EtBranchCount(); k++)
			{
				EventNode node = model.GetEtBranch(k);
				if (node.State != AnalysisState.EventState2.Failed)
				{
					node.State = AnalysisState.EventState2.Unknown;
				}
			}
			// The terminal's Target selects the consequence whose Index picks the slot of
			// StateValues compared below.
			int consequenceIndex = model.GetPseudoGate(terminalIndex).Target;
			ItemSettings consequence = model.GetConsequence(consequenceIndex);
			for (int c = 0; c < model.EtColumnHeaderCount(); c++)
			{
				EventSequence sequence = model.GetEtColumnHeader(c);
				int nextIndex = FaultTreeModel.GetNextChildIndex(model, sequence.Index);
				for (int b = 0; b < model.EtBranchCount(); b++)
				{
					EventNode node = model.GetEtBranch(b);
					// A Failed branch is Marked when it sits in this column, its PrimaryIndex is
					// one less than the value GetNextChildIndex returned for the column, and its
					// state value for the consequence equals the target consequence index.
					if (node.State == AnalysisState.EventState2.Failed && node.GroupIndex == sequence.Index && node.PrimaryIndex == nextIndex - 1 && node.StateValues[consequence.Index] == consequenceIndex)
					{
						node.State = AnalysisState.EventState2.Marked;
					}
				}
			}
		}
		if (terminalIndex > -1 && terminalIndex < model.PseudoGateCount())
		{
			EventTreeBranch terminal = model.GetPseudoGate(terminalIndex);
			// A gate terminal marks its target gate. The bound check compares the target with
			// GateCount.
			if (terminal.Kind == EventTreeBranch.EventKind.Gate && terminal.Target < model.GateCount())
			{
				LogicGate gate = model.GetGate(terminal.Target);
				gate.State = AnalysisState.EventState2.Marked;
			}
		}
	}

	/// <summary>
	/// Returns one SlotTable per pseudo event that appears in at least one cut set, ordered by how
	/// many cut sets contain it, most first. Standard mode sizes the table from PseudoEventCount
	/// and other modes from RbdPseudoEventCount, and every cut set index must fall below that
	/// count.
	/// </summary>
	public static List<SlotTable> RankEventsByOccurrence(FaultTreeModel model, ElementGroup cutSets, AnalysisState.SearchMode searchMode)
	{
		List<SlotTable> list = new List<SlotTable>();
		int eventCount;
		if (searchMode == AnalysisState.SearchMode.Standard)
		{
			eventCount = model.PseudoEventCount();
		}
		else
		{
			eventCount = model.RbdPseudoEventCount();
		}
		for (int i = 0; i < eventCount; i++)
		{
			SlotTable table = new SlotTable();
			table.CurrentSlot = i;
			list.Add(table);
		}
		for (int i = 0; i < cutSets.Entries.Count; i++)
		{
			// Count totals all appearances; Slots[order - 1] counts appearances by cut set size
			// for sizes 1 to 10 only. Example: an event in cut sets of sizes 1, 2 and 12 ends with
			// Count 3, Slots[0] 1, Slots[1] 1.
			int order = cutSets.Entries[i].Indices.Count;
			for (int j = 0; j < cutSets.Entries[i].Indices.Count; j++)
			{
				int index = cutSets.Entries[i].Indices[j];
				list[index].Count = list[index].Count + 1;
				if (order <= 10)
				{
					list[index].Slots[order - 1] = list[index].Slots[order - 1] + 1;
				}
			}
		}
		// Walking backwards keeps RemoveAt from shifting entries not yet checked.
		for (int i = list.Count - 1; i >= 0; i--)
		{
			if (list[i].Count == 0)
			{
				list.RemoveAt(i);
			}
		}
		// With zero or one remaining table there is nothing to rank, so the list is returned in
		// pseudo event order.
		if (list.Count < 2)
		{
			return list;
		}
		ReliabilityWorkbench.Sorter sorter = new ReliabilityWorkbench.Sorter(ReliabilityWorkbench.Sorter.SortCriteria.INT, ReliabilityWorkbench.Sorter.SortMethod.DESCENDING, list.Count);
		for (int i = 0; i < list.Count; i++)
		{
			ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.PSEUDOEVENT, model, i, -1, -1);
			sorter.SetValue(i, slot, list[i].Count);
		}
		sorter.SortValues();
		List<SlotTable> ranked = new List<SlotTable>();
		for (int i = 0; i < list.Count; i++)
		{
			// The tag's Index is the position in the filtered list, not the pseudo event number;
			// CurrentSlot still holds the pseudo event number.
			ObjectSlot tag = sorter.GetTag(i);
			ranked.Add(list[tag.Index]);
		}
		return ranked;
	}

	/// <summary>
	/// Sets IsRepairable on gates by mode. TopGates leaves it true only on gates that are no gate's
	/// input; TopAndActiveGates also sets it on active gates; Selected sets it only on the gates
	/// hit in the diagram; All sets it on every gate. Any other mode changes nothing.
	/// </summary>
	public static void UpdateEventSelection(FaultTreeModel model, AnalysisState.MarkMode mode)
	{
		if (mode == AnalysisState.MarkMode.TopGates || mode == AnalysisState.MarkMode.TopAndActiveGates)
		{
			int[] referenced = new int[model.GateCount()];
			for (int i = 0; i < model.GateCount(); i++)
			{
				referenced[i] = 0;
			}
			for (int i = 0; i < model.GateCount(); i++)
			{
				LogicGate gate = model.GetGate(i);
				for (int j = 0; j < gate.GetEntryCount(); j++)
				{
					GateNode input = gate.GetEntry(j);
					if (input.Kind == LogicGate.EntryKind.Gate)
					{
						// An entry that points at a gate marks that gate as referenced, so it is
						// not a top gate.
						referenced[input.Index] = 1;
					}
				}
			}
			for (int i = 0; i < model.GateCount(); i++)
			{
				LogicGate gate = model.GetGate(i);
				if (mode == AnalysisState.MarkMode.TopAndActiveGates && gate.IsActive)
				{
					referenced[i] = 0;
				}
			}
			for (int i = 0; i < model.GateCount(); i++)
			{
				LogicGate gate = model.GetGate(i);
				if (referenced[i] == 0)
				{
					gate.IsRepairable = true;
				}
				else
				{
					gate.IsRepairable = false;
				}
			}
		}
		else if (mode == AnalysisState.MarkMode.Selected)
		{
			// Every gate is cleared first so that only the current hit targets end up true.
			SlotList selection = DiagramRenderer.GetHitTargets(FaultTreeModel.ObjectType.GATE);
			for (int i = 0; i < model.GateCount(); i++)
			{
				LogicGate gate = model.GetGate(i);
				gate.IsRepairable = false;
			}
			for (int i = 0; i < selection.GetCount(); i++)
			{
				ObjectSlot slot = selection.GetAt(i);
				LogicGate gate = model.GetGate(slot.Index);
				gate.IsRepairable = true;
			}
		}
		else if (mode == AnalysisState.MarkMode.All)
		{
			for (int i = 0; i < model.GateCount(); i++)
			{
				LogicGate gate = model.GetGate(i);
				gate.IsRepairable = true;
			}
		}
	}

	/// <summary>
	/// Sets every gate's EventKind back to None.
	/// </summary>
	public static void ResetEventKinds(FaultTreeModel model)
	{
		for (int i = 0; i < model.GateCount(); i++)
		{
			LogicGate gate = model.GetGate(i);
			gate.EventKind = AnalysisState.EventKind.None;
		}
	}

	/// <summary>
	/// Clears IsInverted on gates, IsComplement on event tree branches and IsEnabled on
	/// consequences, for all items.
	/// </summary>
	public static void ClearAllFlags(FaultTreeModel model)
	{
		for (int i = 0; i < model.GateCount(); i++)
		{
			LogicGate gate = model.GetGate(i);
			gate.IsInverted = false;
		}
		for (int i = 0; i < model.EtBranchCount(); i++)
		{
			EventNode node = model.GetEtBranch(i);
			node.IsComplement = false;
		}
		for (int i = 0; i < model.ConsequenceCount(); i++)
		{
			ItemSettings consequence = model.GetConsequence(i);
			consequence.IsEnabled = false;
		}
	}

	public static int GetEventKindCount()
	{
		return 3;
	}

	/// <summary>
	/// The count 3 matches the three categories GetCategoryLabel translates; any other value gets
	/// an empty label.
	/// </summary>
	public static int GetCategoryCount()
	{
		return 3;
	}

	public static string GetCategoryLabel(AnalysisState.NodeCategory category)
	{
		if (category == AnalysisState.NodeCategory.Gate)
		{
			return Translator.Translate("Gate");
		}
		if (category == AnalysisState.NodeCategory.Consequence)
		{
			return Translator.Translate("Consequence");
		}
		if (category == AnalysisState.NodeCategory.Risk)
		{
			return Translator.Translate("Risk");
		}
		return "";
	}

	public static string GetNodeKindLabel(AnalysisState.NodeKind kind)
	{
		if (kind == AnalysisState.NodeKind.Gate)
		{
			return Translator.Translate("Gate");
		}
		if (kind == AnalysisState.NodeKind.Consequence)
		{
			return Translator.Translate("Consequence");
		}
		if (kind == AnalysisState.NodeKind.Risk)
		{
			return Translator.Translate("Risk");
		}
		return "";
	}

	/// <summary>
	/// The count 2 matches the System and Sub-system labels below.
	/// </summary>
	public static int GetSystemLevelCount()
	{
		return 2;
	}

	public static string GetSystemLevelLabel(AnalysisState.SystemLevel level)
	{
		if (level == AnalysisState.SystemLevel.System)
		{
			return Translator.Translate("System");
		}
		if (level == AnalysisState.SystemLevel.SubSystem)
		{
			return Translator.Translate("Sub-system");
		}
		return "";
	}

	/// <summary>
	/// The count 5 matches the five measures GetMeasureLabel translates; an unlisted measure gets
	/// an empty string.
	/// </summary>
	public static int GetMeasureCount()
	{
		return 5;
	}

	public static string GetMeasureLabel(AnalysisState.MeasureKind measure)
	{
		if (measure == AnalysisState.MeasureKind.Unavailability)
		{
			return Translator.Translate("Unavailability");
		}
		if (measure == AnalysisState.MeasureKind.Frequency)
		{
			return Translator.Translate("Frequency");
		}
		if (measure == AnalysisState.MeasureKind.Zendelor)
		{
			return Translator.Translate("ZENDELOR");
		}
		if (measure == AnalysisState.MeasureKind.QOverT)
		{
			return Translator.Translate("Q/T");
		}
		if (measure == AnalysisState.MeasureKind.Rrf)
		{
			return Translator.Translate("RRF");
		}
		return "";
	}

	/// <summary>
	/// Fills model.Coefficients with powers of ten centred on 1.0 at index (IconPadding - 1) / 2.
	/// Example: IconPadding 7 puts 1.0 at index 3, then 0.1, 0.01, 0.001 below and 10, 100 and so
	/// on above. Coefficients needs at least DefaultMarginSize slots and the middle must lie below
	/// that size.
	/// </summary>
	public static void FillDecadeTable(FaultTreeModel model)
	{
		int middle = (model.IconPadding - 1) / 2;
		model.Coefficients[middle] = 1.0;
		for (int i = 0; i < middle; i++)
		{
			model.Coefficients[middle - i - 1] = model.Coefficients[middle - i] / 10.0;
		}
		for (int i = middle + 1; i < StartupManager.DefaultMarginSize; i++)
		{
			model.Coefficients[i] = model.Coefficients[i - 1] * 10.0;
		}
	}

	/// <summary>
	/// A pseudo event is excluded when it is a primary event whose failure model is an event tree
	/// initiator, or when its ClampMode is Excluded; gates and other kinds are excluded only by
	/// ClampMode.
	/// </summary>
	public static bool IsExcludedItem(FaultTreeModel model, int index)
	{
		FaultTreeNode node = model.GetPseudoEvent(index);
		bool result = false;
		if (node.Kind == FaultTreeNode.NodeKind.Event)
		{
			EventData ev = model.GetPrimaryEvent(node.OwnerIndex);
			if (ev.ParentIndex != -1)
			{
				RuleGroup failureModel = model.GetFailureModel(ev.ParentIndex);
				if (failureModel.Settings.Kind == ReliabilityModel.ModelType.EtInitiator)
				{
					result = true;
				}
			}
		}
		if (node.ClampMode == AnalysisState.ClampMode.Excluded)
		{
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Returns 1.0 when SnapToGuides is set. Otherwise the factor is chosen by RateMode and
	/// RateUnit, and each Minutes value is the matching Hours value divided by 60. An unlisted mode
	/// or unit leaves 1.0.
	/// </summary>
	public static double GetTimeUnitFactor(FaultTreeModel model)
	{
		double result = 1.0;
		if (model.SnapToGuides)
		{
			return result;
		}
		if (model.RateMode == AnalysisState.RateMode.Hours)
		{
			if (model.RateUnit == AnalysisState.RateUnit.PerHour)
			{
				result = 1.0;
			}
			else if (model.RateUnit == AnalysisState.RateUnit.PerBillionHours)
			{
				result = 1E-09;
			}
			else if (model.RateUnit == AnalysisState.RateUnit.PerMillionHours)
			{
				result = 1E-06;
			}
			else if (model.RateUnit == AnalysisState.RateUnit.PerYear)
			{
				result = 0.00011415525114155251;
			}
		}
		else if (model.RateMode == AnalysisState.RateMode.Minutes)
		{
			if (model.RateUnit == AnalysisState.RateUnit.PerHour)
			{
				result = 0.016666666666666666;
			}
			else if (model.RateUnit == AnalysisState.RateUnit.PerBillionHours)
			{
				result = 1.6666666666666667E-11;
			}
			else if (model.RateUnit == AnalysisState.RateUnit.PerMillionHours)
			{
				result = 1.6666666666666667E-08;
			}
			else if (model.RateUnit == AnalysisState.RateUnit.PerYear)
			{
				result = 1.902587519025875E-06;
			}
		}
		return result;
	}

	/// <summary>
	/// Builds relative weights for states with 0 to units failed units, using each state's failure
	/// rate and min(crews, j) times RepairRate as the repair rate. Numerator sums the share of
	/// states with more than units - required failed, and Value is required times FailureRate times
	/// the share of the last state with enough units.
	/// </summary>
	public static MarkovRate CalculateRepairQueue(ReliabilityModel reliability)
	{
		MarkovRate result = new MarkovRate();
		double failureRate = reliability.FailureRate;
		double standbyRate = reliability.Sigma;
		double repairRate = reliability.RepairRate;
		int units = reliability.Phases;
		int required = reliability.Stages;
		int crews = reliability.Groups;
		double[] failureRates = new double[units];
		double[] repairRates = new double[units + 1];
		double[] weights = new double[units + 1];
		if (repairRate != 0.0 && crews > 0)
		{
			for (int i = 0; i < units; i++)
			{
				// While spares remain, required units run at FailureRate and the idle ones at
				// Sigma; once spares are used up, every remaining unit runs at FailureRate.
				if (i <= units - required)
				{
					failureRates[i] = required * failureRate + (units - required - i) * standbyRate;
				}
				else
				{
					failureRates[i] = (units - i) * failureRate;
				}
			}
			for (int j = 1; j <= units; j++)
			{
				int busyCrews;
				if (crews < j)
				{
					busyCrews = crews;
				}
				else
				{
					busyCrews = j;
				}
				repairRates[j] = busyCrews * repairRate;
			}
			weights[0] = 1.0;
			double total = 1.0;
			// Example: units 2, required 1, one crew, FailureRate 0.01, Sigma 0, RepairRate 0.1
			// gives weights 1, 0.1, 0.01 and total 1.11, so Numerator is about 0.009 and Value
			// about 0.0009.
			for (int k = 1; k <= units; k++)
			{
				weights[k] = weights[k - 1] * failureRates[k - 1] / repairRates[k];
				total += weights[k];
			}
			result.Numerator = 0.0;
			for (int l = units - required + 1; l <= units; l++)
			{
				double share = weights[l] / total;
				result.Numerator += share;
			}
			result.Value = required * failureRate * weights[units - required] / total;
			return result;
		}
		// Without repair or crews the result is Numerator 1 and Value 0.
		result.Numerator = 1.0;
		result.Value = 0.0;
		return result;
	}

	public static MarkovRate CalculateStandbyBinomial(ReliabilityModel reliability, double time)
	{
		StartupManager.GetCurrentProject();
		double failureRate = reliability.FailureRate;
		double repairRate = reliability.RepairRate;
		int components = reliability.ComponentCount;
		int required = reliability.ParallelCount;
		// Per-component unavailability rises as FailureRate times (1 - exp(-(FailureRate +
		// RepairRate) * time)) over (FailureRate + RepairRate); the frequency is FailureRate times
		// the working share. Both then go to the binomial with ComponentCount units and
		// ParallelCount required.
		double exponent = (failureRate + repairRate) * time;
		double unavailability = failureRate * ValueConverter.OneMinusExp(-exponent) / (failureRate + repairRate);
		double frequency = (1.0 - unavailability) * failureRate;
		return AnalysisState.CalculateBinomialDistribution(components, required, unavailability, frequency);
	}

	/// <summary>
	/// Numerator is the probability that at least required of total units are failed, each failed
	/// with the given probability; Value is required times frequency times the exactly-required
	/// probability over probability.
	/// </summary>
	public static MarkovRate CalculateBinomialDistribution(int total, int required, double probability, double frequency)
	{
		MarkovRate result = new MarkovRate();
		if (total == 1 && required == 1)
		{
			result.Numerator = probability;
			result.Value = frequency;
			return result;
		}
		// With probability 0 only Value is set, and only when one unit is required; Numerator
		// keeps the value a new MarkovRate holds.
		if (probability == 0.0)
		{
			if (required == 1)
			{
				result.Value = total * frequency;
			}
			return result;
		}
		if (probability == 1.0)
		{
			result.Numerator = 1.0;
			result.Value = 0.0;
			return result;
		}
		double sum = 0.0;
		int successes = required;
		double p = probability;
		// The exactly-required term is built with whichever of required or total - required is
		// smaller, swapping p for its complement, which gives the same binomial value in fewer
		// steps.
		if (total - required < successes)
		{
			successes = total - required;
			p = 1.0 - probability;
		}
		double term = 1.0;
		for (int i = 0; i < successes; i++)
		{
			term = term * p * (total - i) / (successes - i);
		}
		for (int i = 0; i < total - successes; i++)
		{
			term *= 1.0 - p;
		}
		sum += term;
		// The rate uses only the exactly-required term, so it is computed before the loop adds the
		// higher counts.
		double rate = required * frequency * sum / probability;
		// Each step turns the term for i - 1 failed into the term for i failed. Example: total 2,
		// required 1, probability 0.1 gives term 0.18, rate 1.8 times frequency, then adds 0.01
		// for a Numerator of 0.19.
		for (int i = required + 1; i <= total; i++)
		{
			term = term * probability * (total - i + 1) / (i * (1.0 - probability));
			sum += term;
		}
		result.Numerator = sum;
		result.Value = rate;
		return result;
	}

	public static MarkovRate CalculateLognormal(ReliabilityModel reliability, double time)
	{
		StartupManager.GetCurrentProject();
		MarkovRate result = new MarkovRate();
		// Sigma and mu are the log-space parameters that give a lognormal with mean Mttf and
		// standard deviation StdDeviation. A zero StdDeviation makes sigma 0, and a non-positive
		// time skips the calculation, so both results stay as a new MarkovRate holds them.
		double sigma = Math.Sqrt(Math.Log(1.0 + reliability.StdDeviation * reliability.StdDeviation / (reliability.Mttf * reliability.Mttf)));
		double mu = Math.Log(reliability.Mttf) - 0.5 * sigma * sigma;
		if (time > 0.0 && sigma > 0.0)
		{
			double logTime = Math.Log(time);
			result.Numerator = ProbabilityMath.NormalCdf((logTime - mu) / sigma);
			double z = (logTime - mu) / sigma;
			if (time > 0.0)
			{
				result.Value = Math.Exp(-0.5 * z * z) / (time * sigma * Math.Sqrt(6.284));
			}
		}
		return result;
	}

	public static MarkovRate CalculatePoisson(ReliabilityModel reliability, double time)
	{
		StartupManager.GetCurrentProject();
		MarkovRate result = new MarkovRate();
		double failureRate = reliability.FailureRate;
		int components = reliability.ComponentCount;
		int spares = reliability.SpareCount;
		// The loop sums mean^k / k! for k from 0 to SpareCount and keeps the last term. Numerator
		// is the chance of more than SpareCount failures and Value is the rate of the failure that
		// uses up the last spare. Example: SpareCount 1, mean 0.1 gives a sum of 1.1, so Numerator
		// is about 0.0047.
		double mean = components * failureRate * time;
		double term = 1.0;
		double sum = 1.0;
		double lastTerm = 1.0;
		for (int i = 0; i < spares; i++)
		{
			term = term * mean / (i + 1);
			sum += term;
			if (i == spares - 1)
			{
				lastTerm = term;
			}
		}
		sum /= Math.Exp(mean);
		result.Numerator = 1.0 - sum;
		result.Value = components * failureRate * lastTerm / Math.Exp(mean);
		return result;
	}

	public static MarkovRate CalculateWeibull(ReliabilityModel reliability, double time)
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		MarkovRate result = new MarkovRate();
		// A zero ScaleParameter or non-positive ShapeParameter returns an empty result, as does a
		// time not past ShapeDeviation, which shifts the curve's start.
		if (reliability.ScaleParameter != 0.0 && reliability.ShapeParameter > 0.0)
		{
			if (time <= reliability.ShapeDeviation)
			{
				return result;
			}
			double factor = AnalysisState.GetTimeUnitFactor(project);
			double repairTime = reliability.Mttr;
			// Mttr is scaled by the project's time unit factor before it is compared with times.
			if (factor != 1.0)
			{
				repairTime = factor * repairTime;
			}
			if (!(reliability.Tau > 0.0))
			{
				double hazard;
				// Without repair, Numerator is the plain Weibull unreliability at time; Value is
				// the hazard times the survival share.
				if (repairTime == 0.0)
				{
					hazard = Math.Pow((time - reliability.ShapeDeviation) / reliability.ScaleParameter, reliability.ShapeParameter);
					result.Numerator = ValueConverter.OneMinusExp(-hazard);
					hazard = Math.Pow((time - reliability.ShapeDeviation) / reliability.ScaleParameter, reliability.ShapeParameter - 1.0);
					hazard = hazard * reliability.ShapeParameter / reliability.ScaleParameter;
					result.Value = hazard * (1.0 - result.Numerator);
				}
				else
				{
					// With repair, only failures within the last repairTime count, so Numerator
					// uses the cumulative hazard between max(time - repairTime, 0) and time.
					double windowStart = time - repairTime;
					if (windowStart < 0.0)
					{
						windowStart = 0.0;
					}
					hazard = -Math.Pow((time - reliability.ShapeDeviation) / reliability.ScaleParameter, reliability.ShapeParameter);
					if (windowStart > reliability.ShapeDeviation)
					{
						hazard += Math.Pow((windowStart - reliability.ShapeDeviation) / reliability.ScaleParameter, reliability.ShapeParameter);
					}
					result.Numerator = ValueConverter.OneMinusExp(hazard);
					hazard = Math.Pow((time - reliability.ShapeDeviation) / reliability.ScaleParameter, reliability.ShapeParameter - 1.0);
					hazard = hazard * reliability.ShapeParameter / reliability.ScaleParameter;
					result.Value = hazard * (1.0 - result.Numerator);
				}
				return result;
			}
			// The 0.999999 factor puts a time exactly on a test instant into the interval that
			// ends there. Example: Tau 100 and time 200 give intervals 1, so the window runs from
			// 100 to 200.
			int intervals = (int)(0.999999 * time / reliability.Tau);
			double lastTest = intervals * reliability.Tau;
			double nextTest = lastTest + reliability.Tau;
			// When repair takes longer than the test interval, the window start moves back to
			// nextTest - repairTime, but never below 0.
			if (nextTest - repairTime < lastTest)
			{
				lastTest = nextTest - repairTime;
			}
			if (lastTest < 0.0)
			{
				lastTest = 0.0;
			}
			// The Simple approximation uses the cumulative hazard across the window; any other
			// setting passes the window to ProbabilityMath.IntegrateSensitivity.
			if (project.TestApproximation == AnalysisState.ApproximationMethod2.Simple)
			{
				double hazard = -Math.Pow((nextTest - reliability.ShapeDeviation) / reliability.ScaleParameter, reliability.ShapeParameter);
				if (lastTest > reliability.ShapeDeviation)
				{
					hazard += Math.Pow((lastTest - reliability.ShapeDeviation) / reliability.ScaleParameter, reliability.ShapeParameter);
				}
				result.Numerator = ValueConverter.OneMinusExp(hazard);
				hazard = Math.Pow((nextTest - reliability.ShapeDeviation) / reliability.ScaleParameter, reliability.ShapeParameter - 1.0);
				hazard = hazard * reliability.ShapeParameter / reliability.ScaleParameter;
				result.Value = hazard * (1.0 - result.Numerator);
			}
			else
			{
				result = ProbabilityMath.IntegrateSensitivity(reliability.ScaleParameter, reliability.ShapeParameter, reliability.ShapeDeviation, lastTest, nextTest);
			}
			return result;
		}
		return result;
	}

	public static MarkovRate CalculateTabulated(ReliabilityModel reliability, double time)
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		MarkovRate result = new MarkovRate();
		// The stored Unavailability and WeightFactor are returned unless the project has imports
		// and FindFillIndex finds a slot for time.
		result.Numerator = reliability.Unavailability;
		result.Value = reliability.WeightFactor;
		if (project.ImportCount != 0)
		{
			int index = AnalysisState.FindFillIndex(time);
			if (index != -1)
			{
				// With ResolveConflicts the table value replaces Numerator and Value is scaled by
				// the same ratio, falling back to WeightFactor when Unavailability is zero.
				// Otherwise both are multiplied by Coefficients[index]; for example Unavailability
				// 0.01 with a coefficient of 2 gives Numerator 0.02.
				if (project.ResolveConflicts)
				{
					result.Numerator = reliability.CoefficientMaxes[index];
					if (reliability.Unavailability != 0.0)
					{
						result.Value = reliability.WeightFactor * reliability.CoefficientMaxes[index] / reliability.Unavailability;
					}
					else
					{
						result.Value = reliability.WeightFactor;
					}
				}
				else
				{
					result.Numerator = reliability.Unavailability * reliability.Coefficients[index];
					result.Value = reliability.WeightFactor * reliability.Coefficients[index];
				}
			}
		}
		return result;
	}
}
