/*
 * Rewrites fault tree logic in three ways: it swaps gate logic in the current project to form the
 * dual tree, builds new fault tree gates and primary events from the project's RBD nodes, blocks,
 * repeat blocks and connections, and swaps a single selected transfer gate with a primary event or
 * the reverse. Every method reads the project from StartupManager.GetCurrentProject and edits it
 * in place. The RBD build appends gates and then simplifies only the gates from its starting count
 * upward. Each method returns false when it stops early, including when the user declines a
 * prompt, and true when its changes are applied.
 */
using System;
using System.Windows.Forms;

internal class FaultTreeConverter
{
	public static void Initialize()
	{
	}

	/// <summary>
	/// Asks before going on if any gate is Inhibit, Priority, Xor or Not, because those types are
	/// left as they are. It then swaps every Or with And and turns every Vote threshold k over n
	/// entries into n - k + 1.
	/// </summary>
	public static bool PrepareDualTreeConversion()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		// Set when at least one gate has a type that the swap below leaves unchanged; the loop
		// does not stop at the first one, but one is enough to trigger the prompt.
		bool hasUnconvertible = false;
		for (int i = 0; i < model.GateCount(); i++)
		{
			LogicGate gate = model.GetGate(i);
			if (gate.Logic == LogicGate.LogicType.Inhibit || gate.Logic == LogicGate.LogicType.Priority || gate.Logic == LogicGate.LogicType.Xor || gate.Logic == LogicGate.LogicType.Not)
			{
				hasUnconvertible = true;
			}
		}
		if (hasUnconvertible)
		{
			string text = Translator.Translate("The INHIBIT, PRIORITY, XOR and NOT gates in the current project will not be converted. Do you wish to continue ?");
			DialogResult dialogResult = MessageHelper.ShowMessage(text, Translator.Translate("Conversion Query"), MessageBoxButtons.YesNo);
			// Answering No returns before the undo step is recorded, so a declined conversion
			// leaves no undo entry and no change.
			if (dialogResult == DialogResult.No)
			{
				return false;
			}
		}
		// The undo step is recorded before any gate is changed, so one undo restores the whole
		// swap.
		model.RecordUndoStep(UndoAction.UndoKind.Convert, Translator.Translate("To Dual Tree"));
		model.ResetState(AnalysisState.SearchMode.Default);
		for (int j = 0; j < model.GateCount(); j++)
		{
			LogicGate gate = model.GetGate(j);
			if (gate.Logic == LogicGate.LogicType.Or)
			{
				gate.Logic = LogicGate.LogicType.And;
			}
			else if (gate.Logic == LogicGate.LogicType.And)
			{
				gate.Logic = LogicGate.LogicType.Or;
			}
			else if (gate.Logic == LogicGate.LogicType.Vote)
			{
				int entryCount = gate.GetEntryCount();
				// A k-out-of-n vote becomes (n - k + 1)-out-of-n in the dual. For example, 2 of 3
				// entries gives 3 - 2 + 1 = 2, and 1 of 4 gives 4.
				int threshold = entryCount - gate.InputCount + 1;
				// A threshold above the entry count makes the result zero or negative, for example
				// 3 entries with InputCount 4 gives 0, so it is raised to 1.
				if (threshold < 1)
				{
					threshold = 1;
				}
				gate.InputCount = threshold;
			}
		}
		return true;
	}

	/// <summary>
	/// Adds one And gate per RBD node and one Or gate per block and per repeat block. It wires them
	/// from the RBD connections and parent links, and hangs a primary event under each block that
	/// is not visible. It then simplifies the new gates, picks a root gate and refreshes the layout
	/// and display settings.
	/// </summary>
	public static bool ConvertToDualTree()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		// Gates at this index and above are the ones built here; every later simplification pass
		// starts from this index, so gates that existed before are never rewritten.
		int firstNewGate = model.GateCount();
		// These three arrays map each RBD node, block and repeat block index to the gate index
		// created for it, and the wiring passes below look gates up through them.
		int[] nodeGates = new int[model.RbdNodeCount()];
		for (int i = 0; i < model.RbdNodeCount(); i++)
		{
			CurveItem node = model.GetRbdNode(i);
			string objectId = model.GetObjectCode(FaultTreeModel.ObjectType.GATE);
			int gateIndex = model.AddGate(objectId);
			LogicGate gate = model.GetGate(gateIndex);
			// The node weight is stored as InputCount on an And gate. The And-to-Vote pass further
			// down turns it into a vote threshold once the number of entries is known.
			gate.InputCount = node.Weight;
			gate.Logic = LogicGate.LogicType.And;
			nodeGates[i] = gateIndex;
		}
		int[] blockGates = new int[model.RbdBlockCount()];
		for (int j = 0; j < model.RbdBlockCount(); j++)
		{
			ComponentRecord block = model.GetRbdBlock(j);
			string objectId = model.GetObjectCode(FaultTreeModel.ObjectType.GATE);
			int gateIndex = model.AddGate(objectId);
			LogicGate gate = model.GetGate(gateIndex);
			if (block.IsVisible)
			{
				gate.Description = block.Title;
			}
			// InputCount -1 marks block and repeat block gates, so the splitting pass can tell
			// them apart from node gates, whose InputCount holds a weight.
			gate.InputCount = -1;
			gate.Logic = LogicGate.LogicType.Or;
			blockGates[j] = gateIndex;
		}
		int[] repeatGates = new int[model.RbdRepeatBlockCount()];
		for (int k = 0; k < model.RbdRepeatBlockCount(); k++)
		{
			SeriesItem repeatBlock = model.GetRbdRepeatBlock(k);
			// A repeat block takes its description from the block named by its ParentId, and only
			// when that block is visible.
			ComponentRecord block = model.GetRbdBlock(repeatBlock.ParentId);
			string objectId = model.GetObjectCode(FaultTreeModel.ObjectType.GATE);
			int gateIndex = model.AddGate(objectId);
			LogicGate gate = model.GetGate(gateIndex);
			if (block.IsVisible)
			{
				gate.Description = block.Title;
			}
			gate.InputCount = -1;
			gate.Logic = LogicGate.LogicType.Or;
			repeatGates[k] = gateIndex;
		}
		// Only entries for blocks that are not visible are filled in; the other slots stay 0 and
		// are read only for blocks that are not visible.
		int[] blockEvents = new int[model.RbdBlockCount()];
		for (int l = 0; l < model.RbdBlockCount(); l++)
		{
			ComponentRecord block = model.GetRbdBlock(l);
			if (!block.IsVisible)
			{
				string objectId = model.FormatObjectName(FaultTreeModel.ObjectType.PRIMARYEVENT, block.Name);
				int eventIndex = model.AddPrimaryEvent(objectId);
				EventData eventData = model.GetPrimaryEvent(eventIndex);
				// The event keeps the code from FormatObjectName unless no primary event is
				// already found under the block's name, in which case it takes that name directly.
				if (model.FindPrimaryEventIndex(block.Name) == -1)
				{
					eventData.Name = block.Name;
				}
				eventData.Description = block.Title;
				blockEvents[l] = eventIndex;
				eventData.EndRow = block.Top;
				eventData.Formula = block.Font;
				eventData.Factor = block.Spacing;
				eventData.StartRow = block.Left;
				eventData.ParentIndex = block.Index;
				eventData.TreeIndex = block.ParentIndex;
				eventData.LinkMode = block.LinkType;
				eventData.Clamp = block.Model;
				eventData.Position = block.Level;
				eventData.Source = block.Caption;
				eventData.Tag = block.Header;
				eventData.Comment = block.Footer;
				eventData.Unit = block.Prefix;
				eventData.Group = block.Suffix;
				eventData.Owner = block.Unit;
				eventData.Reference = block.Formula;
				eventData.Label = block.Label;
				eventData.ExternalId = block.Stride;
			}
		}
		// These three loops clear the flags that the connection pass then sets on every object
		// that is the source of a connection.
		for (int m = 0; m < model.RbdNodeCount(); m++)
		{
			model.GetRbdNode(m).IsEnabled = false;
		}
		for (int n = 0; n < model.RbdBlockCount(); n++)
		{
			model.GetRbdBlock(n).IsHidden = false;
		}
		for (int i = 0; i < model.RbdRepeatBlockCount(); i++)
		{
			model.GetRbdRepeatBlock(i).IsEnabled = false;
		}
		for (int i = 0; i < model.RbdConnectionCount(); i++)
		{
			SectionLayout connection = model.GetRbdConnection(i);
			int fromGate = -1;
			int toGate = -1;
			// The source end of a connection flags its object: a block gets IsHidden set to true,
			// while a repeat block or node gets IsEnabled set to true.
			if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
			{
				fromGate = blockGates[connection.PrimaryReference.Index];
				model.GetRbdBlock(connection.PrimaryReference.Index).IsHidden = true;
			}
			else if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
			{
				fromGate = repeatGates[connection.PrimaryReference.Index];
				model.GetRbdRepeatBlock(connection.PrimaryReference.Index).IsEnabled = true;
			}
			else if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE)
			{
				fromGate = nodeGates[connection.PrimaryReference.Index];
				model.GetRbdNode(connection.PrimaryReference.Index).IsEnabled = true;
			}
			if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
			{
				toGate = blockGates[connection.SecondaryReference.Index];
			}
			else if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
			{
				toGate = repeatGates[connection.SecondaryReference.Index];
			}
			else if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE)
			{
				toGate = nodeGates[connection.SecondaryReference.Index];
			}
			// Each RBD connection makes the source's gate an input of the target's gate. If a
			// connection end is not a block, repeat block or node, the index stays -1 and the
			// connection is skipped.
			if (fromGate == -1 || toGate == -1)
			{
				continue;
			}
			LogicGate target = model.GetGate(toGate);
			target.AddEntry(LogicGate.EntryKind.Gate, fromGate);
		}
		// Nodes with a parent that are never the source of a connection are joined directly to
		// their parent block's gate. For a chain A to B inside a block, only B gets joined, and A
		// reaches the block through B.
		for (int i = 0; i < model.RbdNodeCount(); i++)
		{
			CurveItem node = model.GetRbdNode(i);
			if (!node.IsEnabled && node.ParentId != -1)
			{
				int childGate = nodeGates[i];
				int parentGate = blockGates[node.ParentId];
				LogicGate parent = model.GetGate(parentGate);
				parent.AddEntry(LogicGate.EntryKind.Gate, childGate);
			}
		}
		// For blocks the flag checked is IsHidden, and Depth names the parent block whose gate
		// receives this one.
		for (int i = 0; i < model.RbdBlockCount(); i++)
		{
			ComponentRecord block = model.GetRbdBlock(i);
			if (!block.IsHidden && block.Depth != -1)
			{
				int childGate = blockGates[i];
				int parentGate = blockGates[block.Depth];
				LogicGate parent = model.GetGate(parentGate);
				parent.AddEntry(LogicGate.EntryKind.Gate, childGate);
			}
		}
		// Repeat blocks use SortOrder as the index of the parent block whose gate receives them.
		for (int i = 0; i < model.RbdRepeatBlockCount(); i++)
		{
			SeriesItem repeatBlock = model.GetRbdRepeatBlock(i);
			if (!repeatBlock.IsEnabled && repeatBlock.SortOrder != -1)
			{
				int childGate = repeatGates[i];
				int parentGate = blockGates[repeatBlock.SortOrder];
				LogicGate parent = model.GetGate(parentGate);
				parent.AddEntry(LogicGate.EntryKind.Gate, childGate);
			}
		}
		// Runs after the parent links above, so the last entry of a visible block's gate is the
		// last child joined to it. The repeat gate gets a copy of that entry; nothing is copied if
		// the block's gate has no entries.
		for (int i = 0; i < model.RbdRepeatBlockCount(); i++)
		{
			SeriesItem repeatBlock = model.GetRbdRepeatBlock(i);
			ComponentRecord block = model.GetRbdBlock(repeatBlock.ParentId);
			if (block.IsVisible)
			{
				int blockGate = blockGates[repeatBlock.ParentId];
				int repeatGate = repeatGates[i];
				LogicGate source = model.GetGate(blockGate);
				if (source.GetEntryCount() != 0)
				{
					GateNode lastEntry = source.GetEntry(source.GetEntryCount() - 1);
					int entryIndex = lastEntry.Index;
					LogicGate.EntryKind entryKind = lastEntry.Kind;
					LogicGate target = model.GetGate(repeatGate);
					target.AddEntry(entryKind, entryIndex);
				}
			}
		}
		// A block that is not visible gets its own primary event as an entry. Each repeat block of
		// such a block then gets the same event, so all repeats share one event.
		for (int i = 0; i < model.RbdBlockCount(); i++)
		{
			ComponentRecord block = model.GetRbdBlock(i);
			if (!block.IsVisible)
			{
				int eventIndex = blockEvents[i];
				int blockGate = blockGates[i];
				LogicGate gate = model.GetGate(blockGate);
				gate.AddEntry(LogicGate.EntryKind.PrimaryEvent, eventIndex);
			}
		}
		for (int i = 0; i < model.RbdRepeatBlockCount(); i++)
		{
			SeriesItem repeatBlock = model.GetRbdRepeatBlock(i);
			ComponentRecord block = model.GetRbdBlock(repeatBlock.ParentId);
			if (!block.IsVisible)
			{
				int eventIndex = blockEvents[repeatBlock.ParentId];
				int repeatGate = repeatGates[i];
				LogicGate gate = model.GetGate(repeatGate);
				gate.AddEntry(LogicGate.EntryKind.PrimaryEvent, eventIndex);
			}
		}
		// The count is taken before the split, so the And gates added by the split are not visited
		// by this loop.
		int gateCountAfterBuild = model.GateCount();
		for (int i = firstNewGate; i < gateCountAfterBuild; i++)
		{
			LogicGate gate = model.GetGate(i);
			if (gate.InputCount == -1)
			{
				int entryCount = gate.GetEntryCount();
				// An Or block gate with n ≥ 3 entries is split. A new And gate with InputCount 1
				// takes entries 0 to n-2, and the block gate keeps two entries: the new gate and
				// its old last entry. For example, A, B, C becomes Or(And(A, B), C).
				if (entryCount >= 3)
				{
					string objectId = model.GetObjectCode(FaultTreeModel.ObjectType.GATE);
					int newGateIndex = model.AddGate(objectId);
					LogicGate newGate = model.GetGate(newGateIndex);
					newGate.InputCount = 1;
					newGate.Logic = LogicGate.LogicType.And;
					for (int j = 0; j < entryCount - 1; j++)
					{
						newGate.AddEntry(gate.GetEntry(j).Kind, gate.GetEntry(j).Index);
					}
					// Entries 0 and 1 are overwritten in place, and only then are the entries from
					// the end down to index 2 removed, so the indexes still to be removed do not
					// shift.
					gate.GetEntry(0).Kind = LogicGate.EntryKind.Gate;
					gate.GetEntry(0).Index = newGateIndex;
					gate.GetEntry(1).Kind = gate.GetEntry(entryCount - 1).Kind;
					gate.GetEntry(1).Index = gate.GetEntry(entryCount - 1).Index;
					for (int j = gate.GetEntryCount() - 1; j >= 2; j--)
					{
						gate.RemoveEntryAt(j);
					}
					gate.InputCount = 2;
				}
			}
		}
		// Zero entries marks a gate as Transfer and one entry marks it as Null. Only gates still
		// And are looked at for the vote rule.
		int gateCount = model.GateCount();
		for (int i = firstNewGate; i < gateCount; i++)
		{
			LogicGate gate = model.GetGate(i);
			int entryCount = gate.GetEntryCount();
			if (entryCount == 0)
			{
				gate.Logic = LogicGate.LogicType.Transfer;
			}
			if (entryCount == 1)
			{
				gate.Logic = LogicGate.LogicType.Null;
			}
			// An And gate with weight k below its n entries becomes a vote on n - k + 1; for
			// example, weight 2 with 3 entries gives a 2-of-3 vote. Weight equal to n makes it Or,
			// and weight 1 leaves it And.
			if (gate.Logic == LogicGate.LogicType.And && gate.InputCount != 1 && gate.InputCount < entryCount)
			{
				gate.InputCount = entryCount - gate.InputCount + 1;
				gate.Logic = LogicGate.LogicType.Vote;
			}
			else if (gate.Logic == LogicGate.LogicType.And && gate.InputCount != 1 && gate.InputCount == entryCount)
			{
				gate.Logic = LogicGate.LogicType.Or;
			}
		}
		// Repeats until a pass removes nothing. Each pass normalizes the new gates and removes the
		// ones that are Transfer. When none are, it collapses single-entry Null gates into their
		// parents and goes round again if that leaves new Transfer gates.
		SlotList removals;
		bool removed;
		do
		{
			removed = false;
			for (int i = firstNewGate; i < model.GateCount(); i++)
			{
				DiagramRenderer.NormalizeGateType(model.GetGate(i));
			}
			removals = new SlotList();
			for (int i = firstNewGate; i < model.GateCount(); i++)
			{
				LogicGate gate = model.GetGate(i);
				if (gate.Logic == LogicGate.LogicType.Transfer)
				{
					removals.Add(new ObjectSlot(FaultTreeModel.ObjectType.GATE, model, i, -1, -1));
					removed = true;
				}
			}
			// The removals gathered in this pass are applied together in one call after the scan,
			// so the scan indexes from firstNewGate are not disturbed while it runs.
			model.CompactObjectLists(removals);
			if (!removed)
			{
				for (int i = firstNewGate; i < model.GateCount(); i++)
				{
					DiagramRenderer.NormalizeGateType(model.GetGate(i));
				}
				// Offset is reset and then used as a mark: 1 means the gate has been folded into a
				// parent and must be removed.
				for (int i = firstNewGate; i < model.GateCount(); i++)
				{
					model.GetGate(i).Offset = 0;
				}
				removals.Clear();
				// Gates already marked are skipped as parents. A parent's gate entry that points
				// to a Null gate with one entry takes that entry over, and the Null gate is marked
				// for removal.
				for (int i = firstNewGate; i < model.GateCount(); i++)
				{
					LogicGate gate = model.GetGate(i);
					if (gate.Offset == 0)
					{
						for (int j = 0; j < gate.GetEntryCount(); j++)
						{
							GateNode entry = gate.GetEntry(j);
							if (entry.Kind == LogicGate.EntryKind.Gate)
							{
								LogicGate child = model.GetGate(entry.Index);
								if (child.Logic == LogicGate.LogicType.Null && child.GetEntryCount() == 1)
								{
									GateNode childEntry = child.GetEntry(0);
									entry.CopyFrom(childEntry);
									child.Offset = 1;
									model.GetGate(childEntry.Index);
								}
							}
						}
					}
				}
				// The marked gates are removed in one compaction, and the new gates are normalized
				// again afterwards.
				for (int i = firstNewGate; i < model.GateCount(); i++)
				{
					LogicGate gate = model.GetGate(i);
					if (gate.Offset == 1)
					{
						removals.Add(new ObjectSlot(FaultTreeModel.ObjectType.GATE, model, i, -1, -1));
					}
				}
				model.CompactObjectLists(removals);
				for (int i = firstNewGate; i < model.GateCount(); i++)
				{
					DiagramRenderer.NormalizeGateType(model.GetGate(i));
				}
				// If the removal left a new gate as Transfer, removed is set so the outer loop
				// makes another pass.
				for (int i = firstNewGate; i < model.GateCount(); i++)
				{
					LogicGate gate = model.GetGate(i);
					if (gate.Logic == LogicGate.LogicType.Transfer)
					{
						removed = true;
						break;
					}
				}
			}
		}
		while (removed);
		removals.Clear();
		// The gate states are recomputed first, because the next test reads IsCollapsed.
		model.RecomputeGateStates();
		for (int i = firstNewGate; i < model.GateCount(); i++)
		{
			LogicGate gate = model.GetGate(i);
			// A Null gate flagged IsCollapsed whose only entry is a gate is removed.
			if (gate.IsCollapsed && gate.Logic == LogicGate.LogicType.Null && gate.GetEntryCount() == 1 && gate.GetEntry(0).Kind == LogicGate.EntryKind.Gate)
			{
				removals.Add(new ObjectSlot(FaultTreeModel.ObjectType.GATE, model, i, -1, -1));
				for (int j = 0; j < gate.GetEntryCount(); j++)
				{
					GateNode entry = gate.GetEntry(j);
					if (entry.Kind == LogicGate.EntryKind.Gate)
					{
						model.GetGate(entry.Index);
					}
				}
			}
		}
		model.CompactObjectLists(removals);
		// Every new gate that is not a Vote gets InputCount 2; Vote gates keep their threshold.
		for (int i = firstNewGate; i < model.GateCount(); i++)
		{
			LogicGate gate = model.GetGate(i);
			if (gate.Logic != LogicGate.LogicType.Vote)
			{
				gate.InputCount = 2;
			}
		}
		DiagramRenderer.ResetSelectionFlags();
		model.RecomputeGateStates();
		// The first new gate still flagged IsCollapsed after the recompute becomes RootGateIndex;
		// if none is flagged, the root is left as it was.
		for (int i = firstNewGate; i < model.GateCount(); i++)
		{
			if (model.GetGate(i).IsCollapsed)
			{
				model.RootGateIndex = i;
				break;
			}
		}
		model.RepairOrphanedFailureModes();
		DiagramRenderer.CleanupGateInputs();
		DiagramRenderer.LayoutNodes(DiagramRenderer.RefreshKind.CentreTop);
		AnalysisState.UpdateEventSelection(model, AnalysisState.MarkMode.None);
		// After the layout, each display and search setting is copied from its matching Option
		// value.
		model.ShowColumnHeaders = model.OptionPi;
		model.ShowRowHeaders = model.OptionRho;
		model.LinkOffsetY = model.OptionWeight;
		model.GroupDepth = model.OptionIndex;
		model.SearchWrap = model.OptionOmicron;
		model.ShowRowNumbers = model.OptionXi;
		model.LinkRetries = model.OptionLimit;
		model.FilterInverted = model.OptionKappa;
		model.FilterEnabled = model.OptionLambda;
		return true;
	}

	/// <summary>
	/// Swaps the selected object in the diagram for one of the other kind. A transfer gate becomes
	/// a primary event, or a primary event becomes a gate, in the entry of the gate at HoverIndex
	/// and optionally in every other gate and event tree reference. The user may be asked up to two
	/// questions, and the answers pick between reusing an object of the same name and issuing a new
	/// code, and whether to change all references.
	/// </summary>
	public static bool ConvertGateEvent()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		LogicGate selectedGate = null;
		EventData selectedEvent = null;
		SlotList selection = DiagramRenderer.GetHitTargets();
		// A selection is only accepted in the Fault_Tree module with a diagram view active. The
		// selection must hold exactly one gate or one primary event, or the first check below
		// rejects it.
		if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Fault_Tree && (ModuleLicense.GetActiveView() == ModuleLicense.ViewKind.Diagram || ModuleLicense.GetActiveView() == ModuleLicense.ViewKind.Diagram_and_Grid))
		{
			if (selection.GetCount() == 1 && selection.GetAt(0).Kind == FaultTreeModel.ObjectType.GATE)
			{
				selectedGate = model.GetGate(selection.GetAt(0).Index);
			}
			if (selection.GetCount() == 1 && selection.GetAt(0).Kind == FaultTreeModel.ObjectType.PRIMARYEVENT)
			{
				selectedEvent = model.GetPrimaryEvent(selection.GetAt(0).Index);
			}
		}
		if (selectedGate == null && selectedEvent == null)
		{
			string text = Translator.Translate("First select a single gate or event in the fault tree diagram");
			string caption = Translator.Translate("Message");
			DialogResult dialogResult = MessageHelper.ShowMessage(text, caption, MessageBoxButtons.OK);
			return false;
		}
		// Only Transfer gates, which have no entries, can become an event.
		if (selectedGate != null && selectedGate.Logic != LogicGate.LogicType.Transfer)
		{
			string text2 = Translator.Translate("Only undeveloped transfer gates may be converted to an event");
			string caption2 = Translator.Translate("Message");
			DialogResult dialogResult2 = MessageHelper.ShowMessage(text2, caption2, MessageBoxButtons.OK);
			return false;
		}
		// The states are recomputed before HoverIndex is read. HoverIndex is then used as the
		// index of the gate whose entry is rewritten; -1 with a gate selected is reported as the
		// top gate, and -1 with an event selected ends silently.
		model.RecomputeGateStates();
		if (selectedGate != null && DiagramRenderer.HoverIndex == -1)
		{
			string text3 = Translator.Translate("TOP gate conversion forbidden");
			string caption3 = Translator.Translate("Message");
			DialogResult dialogResult3 = MessageHelper.ShowMessage(text3, caption3, MessageBoxButtons.OK);
			return false;
		}
		if (DiagramRenderer.HoverIndex == -1)
		{
			return false;
		}
		// issueNewName stays true only when an object of the other kind already has the name and
		// the user answers Yes. No reuses that object, and no name clash means the selected
		// object's own name is used.
		bool issueNewName = true;
		int existingGate = -1;
		int existingEvent = -1;
		if (selectedGate != null)
		{
			existingEvent = model.FindPrimaryEventIndex(selectedGate.Name);
			if (existingEvent != -1)
			{
				string text4 = Translator.Translate("An event of this name already exists. Do you want the program to issue a new name ?");
				DialogResult dialogResult4 = MessageHelper.ShowMessage(text4, Translator.Translate("Query"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (dialogResult4 == DialogResult.Cancel)
				{
					return false;
				}
				if (dialogResult4 == DialogResult.No)
				{
					issueNewName = false;
				}
			}
			else
			{
				issueNewName = false;
			}
		}
		if (selectedEvent != null)
		{
			existingGate = model.FindGateIndex(selectedEvent.Name);
			if (existingGate != -1)
			{
				string text5 = Translator.Translate("A gate of this name already exists. Do you want the program to issue a new name ?");
				DialogResult dialogResult5 = MessageHelper.ShowMessage(text5, Translator.Translate("Query"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (dialogResult5 == DialogResult.Cancel)
				{
					return false;
				}
				if (dialogResult5 == DialogResult.No)
				{
					issueNewName = false;
				}
			}
			else
			{
				issueNewName = false;
			}
		}
		// References to the selected object are gathered and the one from the gate at HoverIndex
		// is removed, since that entry is always rewritten. If other references remain, the user
		// is asked whether to change them all.
		LogicGate parentGate = model.GetGate(DiagramRenderer.HoverIndex);
		bool changeAll = false;
		SlotList references = model.FindReferences(selection.GetAt(0), FaultTreeModel.ObjectType.NULLOBJECT);
		for (int i = references.GetCount() - 1; i >= 0; i--)
		{
			if (references.GetAt(i).Kind == FaultTreeModel.ObjectType.GATE && references.GetAt(i).Index == DiagramRenderer.HoverIndex)
			{
				references.RemoveAt(i);
			}
		}
		if (references.GetCount() > 0)
		{
			string text6 = Translator.Translate("Other objects are dependent on this gate - do you want to change all instances to an event ?");
			if (selectedEvent != null)
			{
				text6 = Translator.Translate("Other objects are dependent on this event - do you want to change all instances to a gate ?");
			}
			DialogResult dialogResult6 = MessageHelper.ShowMessage(text6, Translator.Translate("Query"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (dialogResult6 == DialogResult.Cancel)
			{
				return false;
			}
			if (dialogResult6 == DialogResult.Yes)
			{
				changeAll = true;
			}
		}
		if (selectedGate != null)
		{
			// The undo step is recorded after all prompts, so cancelling any of them leaves no
			// undo entry.
			model.RecordUndoStep(UndoAction.UndoKind.Convert, Translator.Translate("Gate to Event"));
			int entryPosition = -1;
			// The scan does not stop early, so if the gate appears more than once, the last
			// matching entry position in the parent is the one used.
			for (int j = 0; j < parentGate.GetEntryCount(); j++)
			{
				GateNode entry = parentGate.GetEntry(j);
				if (entry.Kind == LogicGate.EntryKind.Gate && entry.Index == DiagramRenderer.SelectedIndex)
				{
					entryPosition = j;
				}
			}
			if (entryPosition == -1)
			{
				return false;
			}
			int eventIndex = -1;
			// An existing event is reused only when the user answered No. Otherwise a new event is
			// made, named with a new code or the gate's name, and the gate's fields are copied
			// onto it.
			if (existingEvent != -1 && !issueNewName)
			{
				eventIndex = existingEvent;
			}
			else
			{
				string objectId = selectedGate.Name;
				if (issueNewName)
				{
					objectId = model.GetObjectCode(FaultTreeModel.ObjectType.PRIMARYEVENT);
				}
				eventIndex = model.AddPrimaryEvent(objectId);
				EventData eventData = model.GetPrimaryEvent(eventIndex);
				eventData.EventKind = EventData.EventType.Basic;
				eventData.Description = selectedGate.Description;
				eventData.ExternalId = selectedGate.ParentIndex;
				eventData.EndRow = selectedGate.Y;
				eventData.Formula = selectedGate.Remark;
				eventData.Factor = selectedGate.Scale;
				eventData.StartRow = selectedGate.X;
				eventData.IsLocked = selectedGate.IsShared;
				eventData.Code = selectedGate.Caption;
				eventData.Source = selectedGate.ShortName;
				eventData.Tag = selectedGate.Location;
				eventData.Comment = selectedGate.Reference;
				eventData.Unit = selectedGate.Source;
				eventData.Group = selectedGate.Unit;
				eventData.Owner = selectedGate.Category;
				eventData.Reference = selectedGate.Code;
				eventData.Label = selectedGate.Formula;
			}
			if (eventIndex == -1)
			{
				return false;
			}
			bool alreadyInput = false;
			for (int k = 0; k < parentGate.GetEntryCount(); k++)
			{
				GateNode entry = parentGate.GetEntry(k);
				if (entry.Kind == LogicGate.EntryKind.PrimaryEvent && entry.Index == eventIndex)
				{
					alreadyInput = true;
				}
			}
			// If the parent already has this event as an input, the gate entry is removed instead
			// of replaced, so the parent does not list the event twice.
			if (alreadyInput)
			{
				parentGate.RemoveEntryAt(entryPosition);
				DiagramRenderer.NormalizeGateType(parentGate);
			}
			else
			{
				GateNode entry = parentGate.GetEntry(entryPosition);
				entry.Kind = LogicGate.EntryKind.PrimaryEvent;
				entry.Index = eventIndex;
			}
			if (changeAll)
			{
				for (int l = 0; l < model.GateCount(); l++)
				{
					LogicGate gate = model.GetGate(l);
					GateNode entry = null;
					int m;
					// In each gate only the last entry pointing to the old gate is replaced,
					// scanning backwards. If an earlier entry already holds the new event, the
					// replaced entry is removed.
					for (m = gate.GetEntryCount() - 1; m >= 0; m--)
					{
						entry = gate.GetEntry(m);
						if (entry.Kind == LogicGate.EntryKind.Gate && entry.Index == DiagramRenderer.SelectedIndex)
						{
							break;
						}
					}
					if (m < 0)
					{
						continue;
					}
					entry.Kind = LogicGate.EntryKind.PrimaryEvent;
					entry.Index = eventIndex;
					bool duplicate = false;
					for (int n = 0; n < m; n++)
					{
						GateNode other = gate.GetEntry(n);
						if (other.Kind == entry.Kind && other.Index == entry.Index)
						{
							duplicate = true;
							break;
						}
					}
					if (duplicate)
					{
						gate.RemoveEntryAt(m);
						DiagramRenderer.NormalizeGateType(gate);
					}
				}
				// Event tree column items and partial-failure branches that pointed to the old
				// gate are switched to the event, clearing the gate index.
				for (int i = 0; i < model.EtColumnHeaderCount(); i++)
				{
					EventSequence sequence = model.GetEtColumnHeader(i);
					for (int j = 0; j < sequence.GetItemCount(); j++)
					{
						SequenceItem item = sequence.GetItem(j);
						if (item.Kind == SequenceItem.NodeKind.Gate && item.GateIndex == DiagramRenderer.SelectedIndex)
						{
							item.Kind = SequenceItem.NodeKind.Event;
							item.GateIndex = -1;
							item.EventIndex = eventIndex;
						}
					}
				}
				for (int i = 0; i < model.EtBranchCount(); i++)
				{
					EventNode branch = model.GetEtBranch(i);
					if (branch.Kind == EventNode.EventKind.PartialGateFailure && branch.LeftIndex == DiagramRenderer.SelectedIndex)
					{
						branch.Kind = EventNode.EventKind.PartialEventFailure;
						branch.LeftIndex = -1;
						branch.RightIndex = eventIndex;
					}
				}
			}
			// The selection moves to the new event. If nothing refers to the old gate any more,
			// the old gate is passed to ImportFromSource.
			DiagramRenderer.selectedObjectType = FaultTreeModel.ObjectType.PRIMARYEVENT;
			DiagramRenderer.SelectedIndex = eventIndex;
			SlotList remaining = model.FindReferences(selection.GetAt(0), FaultTreeModel.ObjectType.NULLOBJECT);
			if (remaining.GetCount() == 0)
			{
				model.ImportFromSource(selection.GetAt(0));
			}
		}
		else if (selectedEvent != null)
		{
			// This branch mirrors the gate-to-event path, swapping an event for a gate. It adds a
			// cycle check, because a gate entry can create circular logic.
			model.RecordUndoStep(UndoAction.UndoKind.Convert, Translator.Translate("Event to Gate"));
			int entryPosition = -1;
			for (int j = 0; j < parentGate.GetEntryCount(); j++)
			{
				GateNode entry = parentGate.GetEntry(j);
				if (entry.Kind == LogicGate.EntryKind.PrimaryEvent && entry.Index == DiagramRenderer.SelectedIndex)
				{
					entryPosition = j;
				}
			}
			if (entryPosition == -1)
			{
				return false;
			}
			int gateIndex = -1;
			if (existingGate != -1 && !issueNewName)
			{
				gateIndex = existingGate;
			}
			else
			{
				string objectId = selectedEvent.Name;
				if (issueNewName)
				{
					objectId = model.GetObjectCode(FaultTreeModel.ObjectType.GATE);
				}
				gateIndex = model.AddGate(objectId);
				LogicGate gate = model.GetGate(gateIndex);
				gate.Description = selectedEvent.Description;
				gate.ParentIndex = selectedEvent.ExternalId;
				gate.Y = selectedEvent.EndRow;
				gate.Remark = selectedEvent.Formula;
				gate.Scale = selectedEvent.Factor;
				gate.X = selectedEvent.StartRow;
				gate.IsShared = selectedEvent.IsLocked;
				gate.Caption = selectedEvent.Code;
				gate.ShortName = selectedEvent.Source;
				gate.Location = selectedEvent.Tag;
				gate.Reference = selectedEvent.Comment;
				gate.Source = selectedEvent.Unit;
				gate.Unit = selectedEvent.Group;
				gate.Category = selectedEvent.Owner;
				gate.Code = selectedEvent.Reference;
				gate.Formula = selectedEvent.Label;
			}
			if (gateIndex == -1)
			{
				return false;
			}
			bool alreadyInput = false;
			for (int k = 0; k < parentGate.GetEntryCount(); k++)
			{
				GateNode entry = parentGate.GetEntry(k);
				if (entry.Kind == LogicGate.EntryKind.Gate && entry.Index == gateIndex)
				{
					alreadyInput = true;
				}
			}
			if (alreadyInput)
			{
				parentGate.RemoveEntryAt(entryPosition);
				DiagramRenderer.NormalizeGateType(parentGate);
			}
			else
			{
				GateNode entry = parentGate.GetEntry(entryPosition);
				// The entry's values are copied into a separate GateNode first, so they can be
				// restored if the rewrite forms a loop.
				GateNode backup = new GateNode(entry.Kind, entry.Index);
				backup.CopyFrom(entry);
				entry.Kind = LogicGate.EntryKind.Gate;
				entry.Index = gateIndex;
				// When FindCyclicGates reports any loop, the parent entry is restored and the
				// conversion stops with an error message.
				SlotList loops = DiagramRenderer.FindCyclicGates(model);
				if (loops.GetCount() > 0)
				{
					string text7 = Translator.Translate("Conversion operation abandoned - circular logic detected");
					string caption = Translator.Translate("Error Message");
					DialogResult dialogResult7 = MessageHelper.ShowMessage(text7, caption, MessageBoxButtons.OK);
					entry.CopyFrom(backup);
					return false;
				}
			}
			if (changeAll)
			{
				for (int l = 0; l < model.GateCount(); l++)
				{
					LogicGate gate = model.GetGate(l);
					GateNode entry = null;
					GateNode backup = null;
					int m;
					// A backup is taken on every step of the backward scan, so on a break it holds
					// the entry that matched.
					for (m = gate.GetEntryCount() - 1; m >= 0; m--)
					{
						entry = gate.GetEntry(m);
						backup = new GateNode(entry.Kind, entry.Index);
						backup.CopyFrom(entry);
						if (entry.Kind == LogicGate.EntryKind.PrimaryEvent && entry.Index == DiagramRenderer.SelectedIndex)
						{
							break;
						}
					}
					if (m < 0)
					{
						continue;
					}
					entry.Kind = LogicGate.EntryKind.Gate;
					entry.Index = gateIndex;
					// In the change-all pass, an entry that would form a loop is restored and the
					// loop moves on to the next gate instead of stopping. The duplicate check
					// still runs on the restored entry.
					SlotList loops = DiagramRenderer.FindCyclicGates(model);
					if (loops.GetCount() > 0)
					{
						entry.CopyFrom(backup);
					}
					bool duplicate = false;
					for (int n = 0; n < m; n++)
					{
						GateNode other = gate.GetEntry(n);
						if (other.Kind == entry.Kind && other.Index == entry.Index)
						{
							duplicate = true;
							break;
						}
					}
					if (duplicate)
					{
						gate.RemoveEntryAt(m);
						DiagramRenderer.NormalizeGateType(gate);
					}
				}
				for (int i = 0; i < model.EtColumnHeaderCount(); i++)
				{
					EventSequence sequence = model.GetEtColumnHeader(i);
					for (int j = 0; j < sequence.GetItemCount(); j++)
					{
						SequenceItem item = sequence.GetItem(j);
						if (item.Kind == SequenceItem.NodeKind.Event && item.EventIndex == DiagramRenderer.SelectedIndex)
						{
							item.Kind = SequenceItem.NodeKind.Gate;
							item.GateIndex = gateIndex;
							item.EventIndex = -1;
						}
					}
				}
				for (int i = 0; i < model.EtBranchCount(); i++)
				{
					EventNode branch = model.GetEtBranch(i);
					if (branch.Kind == EventNode.EventKind.PartialEventFailure && branch.RightIndex == DiagramRenderer.SelectedIndex)
					{
						branch.Kind = EventNode.EventKind.PartialGateFailure;
						branch.LeftIndex = gateIndex;
						branch.RightIndex = -1;
					}
				}
			}
			DiagramRenderer.selectedObjectType = FaultTreeModel.ObjectType.GATE;
			DiagramRenderer.SelectedIndex = gateIndex;
			SlotList remaining = model.FindReferences(selection.GetAt(0), FaultTreeModel.ObjectType.NULLOBJECT);
			if (remaining.GetCount() == 0)
			{
				model.ImportFromSource(selection.GetAt(0));
			}
		}
		// The project is flagged and reset, and the trees, chart, group ranks, layout and view are
		// then refreshed, so every display shows the converted object.
		model.FlagOne = true;
		model.ResetAll();
		TreeViewBuilder.RefreshTrees();
		ChangeNotifier.NotifyProjectChanged();
		ChartPlotter.UpdateChart2();
		AnalysisState.AssignGroupRanks(model);
		DiagramRenderer.LayoutNodes(DiagramRenderer.RefreshKind.KeepView);
		DiagramRenderer.RefreshDiagram();
		DiagramRenderer.ParentForm.RefreshView();
		return true;
	}
}
