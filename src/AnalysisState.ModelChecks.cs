/*
 * Checks a fault tree or block diagram model before analysis and works out probability bands and
 * risk classes for its parts. ValidateModel runs a fixed series of checks for the chosen mode,
 * adds each finding to a ValidationResult with a blocking or non-blocking flag, and at the end
 * sets HasBlockingErrors from those flags. PropagateRiskLevels pushes bands down from seed gates
 * or top-level blocks, using ClassifyProbability for the seeds and ComputeRiskLevel to turn each
 * band and failure model into a class. ResetMismatchedBranches clears consequence slots on event
 * tree branches. Several methods reuse fields on model objects (UsageMark, Rank, Margin, Offset,
 * Weight) as working flags, so those fields hold meaningless values between calls.
 */
using ProjectLibrary;
using System;
using ReliabilityWorkbench;

internal partial class AnalysisState
{
	/// <summary>
	/// Runs every pre-analysis check for one model and collects the findings. FaultTree checks the
	/// fault tree and event tree side, BlockDiagram checks the block diagram side. Checks run in a fixed
	/// order and report in that order. Several of them write scratch flags onto the model (UsageMark,
	/// Rank, Margin) and read them back within this same call.
	/// </summary>
	public static ValidationResult ValidateModel(FaultTreeModel model, AnalysisState.SearchMode mode)
	{
		// Each finding is an object slot, a blocking flag and a translated text; HasBlockingErrors
		// is only worked out once, after every check has run.
		ValidationResult result = new ValidationResult();
		// Clearing UsageMark first stops marks left by an earlier call from making an unlinked
		// Markov model look used.
		for (int i = 0; i < model.MarkovModelCount(); i++)
		{
			model.GetMarkovModel(i).UsageMark = 0;
		}
		if (mode == AnalysisState.SearchMode.FaultTree)
		{
			// In FaultTree a primary event holds its Markov model index in TreeIndex, and -1 means
			// none is linked, so such events mark nothing.
			for (int i = 0; i < model.PrimaryEventCount(); i++)
			{
				EventData eventData = model.GetPrimaryEvent(i);
				if (eventData.LinkMode == AnalysisState.LinkKind.MarkovModel && eventData.TreeIndex != -1)
				{
					MarkovModel markov = model.GetMarkovModel(eventData.TreeIndex);
					markov.UsageMark = 1;
				}
			}
		}
		else
		{
			// In BlockDiagram the same link is held in the block's ParentIndex instead.
			for (int i = 0; i < model.RbdBlockCount(); i++)
			{
				ComponentRecord block = model.GetRbdBlock(i);
				if (block.LinkType == AnalysisState.LinkKind.MarkovModel && block.ParentIndex != -1)
				{
					MarkovModel markov = model.GetMarkovModel(block.ParentIndex);
					markov.UsageMark = 1;
				}
			}
		}
		// A stale Markov model is reported only when something in the current mode links to it;
		// unlinked stale models pass silently.
		for (int i = 0; i < model.MarkovModelCount(); i++)
		{
			MarkovModel markov = model.GetMarkovModel(i);
			if (markov.UsageMark == 1 && !markov.Results.IsCurrent)
			{
				ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.MARKOVMODEL, model, i, -1, -1);
				result.Add(slot, true, Translator.Translate("Calculation out of date for assigned Markov model"));
			}
		}
		if (mode == AnalysisState.SearchMode.BlockDiagram)
		{
			// A result above -1 is taken as a block index, and only that one block is reported
			// even if more blocks sit in loops.
			int loopBlock = DiagramRenderer.FindLoopStart();
			if (loopBlock > -1)
			{
				ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, model, loopBlock, -1, -1);
				result.Add(slot, true, Translator.Translate("Circular logic associated with the specified block"));
			}
		}
		else
		{
			// Every gate that FindCyclicGates returns gets its own blocking message, taken from
			// the Index of each returned slot.
			SlotList loopGates = DiagramRenderer.FindCyclicGates(model);
			for (int i = 0; i < loopGates.GetCount(); i++)
			{
				ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.GATE, model, loopGates.GetAt(i).Index, -1, -1);
				result.Add(slot, true, Translator.Translate("Circular logic associated with the specified gate"));
			}
		}
		if (mode == AnalysisState.SearchMode.BlockDiagram)
		{
			for (int i = 0; i < model.RbdBlockCount(); i++)
			{
				ComponentRecord block = model.GetRbdBlock(i);
				if (block.IsVisible)
				{
					// For each visible block the level is looked up; when the returned pair is not
					// Swapped, the block is reported, as a system when Depth is -1 and as a
					// sub-system otherwise.
					SwapPair pair = DiagramRenderer.FindUnplacedItemAtLevel(model, i);
					if (!pair.Swapped)
					{
						ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, model, i, -1, -1);
						if (block.Depth == -1)
						{
							result.Add(slot, true, Translator.Translate("System does not have a single input and output"));
						}
						else
						{
							result.Add(slot, true, Translator.Translate("Sub-system does not have a single input and output"));
						}
					}
				}
			}
		}
		if (mode == AnalysisState.SearchMode.BlockDiagram)
		{
			// Rank is reset and then counted, so after this loop it equals the number of
			// connections whose SecondaryReference points at that node.
			for (int i = 0; i < model.RbdNodeCount(); i++)
			{
				CurveItem node = model.GetRbdNode(i);
				node.Rank = 0;
			}
			for (int i = 0; i < model.RbdConnectionCount(); i++)
			{
				SectionLayout connection = model.GetRbdConnection(i);
				if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE)
				{
					CurveItem node = model.GetRbdNode(connection.SecondaryReference.Index);
					node.Rank++;
				}
			}
			for (int i = 0; i < model.RbdNodeCount(); i++)
			{
				CurveItem node = model.GetRbdNode(i);
				// A Weight above 1 acts as the vote number. For example, Weight 3 with only 2
				// counted connections fails, while Weight 0 or 1 is not checked.
				if (node.Weight > 1 && node.Rank < node.Weight)
				{
					ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.RBDNODE, model, i, -1, -1);
					result.Add(slot, true, Translator.Translate("Vote number must not exceed number of input connections to node"));
				}
			}
		}
		if (mode == AnalysisState.SearchMode.BlockDiagram)
		{
			for (int i = 0; i < model.RbdBlockCount(); i++)
			{
				ComponentRecord block = model.GetRbdBlock(i);
				// Only hidden blocks with a parent (Depth not -1) that are set to use a failure
				// model but have Index -1 get this non-blocking warning.
				if (!block.IsVisible && block.Depth != -1 && block.LinkType == AnalysisState.LinkKind.FailureModel && block.Index == -1)
				{
					ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, model, i, -1, -1);
					result.Add(slot, false, Translator.Translate("No failure model assigned"));
				}
			}
		}
		else
		{
			for (int i = 0; i < model.PrimaryEventCount(); i++)
			{
				EventData eventData = model.GetPrimaryEvent(i);
				// In FaultTree the failure model index is held in ParentIndex, not in Index as it is
				// for blocks.
				if (eventData.LinkMode == AnalysisState.LinkKind.FailureModel && eventData.ParentIndex == -1)
				{
					ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.PRIMARYEVENT, model, i, -1, -1);
					result.Add(slot, false, Translator.Translate("No failure model assigned"));
				}
			}
		}
		if (mode == AnalysisState.SearchMode.BlockDiagram)
		{
			for (int i = 0; i < model.RbdBlockCount(); i++)
			{
				ComponentRecord block = model.GetRbdBlock(i);
				// Blocks that do have a failure model pass on that model's own validation text;
				// the slot points at the failure model, so a model shared by several blocks is
				// reported once per block.
				if (!block.IsVisible && block.Depth != -1 && block.LinkType == AnalysisState.LinkKind.FailureModel && block.Index != -1)
				{
					RuleGroup failureModel = model.GetFailureModel(block.Index);
					string text = failureModel.GetValidationError();
					if (text.Length > 0)
					{
						ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.FAILUREMODEL, model, block.Index, -1, -1);
						result.Add(slot, true, text);
					}
				}
			}
		}
		else
		{
			// Same check for primary events, again reading the failure model index from
			// ParentIndex.
			for (int i = 0; i < model.PrimaryEventCount(); i++)
			{
				EventData eventData = model.GetPrimaryEvent(i);
				if (eventData.LinkMode == AnalysisState.LinkKind.FailureModel && eventData.ParentIndex != -1)
				{
					RuleGroup failureModel = model.GetFailureModel(eventData.ParentIndex);
					string text = failureModel.GetValidationError();
					if (text.Length > 0)
					{
						ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.FAILUREMODEL, model, eventData.ParentIndex, -1, -1);
						result.Add(slot, true, text);
					}
				}
			}
		}
		if (mode == AnalysisState.SearchMode.FaultTree)
		{
			// Each child of an event names a group; checked groups are counted. For example, an
			// event in two checked groups and one unchecked group counts 2 and gets a warning.
			for (int i = 0; i < model.PrimaryEventCount(); i++)
			{
				EventData eventData = model.GetPrimaryEvent(i);
				int disjointCount = 0;
				for (int j = 0; j < eventData.ChildCount(); j++)
				{
					if (model.GetPrimaryEventGroup(eventData.GetChild(j).Index).IsChecked)
					{
						disjointCount++;
					}
				}
				if (disjointCount > 1)
				{
					ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.PRIMARYEVENT, model, i, -1, -1);
					result.Add(slot, false, Translator.Translate("Event assigned to more than one disjoint group"));
				}
			}
		}
		// Margin is reused as a has-children flag: reset to 0, then set to 1 on every block named
		// as a parent by another block's Depth or by a repeat block's SortOrder.
		if (mode == AnalysisState.SearchMode.BlockDiagram)
		{
			for (int i = 0; i < model.RbdBlockCount(); i++)
			{
				model.GetRbdBlock(i).Margin = 0;
			}
			for (int i = 0; i < model.RbdBlockCount(); i++)
			{
				ComponentRecord block = model.GetRbdBlock(i);
				if (block.Depth != -1)
				{
					model.GetRbdBlock(block.Depth).Margin = 1;
				}
			}
			for (int i = 0; i < model.RbdRepeatBlockCount(); i++)
			{
				SeriesItem repeatBlock = model.GetRbdRepeatBlock(i);
				if (repeatBlock.SortOrder != -1)
				{
					model.GetRbdBlock(repeatBlock.SortOrder).Margin = 1;
				}
			}
			for (int i = 0; i < model.RbdBlockCount(); i++)
			{
				ComponentRecord block = model.GetRbdBlock(i);
				// A top-level block (Depth -1) still at 0 has no block or repeat block under it.
				if (block.Depth == -1 && block.Margin == 0)
				{
					ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, model, i, -1, -1);
					result.Add(slot, false, Translator.Translate("System contains no constituent blocks"));
				}
			}
		}
		// Priority gate order is only checked when BuildOnSave is set on the model.
		if (mode == AnalysisState.SearchMode.FaultTree && model.BuildOnSave)
		{
			for (int i = 0; i < model.GateCount(); i++)
			{
				LogicGate gate = model.GetGate(i);
				if (gate.Logic == LogicGate.LogicType.Priority)
				{
					// sequencePosition counts gate inputs and non-excluded primary events in entry
					// order; events are only checked while the position is below 6, and the first
					// mismatch stops the scan.
					int sequencePosition = 0;
					bool conflict = false;
					for (int j = 0; j < gate.GetEntryCount(); j++)
					{
						GateNode entry = gate.GetEntry(j);
						if (entry.Kind == LogicGate.EntryKind.Gate)
						{
							sequencePosition++;
						}
						else if (entry.Kind == LogicGate.EntryKind.PrimaryEvent && sequencePosition < 6)
						{
							EventData eventData = model.GetPrimaryEvent(entry.Index);
							// An event in Exclude does not take part in the ordering and does not
							// advance the position.
							if (eventData.Clamp != AnalysisState.ClampMode.Exclude)
							{
								// Positions 0 to 4 expect First to Fifth in turn, and position
								// 5 expects Last. For example, the second primary event after
								// one gate input sits at position 2 and must be Third.
								AnalysisState.ClampMode expected = AnalysisState.ClampMode.Off;
								if (sequencePosition == 0)
								{
									expected = AnalysisState.ClampMode.First;
								}
								else if (sequencePosition == 1)
								{
									expected = AnalysisState.ClampMode.Second;
								}
								else if (sequencePosition == 2)
								{
									expected = AnalysisState.ClampMode.Third;
								}
								else if (sequencePosition == 3)
								{
									expected = AnalysisState.ClampMode.Fourth;
								}
								else if (sequencePosition == 4)
								{
									expected = AnalysisState.ClampMode.Fifth;
								}
								else
								{
									expected = AnalysisState.ClampMode.Last;
								}
								if (eventData.Clamp != expected)
								{
									conflict = true;
									break;
								}
								// The position moves on only after a match. For example, inputs
								// Gate then Event(Second) pass: the gate moves the position to 1,
								// where Second is expected.
								sequencePosition++;
							}
						}
					}
					if (conflict)
					{
						ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.GATE, model, i, -1, -1);
						result.Add(slot, true, Translator.Translate("Priority AND gate has a conflicting sequence order"));
					}
				}
			}
		}
		if (mode == AnalysisState.SearchMode.FaultTree)
		{
			// Each slot j of StateValues holds a consequence index or -1, and that consequence's
			// own Index must equal j. For example, StateValues[2] = 5 needs
			// GetConsequence(5).Index to be 2; each bad slot adds its own message, so one branch
			// can be listed more than once.
			for (int i = 0; i < model.EtBranchCount(); i++)
			{
				EventNode branch = model.GetEtBranch(i);
				for (int j = 0; j < branch.StateValues.Length; j++)
				{
					if (branch.StateValues[j] != -1)
					{
						ItemSettings consequence = model.GetConsequence(branch.StateValues[j]);
						if (consequence.Index != j)
						{
							ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, model, i, -1, -1);
							result.Add(slot, true, Translator.Translate("Branch has a consequence category mis-match"));
						}
					}
				}
			}
		}
		if (mode == AnalysisState.SearchMode.FaultTree)
		{
			// Branches with ParentIndex -1 are the initiators here; each must find a column header
			// through its GroupIndex, with -1 meaning none was found.
			for (int i = 0; i < model.EtBranchCount(); i++)
			{
				EventNode branch = model.GetEtBranch(i);
				if (branch.ParentIndex == -1)
				{
					int headerIndex = FaultTreeModel.FindGroupIndex(model, branch.GroupIndex);
					if (headerIndex == -1)
					{
						ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, model, i, -1, -1);
						result.Add(slot, true, Translator.Translate("Event tree does not have a column header"));
					}
				}
			}
		}
		if (mode == AnalysisState.SearchMode.FaultTree)
		{
			for (int i = 0; i < model.EtBranchCount(); i++)
			{
				EventNode branch = model.GetEtBranch(i);
				// The SecondaryEventTree kind is only accepted on a branch with no parent.
				if (branch.ParentIndex != -1 && branch.Kind == EventNode.EventKind.SecondaryEventTree)
				{
					ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, model, i, -1, -1);
					result.Add(slot, true, Translator.Translate("Branch specified as a secondary event tree but is not an initiator"));
				}
			}
		}
		// ScrollStep is used as the index of the displayed branch, so this check is skipped when
		// it is -1 or ShowNodeIcons is off.
		if (mode == AnalysisState.SearchMode.FaultTree && model.ShowNodeIcons && model.ScrollStep != -1)
		{
			EventNode displayedBranch = model.GetEtBranch(model.ScrollStep);
			if (displayedBranch.Kind == EventNode.EventKind.SecondaryEventTree)
			{
				ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, model, model.ScrollStep, -1, -1);
				result.Add(slot, true, Translator.Translate("Visible ET consequences flag set with a secondary event tree displayed"));
			}
			else
			{
				int headerIndex = FaultTreeModel.FindGroupIndex(model, model.ScrollStep);
				int childCount = FaultTreeModel.GetNextChildIndex(model, model.ScrollStep);
				// The header test runs only when a header is found and GetNextChildIndex returns
				// more than 0, and reports when the first header item is a gate while
				// ShowRowNumbers is set and NodeLazyLoad is clear.
				if (headerIndex != -1 && childCount > 0)
				{
					EventSequence header = model.GetEtColumnHeader(headerIndex);
					if (header.GetItemCount() > 0)
					{
						SequenceItem firstItem = header.GetItem(0);
						if (firstItem.Kind == SequenceItem.NodeKind.Gate && model.ShowRowNumbers && !model.NodeLazyLoad)
						{
							ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, model, model.ScrollStep, -1, -1);
							result.Add(slot, true, Translator.Translate("Always modularize initiator gates flag must be set on if visible ET consequences flag is set on"));
						}
					}
				}
			}
		}
		if (mode == AnalysisState.SearchMode.FaultTree)
		{
			// For each initiator with a header and children, the branch kind and the first column
			// item are checked; the kind tests can add one message and the first-item test a
			// second.
			for (int i = 0; i < model.EtBranchCount(); i++)
			{
				EventNode branch = model.GetEtBranch(i);
				if (branch.ParentIndex == -1)
				{
					int headerIndex = FaultTreeModel.FindGroupIndex(model, branch.GroupIndex);
					int childCount = FaultTreeModel.GetNextChildIndex(model, branch.GroupIndex);
					if (headerIndex != -1 && childCount > 0)
					{
						EventSequence header = model.GetEtColumnHeader(headerIndex);
						SequenceItem firstItem = header.GetItem(0);
						SequenceItem.NodeKind firstKind = firstItem.Kind;
						int firstEvent = firstItem.EventIndex;
						if (branch.Kind == EventNode.EventKind.PartialGateFailure)
						{
							ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, model, i, -1, -1);
							result.Add(slot, true, Translator.Translate("Partial failure not permitted for initiator"));
						}
						else if (branch.Kind == EventNode.EventKind.Null)
						{
							ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, model, i, -1, -1);
							result.Add(slot, true, Translator.Translate("NULL type not permitted for initiator"));
						}
						else if (branch.Kind == EventNode.EventKind.Success)
						{
							ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, model, i, -1, -1);
							result.Add(slot, true, Translator.Translate("SUCCESS type not permitted for initiator"));
						}
						if (branch.Kind == EventNode.EventKind.PartialEventFailure)
						{
							ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, model, i, -1, -1);
							result.Add(slot, true, Translator.Translate("Partial failure not permitted for initiator"));
						}
						// When the first column is a primary event, a Position other than -1 on
						// that event is rejected for an initiator.
						if (firstKind == SequenceItem.NodeKind.Event && firstEvent != -1)
						{
							EventData eventData = model.GetPrimaryEvent(firstEvent);
							if (eventData.Position != -1)
							{
								ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, model, i, -1, -1);
								result.Add(slot, true, Translator.Translate("CCF model not permitted for initiator"));
							}
						}
					}
				}
			}
		}
		if (mode == AnalysisState.SearchMode.FaultTree)
		{
			for (int i = 0; i < model.GateCount(); i++)
			{
				LogicGate gate = model.GetGate(i);
				if (gate.Logic == LogicGate.LogicType.Transfer)
				{
					ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.GATE, model, i, -1, -1);
					result.Add(slot, false, Translator.Translate("Gate has no inputs"));
				}
			}
		}
		if (mode == AnalysisState.SearchMode.FaultTree)
		{
			// Each header item of gate or event kind that names no gate or event is reported
			// against the branch in header.Index. The first column of a SecondaryEventTree branch
			// may stay empty, and columns are shown 1-based, so j = 0 reads as column 1.
			for (int i = 0; i < model.EtColumnHeaderCount(); i++)
			{
				EventSequence header = model.GetEtColumnHeader(i);
				for (int j = 0; j < header.GetItemCount(); j++)
				{
					SequenceItem item = header.GetItem(j);
					if ((item.Kind == SequenceItem.NodeKind.Gate && item.GateIndex == -1) || (item.Kind == SequenceItem.NodeKind.Event && item.EventIndex == -1))
					{
						if (header.Index != -1)
						{
							EventNode branch = model.GetEtBranch(header.Index);
							if (j != 0 || branch.Kind != EventNode.EventKind.SecondaryEventTree)
							{
								int column = j + 1;
								ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, model, header.Index, -1, -1);
								result.Add(slot, false, Translator.Translate("No event specified for column") + " " + column.ToString());
							}
						}
					}
				}
			}
		}
		if (mode == AnalysisState.SearchMode.FaultTree)
		{
			// The gates' state is recomputed before IsCollapsed and IsRepairable are read below.
			model.RecomputeGateStates();
			bool anyRetained = false;
			for (int i = 0; i < model.GateCount(); i++)
			{
				LogicGate gate = model.GetGate(i);
				if (gate.IsCollapsed && !gate.IsRepairable)
				{
					ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.GATE, model, i, -1, -1);
					result.Add(slot, false, Translator.Translate("Retain results flag off for TOP gate"));
				}
				if (gate.IsRepairable)
				{
					anyRetained = true;
				}
			}
			// With no gate set to retain results, the model passes only when it has event tree
			// branches; otherwise a blocking message with no object slot is added.
			if (!anyRetained && model.EtBranchCount() == 0)
			{
				ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.NULLOBJECT, model, -1, -1, -1);
				result.Add(slot, true, Translator.Translate("Set retain results flag on for at least one gate"));
			}
		}
		// UseSizeLimit is a static setting on AnalysisState, not a field of the model.
		if (mode == AnalysisState.SearchMode.FaultTree && AnalysisState.UseSizeLimit)
		{
			for (int i = 0; i < model.GateCount(); i++)
			{
				LogicGate gate = model.GetGate(i);
				if (gate.IsInverted && !gate.IsRepairable)
				{
					ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.GATE, model, i, -1, -1);
					result.Add(slot, true, Translator.Translate("Retain results flag must be set on for 'Partial Analysis' gate"));
				}
			}
		}
		if (mode == AnalysisState.SearchMode.FaultTree)
		{
			for (int i = 0; i < model.GateCount(); i++)
			{
				LogicGate gate = model.GetGate(i);
				// ValidateGate returns an empty string when it has nothing to report.
				string gateError = DiagramRenderer.ValidateGate(gate);
				if (gateError.Length > 0)
				{
					ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.GATE, model, i, -1, -1);
					result.Add(slot, true, gateError);
				}
			}
		}
		if (mode == AnalysisState.SearchMode.FaultTree)
		{
			// gateStates uses -1 for not yet worked out, 0 for mixed, 1 for enabler only and 2 for
			// initiator. Passes repeat until one pass resolves no gate, so a gate is only worked
			// out after all its gate inputs are, and gates whose inputs never resolve stay at -1
			// without a message.
			int[] gateStates = new int[model.GateCount()];
			for (int i = 0; i < model.GateCount(); i++)
			{
				gateStates[i] = -1;
			}
			bool progress;
			do
			{
				progress = false;
				for (int i = 0; i < model.GateCount(); i++)
				{
					LogicGate gate = model.GetGate(i);
					if (gateStates[i] != -1)
					{
						continue;
					}
					int inputCount = gate.GetEntryCount();
					int initiatorCount = 0;
					int enablerCount = 0;
					bool resolved = true;
					// Primary events count only when clamped EnablerOnly or InitiatorOnly; any
					// other event counts as neither, so it keeps its gate out of state 1.
					for (int j = 0; j < inputCount; j++)
					{
						GateNode entry = gate.GetEntry(j);
						if (entry.Kind == LogicGate.EntryKind.Gate)
						{
							if (gateStates[entry.Index] == -1)
							{
								resolved = false;
								break;
							}
							if (gateStates[entry.Index] == 1)
							{
								enablerCount++;
							}
							else if (gateStates[entry.Index] == 2)
							{
								initiatorCount++;
							}
						}
						else if (entry.Kind == LogicGate.EntryKind.PrimaryEvent)
						{
							EventData eventData = model.GetPrimaryEvent(entry.Index);
							if (eventData.Clamp == AnalysisState.ClampMode.EnablerOnly)
							{
								enablerCount++;
							}
							else if (eventData.Clamp == AnalysisState.ClampMode.InitiatorOnly)
							{
								initiatorCount++;
							}
						}
					}
					if (!resolved)
					{
						continue;
					}
					// With NodeSelectOnClick set, an OR gate must have either no initiator inputs
					// or only initiator inputs. For example, 3 inputs with 1 initiator is
					// reported.
					if (model.NodeSelectOnClick && gate.Logic == LogicGate.LogicType.Or && initiatorCount > 0 && initiatorCount != inputCount)
					{
						ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.GATE, model, i, -1, -1);
						result.Add(slot, true, Translator.Translate("Initiator inconsistency under gate"));
					}
					else
					{
						if (gate.Logic == LogicGate.LogicType.And || gate.Logic == LogicGate.LogicType.Priority || gate.Logic == LogicGate.LogicType.Inhibit)
						{
							// AND, Priority and Inhibit gates accept at most one initiator input,
							// while Vote, Xor and Not gates accept none.
							if (initiatorCount > 0 && initiatorCount != 1)
							{
								ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.GATE, model, i, -1, -1);
								result.Add(slot, true, Translator.Translate("Initiator inconsistency under gate"));
							}
						}
						if (gate.Logic == LogicGate.LogicType.Vote || gate.Logic == LogicGate.LogicType.Xor || gate.Logic == LogicGate.LogicType.Not)
						{
							if (initiatorCount > 0)
							{
								ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.GATE, model, i, -1, -1);
								result.Add(slot, true, Translator.Translate("Initiator inconsistency under gate"));
							}
						}
					}
					// A gate counts as resolved even when it was reported, so each gate is checked
					// at most once.
					progress = true;
					// For example, an AND gate with one InitiatorOnly and one EnablerOnly event
					// becomes 2, and an OR gate with no inputs also becomes 2 because 0 equals 0.
					if ((gate.Logic == LogicGate.LogicType.And || gate.Logic == LogicGate.LogicType.Priority || gate.Logic == LogicGate.LogicType.Inhibit) && initiatorCount == 1)
					{
						gateStates[i] = 2;
					}
					else if ((gate.Logic == LogicGate.LogicType.Or || gate.Logic == LogicGate.LogicType.Null) && initiatorCount == inputCount)
					{
						gateStates[i] = 2;
					}
					else if (enablerCount == inputCount)
					{
						gateStates[i] = 1;
					}
					else
					{
						gateStates[i] = 0;
					}
				}
			}
			while (progress);
		}
		// Unless SearchAnchored is set, any primary event whose name finds a gate through
		// FindGateIndex is a blocking error.
		if (mode == AnalysisState.SearchMode.FaultTree && !model.SearchAnchored)
		{
			for (int i = 0; i < model.PrimaryEventCount(); i++)
			{
				EventData eventData = model.GetPrimaryEvent(i);
				int gateIndex = model.FindGateIndex(eventData.Name);
				if (gateIndex != -1)
				{
					ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.PRIMARYEVENT, model, i, -1, -1);
					result.Add(slot, true, Translator.Translate("Event name matches a gate name"));
				}
			}
		}
		// Any single blocking message marks the whole result as blocking.
		for (int i = 0; i < result.messages.Count; i++)
		{
			ValidationMessage message = (ValidationMessage)result.messages[i];
			if (message.IsBlocking)
			{
				result.HasBlockingErrors = true;
			}
		}
		return result;
	}

	public static ValidationResult SummarizeReport(FaultTreeModel model, AnalysisState.SearchMode mode)
	{
		ValidationResult result = new ValidationResult();
		for (int i = 0; i < result.messages.Count; i++)
		{
			ValidationMessage message = (ValidationMessage)result.messages[i];
			if (message.IsBlocking)
			{
				result.HasBlockingErrors = true;
			}
		}
		return result;
	}

	/// <summary>
	/// Only FaultTree models have event tree branches to reset; other modes return at once.
	/// </summary>
	public static void ResetMismatchedBranches(FaultTreeModel model, AnalysisState.SearchMode mode)
	{
		if (mode != AnalysisState.SearchMode.FaultTree)
		{
			return;
		}
		for (int i = 0; i < model.EtColumnHeaderCount(); i++)
		{
			EventSequence header = model.GetEtColumnHeader(i);
			// For each column header, a branch in that header's group keeps its consequence slots
			// only when PrimaryIndex equals the child count minus 1. For example, with a count of
			// 4 only branches at PrimaryIndex 3 keep them, and every other branch has all slots
			// set to -1.
			int childCount = FaultTreeModel.GetNextChildIndex(model, header.Index);
			for (int j = 0; j < model.EtBranchCount(); j++)
			{
				EventNode branch = model.GetEtBranch(j);
				if (branch.GroupIndex == header.Index && branch.PrimaryIndex != childCount - 1)
				{
					for (int k = 0; k < branch.StateValues.Length; k++)
					{
						branch.StateValues[k] = -1;
					}
				}
			}
		}
	}

	/// <summary>
	/// Pushes the probability band down from collapsed top gates, or top-level systems in BlockDiagram,
	/// to everything beneath them. Each item takes the highest band of any ancestor. Events and
	/// blocks then get a risk class, which in FaultTree is rolled back up to the gates.
	/// </summary>
	public static void PropagateRiskLevels(FaultTreeModel model, AnalysisState.SearchMode mode)
	{
		if (mode == AnalysisState.SearchMode.FaultTree)
		{
			// Offset marks a gate as having a band: collapsed gates are the seeds, and their Band
			// is rebuilt from Percentage only when ValidateOnImport is set, otherwise their stored
			// Band is used.
			model.RecomputeGateStates();
			for (int i = 0; i < model.GateCount(); i++)
			{
				LogicGate gate = model.GetGate(i);
				if (gate.IsCollapsed)
				{
					if (model.ValidateOnImport)
					{
						gate.Band = AnalysisState.ClassifyProbability(gate.Percentage);
					}
					gate.Offset = 1;
				}
				else
				{
					gate.Offset = 0;
				}
			}
			for (int i = 0; i < model.PrimaryEventCount(); i++)
			{
				EventData eventData = model.GetPrimaryEvent(i);
				// Weight on events is reused as the same has-band flag and is cleared before
				// propagation.
				eventData.Weight = 0;
			}
			bool changed;
			// Passes repeat until nothing changes; a child reached from more than one seed keeps
			// the highest band. For example, a gate under a Level2 seed and a Level3 seed ends at
			// Level3. Bands only rise and flags only go from 0 to 1, so the loop ends.
			do
			{
				changed = false;
				for (int i = 0; i < model.GateCount(); i++)
				{
					LogicGate gate = model.GetGate(i);
					if (gate.Offset == 1)
					{
						for (int j = 0; j < gate.GetEntryCount(); j++)
						{
							GateNode entry = gate.GetEntry(j);
							if (entry.Kind == LogicGate.EntryKind.Gate)
							{
								LogicGate childGate = model.GetGate(entry.Index);
								if (childGate.Offset == 0 || childGate.Band < gate.Band)
								{
									childGate.Band = gate.Band;
									// Child gates take the parent's Percentage along with its
									// Band, while events take only the Band.
									childGate.Percentage = gate.Percentage;
									childGate.Offset = 1;
									changed = true;
								}
							}
							else
							{
								EventData eventData = model.GetPrimaryEvent(entry.Index);
								if (eventData.Weight == 0 || eventData.Band < gate.Band)
								{
									eventData.Band = gate.Band;
									eventData.Weight = 1;
									changed = true;
								}
							}
						}
					}
				}
			}
			while (changed);
			for (int i = 0; i < model.PrimaryEventCount(); i++)
			{
				EventData eventData = model.GetPrimaryEvent(i);
				// Events without a failure model keep NotSet.
				eventData.Classes = AnalysisState.ClassCount.NotSet;
				if (eventData.LinkMode == AnalysisState.LinkKind.FailureModel)
				{
					// The event's ParentIndex is passed as the failure model index, matching the
					// FaultTree layout used in ValidateModel.
					eventData.Classes = AnalysisState.ComputeRiskLevel(model, eventData.Band, eventData.ParentIndex);
				}
			}
			for (int i = 0; i < model.GateCount(); i++)
			{
				LogicGate gate = model.GetGate(i);
				// All gate classes start at NotSet so the rollup below starts from scratch on
				// every call.
				gate.ClassCount = AnalysisState.ClassCount.NotSet;
			}
			// Each gate takes the highest class among its event inputs and among child gates that
			// are not AND or Vote, comparing ClassCount values with >, and passes repeat until
			// stable. For example, an OR gate over an event of One and an OR child of Two ends at
			// Two; were the child an AND gate, its Two would be skipped.
			do
			{
				changed = false;
				for (int i = 0; i < model.GateCount(); i++)
				{
					LogicGate gate = model.GetGate(i);
					for (int j = 0; j < gate.GetEntryCount(); j++)
					{
						GateNode entry = gate.GetEntry(j);
						if (entry.Kind == LogicGate.EntryKind.Gate)
						{
							LogicGate childGate = model.GetGate(entry.Index);
							if (childGate.Logic != LogicGate.LogicType.And && childGate.Logic != LogicGate.LogicType.Vote && childGate.ClassCount > gate.ClassCount)
							{
								gate.ClassCount = childGate.ClassCount;
								changed = true;
							}
						}
						else
						{
							EventData eventData = model.GetPrimaryEvent(entry.Index);
							if (eventData.Classes > gate.ClassCount)
							{
								gate.ClassCount = eventData.Classes;
								changed = true;
							}
						}
					}
				}
			}
			while (changed);
		}
		if (mode == AnalysisState.SearchMode.BlockDiagram)
		{
			// In BlockDiagram the top-level blocks (Depth -1) are the seeds and Margin is the
			// has-band flag; Band is rebuilt from Scale only when ValidateOnImport is set.
			for (int i = 0; i < model.RbdBlockCount(); i++)
			{
				ComponentRecord block = model.GetRbdBlock(i);
				if (block.Depth == -1)
				{
					if (model.ValidateOnImport)
					{
						block.Band = AnalysisState.ClassifyProbability(block.Scale);
					}
					block.Margin = 1;
				}
				else
				{
					block.Margin = 0;
				}
			}
			bool changed;
			// Each block copies Band and Scale from its parent (found by Depth) once the parent
			// has a band, repeating until no block changes, so deeper blocks receive the band over
			// later passes.
			do
			{
				changed = false;
				for (int i = 0; i < model.RbdBlockCount(); i++)
				{
					ComponentRecord block = model.GetRbdBlock(i);
					if (block.Depth != -1)
					{
						ComponentRecord parentBlock = model.GetRbdBlock(block.Depth);
						if (parentBlock.Margin == 1)
						{
							if (block.Margin == 0 || block.Band < parentBlock.Band)
							{
								block.Band = parentBlock.Band;
								block.Scale = parentBlock.Scale;
								block.Margin = 1;
								changed = true;
							}
						}
					}
				}
			}
			while (changed);
			for (int i = 0; i < model.RbdBlockCount(); i++)
			{
				ComponentRecord block = model.GetRbdBlock(i);
				block.CountClass = AnalysisState.ClassCount.NotSet;
				// Only hidden blocks linked to a failure model get a class. All other blocks stay
				// at NotSet.
				if (!block.IsVisible && block.LinkType == AnalysisState.LinkKind.FailureModel)
				{
					block.CountClass = AnalysisState.ComputeRiskLevel(model, block.Band, block.Index);
				}
			}
		}
	}

	/// <summary>
	/// Bands use inclusive upper bounds. For example, 100.0 gives Level1, 100.5 gives Level2,
	/// 1000.0 gives Level2, and anything above 10000.0 gives Level4.
	/// </summary>
	public static AnalysisState.ProbabilityBand ClassifyProbability(double value)
	{
		// There is no lower bound, so zero and negative values also give Level1.
		if (value <= 100.0)
		{
			return AnalysisState.ProbabilityBand.Level1;
		}
		if (value <= 1000.0)
		{
			return AnalysisState.ProbabilityBand.Level2;
		}
		if (value <= 10000.0)
		{
			return AnalysisState.ProbabilityBand.Level3;
		}
		return AnalysisState.ProbabilityBand.Level4;
	}

	/// <summary>
	/// Looks up the class from the failure model's coverage and the given band. It returns NotSet
	/// when no failure model is given, when the model type is neither IEC 61508 variant, or when
	/// the approximation method is neither TypeA nor TypeB.
	/// </summary>
	public static AnalysisState.ClassCount ComputeRiskLevel(FaultTreeModel model, AnalysisState.ProbabilityBand band, int failureModelIndex)
	{
		// The result stays NotSet unless a bracket and band below match it.
		AnalysisState.ClassCount result = AnalysisState.ClassCount.NotSet;
		if (failureModelIndex == -1)
		{
			return result;
		}
		RuleGroup failureModel = model.GetFailureModel(failureModelIndex);
		double coverage;
		if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508 || failureModel.Settings.Kind == ReliabilityModel.ModelType.Iec61508Ft)
		{
			// Coverage brackets are below 60, 60 to below 90, 90 to below 99, and 99 or more. For
			// example, MissionTime 10 and MaxValue 90 give 100 - 10 * 0.1 = 99, the top bracket,
			// while MissionTime 50 and MaxValue 20 give 100 - 40 = 60, the second bracket.
			coverage = 100.0 - failureModel.Settings.MissionTime * (1.0 - 0.01 * failureModel.Settings.MaxValue);
			if (failureModel.Settings.Approximation == AnalysisState.ApproximationMethod.TypeA)
			{
				if (coverage < 60.0)
				{
					if (band == AnalysisState.ProbabilityBand.Level1)
					{
						result = AnalysisState.ClassCount.Zero;
					}
					else if (band == AnalysisState.ProbabilityBand.Level2)
					{
						result = AnalysisState.ClassCount.One;
					}
					else if (band == AnalysisState.ProbabilityBand.Level3)
					{
						result = AnalysisState.ClassCount.Two;
					}
					else if (band == AnalysisState.ProbabilityBand.Level4)
					{
						result = AnalysisState.ClassCount.Three;
					}
				}
				else if (coverage < 90.0)
				{
					// For example, TypeA with coverage 75 and Level3 gives One.
					if (band == AnalysisState.ProbabilityBand.Level1)
					{
						result = AnalysisState.ClassCount.Zero;
					}
					else if (band == AnalysisState.ProbabilityBand.Level2)
					{
						result = AnalysisState.ClassCount.Zero;
					}
					else if (band == AnalysisState.ProbabilityBand.Level3)
					{
						result = AnalysisState.ClassCount.One;
					}
					else if (band == AnalysisState.ProbabilityBand.Level4)
					{
						result = AnalysisState.ClassCount.Two;
					}
				}
				else if (coverage < 99.0)
				{
					// For TypeA the 90 to 99 bracket and the top bracket map the bands the same
					// way.
					if (band == AnalysisState.ProbabilityBand.Level1)
					{
						result = AnalysisState.ClassCount.Zero;
					}
					else if (band == AnalysisState.ProbabilityBand.Level2)
					{
						result = AnalysisState.ClassCount.Zero;
					}
					else if (band == AnalysisState.ProbabilityBand.Level3)
					{
						result = AnalysisState.ClassCount.Zero;
					}
					else if (band == AnalysisState.ProbabilityBand.Level4)
					{
						result = AnalysisState.ClassCount.One;
					}
				}
				else if (band == AnalysisState.ProbabilityBand.Level1)
				{
					result = AnalysisState.ClassCount.Zero;
				}
				else if (band == AnalysisState.ProbabilityBand.Level2)
				{
					result = AnalysisState.ClassCount.Zero;
				}
				else if (band == AnalysisState.ProbabilityBand.Level3)
				{
					result = AnalysisState.ClassCount.Zero;
				}
				else if (band == AnalysisState.ProbabilityBand.Level4)
				{
					result = AnalysisState.ClassCount.One;
				}
			}
			else if (failureModel.Settings.Approximation == AnalysisState.ApproximationMethod.TypeB)
			{
				// TypeB gives the same class as TypeA or a higher one for the same coverage
				// and band. For example, below 60 coverage with Level4 gives Four instead of
				// Three.
				if (coverage < 60.0)
				{
					if (band == AnalysisState.ProbabilityBand.Level1)
					{
						result = AnalysisState.ClassCount.One;
					}
					else if (band == AnalysisState.ProbabilityBand.Level2)
					{
						result = AnalysisState.ClassCount.Two;
					}
					else if (band == AnalysisState.ProbabilityBand.Level3)
					{
						result = AnalysisState.ClassCount.Three;
					}
					else if (band == AnalysisState.ProbabilityBand.Level4)
					{
						result = AnalysisState.ClassCount.Four;
					}
				}
				else if (coverage < 90.0)
				{
					if (band == AnalysisState.ProbabilityBand.Level1)
					{
						result = AnalysisState.ClassCount.Zero;
					}
					else if (band == AnalysisState.ProbabilityBand.Level2)
					{
						result = AnalysisState.ClassCount.One;
					}
					else if (band == AnalysisState.ProbabilityBand.Level3)
					{
						result = AnalysisState.ClassCount.Two;
					}
					else if (band == AnalysisState.ProbabilityBand.Level4)
					{
						result = AnalysisState.ClassCount.Three;
					}
				}
				else if (coverage < 99.0)
				{
					if (band == AnalysisState.ProbabilityBand.Level1)
					{
						result = AnalysisState.ClassCount.Zero;
					}
					else if (band == AnalysisState.ProbabilityBand.Level2)
					{
						result = AnalysisState.ClassCount.Zero;
					}
					else if (band == AnalysisState.ProbabilityBand.Level3)
					{
						result = AnalysisState.ClassCount.One;
					}
					else if (band == AnalysisState.ProbabilityBand.Level4)
					{
						result = AnalysisState.ClassCount.Two;
					}
				}
				else if (band == AnalysisState.ProbabilityBand.Level1)
				{
					// In the top bracket TypeB gives the same classes as TypeA.
					result = AnalysisState.ClassCount.Zero;
				}
				else if (band == AnalysisState.ProbabilityBand.Level2)
				{
					result = AnalysisState.ClassCount.Zero;
				}
				else if (band == AnalysisState.ProbabilityBand.Level3)
				{
					result = AnalysisState.ClassCount.Zero;
				}
				else if (band == AnalysisState.ProbabilityBand.Level4)
				{
					result = AnalysisState.ClassCount.One;
				}
			}
		}
		return result;
	}
}
