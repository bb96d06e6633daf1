/*
 * Checks that each fault-tree gate's logic type fits its number of inputs, corrects the type where
 * it does not, edits a gate's input list from the diagram selection, and lists model items that
 * nothing references. MoveInput and RemoveInput read the static selection fields
 * selectedObjectType, SelectedIndex and HoverIndex. They may ask about compression when
 * HasAssignedOffsets reports true, record an undo step just before the change, and then rerank,
 * reset state, lay out and redraw. UpdateUsageFlags and GetUnusedItems walk the gate graph in
 * repeated passes until a pass changes nothing. Both write their marks into fields of the model
 * objects, such as gate Offset, so those fields are overwritten by every call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

internal partial class DiagramRenderer
{
    /// <summary>
    /// Returns an empty string when the gate's entry count suits its logic type, otherwise one
    /// translated message. Only the block for the gate's current Logic can match, so at most one
    /// message is ever set. Logic types not tested below always pass with an empty result.
    /// </summary>
    public static string ValidateGate(LogicGate gate)
    {
        string message = "";
        int inputCount = gate.GetEntryCount();
        if (gate.Logic == LogicGate.LogicType.Or)
        {
            if (inputCount < 2)
            {
                message = Translator.Translate("OR gate must have 2 or more inputs");
            }
        }
        if (gate.Logic == LogicGate.LogicType.And)
        {
            if (inputCount < 2)
            {
                message = Translator.Translate("AND gate must have 2 or more inputs");
            }
        }
        if (gate.Logic == LogicGate.LogicType.Vote)
        {
            // For VOTE, InputCount must be strictly smaller than the entry count, and there must
            // also be at least 3 entries. Example: InputCount 2 with 2 entries fails this first
            // test. InputCount 1 with 2 entries passes it but fails the second test. The second
            // test is only reached when the first one passes, so a gate failing both gets the
            // vote-number message.
            if (gate.InputCount >= inputCount)
            {
                message = Translator.Translate("VOTE gate must have more inputs than the vote number");
            }
            else if (inputCount < 3)
            {
                message = Translator.Translate("VOTE gate must have 3 or more inputs");
            }
        }
        if (gate.Logic == LogicGate.LogicType.Null)
        {
            if (inputCount != 1)
            {
                message = Translator.Translate("NULL gate must have 1 input");
            }
        }
        if (gate.Logic == LogicGate.LogicType.Not)
        {
            if (inputCount != 1)
            {
                message = Translator.Translate("NOT gate must have 1 input");
            }
        }
        if (gate.Logic == LogicGate.LogicType.Transfer)
        {
            // A TRANSFER gate is valid only with no entries at all; NormalizeGateType gives this
            // type to every gate left with zero entries.
            if (inputCount != 0)
            {
                message = Translator.Translate("TRANSFER gate must have zero inputs");
            }
        }
        if (gate.Logic == LogicGate.LogicType.Xor)
        {
            if (inputCount < 2)
            {
                message = Translator.Translate("XOR gate must have 2 or more inputs");
            }
        }
        return message;
    }

    /// <summary>
    /// Applies NormalizeGateType to each gate in index order. Each gate is judged only by its own
    /// entry count, so the order of the passes does not change the result.
    /// </summary>
    public static void NormalizeAllGates(FaultTreeModel model)
    {
        for (int index = 0; index < model.GateCount(); index++)
        {
            LogicGate gate = model.GetGate(index);
            DiagramRenderer.NormalizeGateType(gate);
        }
    }

    /// <summary>
    /// Forces the logic type to agree with the entry count, keeping the current type where it
    /// already fits. No entries gives TRANSFER. One entry gives NULL unless the gate is NOT. Two or
    /// more entries turn a TRANSFER or NULL gate into OR. Example: an AND gate left with one entry
    /// becomes NULL, while a NOT gate with one entry stays NOT. Gates with several entries and any
    /// other type, such as AND, VOTE, XOR or NOT, are left as they are, so ValidateGate can still
    /// report them.
    /// </summary>
    public static void NormalizeGateType(LogicGate gate)
    {
        int inputCount = gate.GetEntryCount();
        // The zero-entry case is tested first, so it overrides every type, NOT included.
        if (inputCount == 0)
        {
            gate.Logic = LogicGate.LogicType.Transfer;
        }
        else if (inputCount == 1 && gate.Logic != LogicGate.LogicType.Not)
        {
            gate.Logic = LogicGate.LogicType.Null;
        }
        else if (inputCount > 1 && (gate.Logic == LogicGate.LogicType.Transfer || gate.Logic == LogicGate.LogicType.Null))
        {
            if (gate.Logic == LogicGate.LogicType.Transfer || gate.Logic == LogicGate.LogicType.Null)
            {
                gate.Logic = LogicGate.LogicType.Or;
            }
        }
    }

    /// <summary>
    /// Swaps the selected object with its neighbour in the entry list of the gate at HoverIndex,
    /// one place up or, when moveDown is true, one place down. selectedObjectType must be GATE or
    /// PRIMARYEVENT, SelectedIndex must be set, and HoverIndex is used as the parent gate's index.
    /// Each failed check shows a message and changes nothing.
    /// </summary>
    public static void MoveInput(bool moveDown)
    {
        FaultTreeModel model = StartupManager.GetCurrentProject();
        if ((selectedObjectType != FaultTreeModel.ObjectType.GATE && selectedObjectType != FaultTreeModel.ObjectType.PRIMARYEVENT) || SelectedIndex == -1)
        {
            MessageHelper.ShowMessage(Translator.Translate("First select a single gate or event in the diagram"));
            return;
        }
        if (HoverIndex == -1)
        {
            MessageHelper.ShowMessage(Translator.Translate("Selection must be an input to a gate in the diagram"));
            return;
        }
        // Find the parent's entry whose kind matches the selection type and whose Index equals
        // SelectedIndex. The kind test is needed because gates and primary events come from
        // separate lists, so gate 3 and event 3 share an index. If the same child is listed twice,
        // the last match wins.
        int position = -1;
        LogicGate parent = model.GetGate(HoverIndex);
        for (int index = 0; index < parent.GetEntryCount(); index++)
        {
            GateNode entry = parent.GetEntry(index);
            if ((entry.Kind == LogicGate.EntryKind.Gate && selectedObjectType == FaultTreeModel.ObjectType.GATE) || (entry.Kind == LogicGate.EntryKind.PrimaryEvent && selectedObjectType == FaultTreeModel.ObjectType.PRIMARYEVENT))
            {
                if (entry.Index == SelectedIndex)
                {
                    position = index;
                }
            }
        }
        // If the entry is not found, or is already first when moving up or last when moving down,
        // return silently with no dialog and no undo step.
        if (position == -1)
        {
            return;
        }
        if (!moveDown && position == 0)
        {
            return;
        }
        if (moveDown && position == parent.GetEntryCount() - 1)
        {
            return;
        }
        // When HasAssignedOffsets reports true, the user chooses. Cancel aborts with nothing
        // changed, Yes also resets node offsets and spreads overlapping nodes after the swap, and
        // No swaps only.
        bool compress = false;
        if (HasAssignedOffsets())
        {
            DialogResult answer = MessageHelper.ShowMessage(Translator.Translate("This page currently has offsets assigned that may result in symbol overlap after the shift operation. Do you want auto-compression to be applied after the shift takes place ?"), Translator.Translate("Query"), MessageBoxButtons.YesNoCancel);
            if (answer == DialogResult.Cancel)
            {
                return;
            }
            if (answer == DialogResult.Yes)
            {
                compress = true;
            }
        }
        // The undo step is recorded after every check and the dialog but before any entry changes,
        // so a cancelled or impossible move leaves no undo entry.
        model.RecordUndoStep(UndoAction.UndoKind.Move, Translator.Translate("Input"));
        // otherPosition is the neighbour: position 2 gives 1 when moving up and 3 when moving
        // down. The boundary checks above keep it between 0 and count-1.
        int otherPosition = position - 1;
        if (moveDown)
        {
            otherPosition = position + 1;
        }
        GateNode first = parent.GetEntry(position);
        GateNode second = parent.GetEntry(otherPosition);
        // Entries are swapped by content, not by reference: temp holds a copy of first, then first
        // takes second's contents and second takes temp's. Without temp, first's original values
        // would be gone after the first CopyFrom.
        GateNode temp = new GateNode(first.Kind, first.Index);
        temp.CopyFrom(first);
        first.CopyFrom(second);
        second.CopyFrom(temp);
        // Compression, when chosen, runs on the already swapped data. Ranks, state reset, layout
        // with RefreshKind.KeepView, FlagOne and the redraw then follow in that order.
        if (compress)
        {
            ResetNodeOffsets(true);
            SpreadOverlappingNodes();
        }
        AnalysisState.AssignGroupRanks(model);
        model.ResetState(AnalysisState.SearchMode.Default);
        LayoutNodes(DiagramRenderer.RefreshKind.KeepView);
        model.FlagOne = true;
        RefreshDiagram();
    }

    /// <summary>
    /// Deletes the selected object's entry from the entry list of the gate at HoverIndex. It uses
    /// the same selection checks, entry search and compression query as MoveInput, then
    /// renormalizes the parent's type. The parent is taken from HoverIndex, and only its entry at
    /// the found position is removed.
    /// </summary>
    public static void RemoveInput()
    {
        FaultTreeModel model = StartupManager.GetCurrentProject();
        if ((selectedObjectType != FaultTreeModel.ObjectType.GATE && selectedObjectType != FaultTreeModel.ObjectType.PRIMARYEVENT) || SelectedIndex == -1)
        {
            MessageHelper.ShowMessage(Translator.Translate("First select a single gate or event in the diagram"));
            return;
        }
        if (HoverIndex == -1)
        {
            MessageHelper.ShowMessage(Translator.Translate("Selection must be an input to a gate in the diagram"));
            return;
        }
        int position = -1;
        // As in MoveInput, the kind and Index must both match, and a duplicated child resolves to
        // its last occurrence.
        LogicGate parent = model.GetGate(HoverIndex);
        for (int index = 0; index < parent.GetEntryCount(); index++)
        {
            GateNode entry = parent.GetEntry(index);
            if ((entry.Kind == LogicGate.EntryKind.Gate && selectedObjectType == FaultTreeModel.ObjectType.GATE) || (entry.Kind == LogicGate.EntryKind.PrimaryEvent && selectedObjectType == FaultTreeModel.ObjectType.PRIMARYEVENT))
            {
                if (entry.Index == SelectedIndex)
                {
                    position = index;
                }
            }
        }
        if (position == -1)
        {
            return;
        }
        bool compress = false;
        // Same query as MoveInput. Cancel leaves the entry in place and records no undo step.
        if (HasAssignedOffsets())
        {
            DialogResult answer = MessageHelper.ShowMessage(Translator.Translate("This page currently has offsets assigned that may result in symbol overlap after the shift operation. Do you want auto-compression to be applied after the shift takes place ?"), Translator.Translate("Query"), MessageBoxButtons.YesNoCancel);
            if (answer == DialogResult.Cancel)
            {
                return;
            }
            if (answer == DialogResult.Yes)
            {
                compress = true;
            }
        }
        model.RecordUndoStep(UndoAction.UndoKind.Remove, Translator.Translate("Input"));
        // The parent's type is fixed to fit its new entry count: an OR gate left with one entry
        // becomes NULL, and a gate left with none becomes TRANSFER.
        parent.RemoveEntryAt(position);
        NormalizeGateType(parent);
        if (compress)
        {
            ResetNodeOffsets(true);
            SpreadOverlappingNodes();
        }
        AnalysisState.AssignGroupRanks(model);
        model.ResetState(AnalysisState.SearchMode.Default);
        LayoutNodes(DiagramRenderer.RefreshKind.KeepView);
        model.FlagOne = true;
        RefreshDiagram();
        // Removal changes the structure, not only the order, and of the two editing methods only
        // this one also resets the trees.
        TreeViewBuilder.ResetTrees();
    }

    /// <summary>
    /// Returns true as soon as any gate whose Weight is not -1 has an entry with an input whose
    /// Source equals the model's RootGateIndex. Gates with Weight -1 are skipped entirely. With no
    /// gates, or no such input, the result is false. MoveInput and RemoveInput use the result to
    /// decide whether to ask about compression.
    /// </summary>
    public static bool HasAssignedOffsets()
    {
        FaultTreeModel model = StartupManager.GetCurrentProject();
        for (int gateIndex = 0; gateIndex < model.GateCount(); gateIndex++)
        {
            LogicGate gate = model.GetGate(gateIndex);
            if (gate.Weight != -1)
            {
                for (int entryIndex = 0; entryIndex < gate.GetEntryCount(); entryIndex++)
                {
                    GateNode entry = gate.GetEntry(entryIndex);
                    for (int inputIndex = 0; inputIndex < entry.GetInputCount(); inputIndex++)
                    {
                        GateInput input = entry.GetInput(inputIndex);
                        if (input.Source == model.RootGateIndex)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Marks every gate and primary event reachable from a start set, optionally giving the marked
    /// items fresh names from GetObjectCode. The start set is the single gate or event in slot.
    /// When wholeModel is true, it is instead every gate whose IsCollapsed is set after
    /// RecomputeGateStates. Gate Offset and event Weight serve as the marks and are overwritten
    /// across the whole model.
    /// </summary>
    public static void UpdateUsageFlags(ObjectSlot slot, bool wholeModel, bool rename, int reserved, bool keepLockedNames)
    {
        // A single-object call with any kind other than gate or event returns at once, without
        // even a redraw.
        if (!wholeModel && slot.Kind != FaultTreeModel.ObjectType.GATE && slot.Kind != FaultTreeModel.ObjectType.PRIMARYEVENT)
        {
            return;
        }
        FaultTreeModel model = StartupManager.GetCurrentProject();
        // All marks are cleared first so that marks from an earlier call cannot survive; only the
        // selected object is then seeded.
        if (!wholeModel)
        {
            for (int gateIndex = 0; gateIndex < model.GateCount(); gateIndex++)
            {
                LogicGate gate = model.GetGate(gateIndex);
                gate.Offset = 0;
            }
            for (int eventIndex = 0; eventIndex < model.PrimaryEventCount(); eventIndex++)
            {
                EventData eventData = model.GetPrimaryEvent(eventIndex);
                eventData.Weight = 0;
            }
            if (slot.Kind == FaultTreeModel.ObjectType.GATE)
            {
                LogicGate selectedGate = model.GetGate(slot.Index);
                if (rename)
                {
                    // With keepLockedNames, gates with IsExpanded set and events with IsVisible
                    // set keep their names.
                    if (!keepLockedNames || !selectedGate.IsExpanded)
                    {
                        selectedGate.Name = model.GetObjectCode(FaultTreeModel.ObjectType.GATE);
                    }
                }
                // Offset 1 means reached but not yet expanded; the loop below expands it.
                selectedGate.Offset = 1;
            }
            else if (slot.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT)
            {
                EventData selectedEvent = model.GetPrimaryEvent(slot.Index);
                if (rename)
                {
                    if (!keepLockedNames || !selectedEvent.IsVisible)
                    {
                        selectedEvent.Name = model.GetObjectCode(FaultTreeModel.ObjectType.PRIMARYEVENT);
                    }
                }
                // A selected event has no children, so the loop below finds no gate at Offset 1
                // and only this event ends up marked.
                selectedEvent.Weight = 1;
            }
        }
        else
        {
            // RecomputeGateStates runs before IsCollapsed is read. On this path renaming depends
            // only on keepLockedNames and IsExpanded, not on the rename parameter. Gates that are
            // not collapsed start at 0.
            model.RecomputeGateStates();
            for (int gateIndex = 0; gateIndex < model.GateCount(); gateIndex++)
            {
                LogicGate gate = model.GetGate(gateIndex);
                if (gate.IsCollapsed)
                {
                    if (!keepLockedNames || !gate.IsExpanded)
                    {
                        gate.Name = model.GetObjectCode(FaultTreeModel.ObjectType.GATE);
                    }
                    gate.Offset = 1;
                }
                else
                {
                    gate.Offset = 0;
                }
            }
            for (int eventIndex = 0; eventIndex < model.PrimaryEventCount(); eventIndex++)
            {
                EventData eventData = model.GetPrimaryEvent(eventIndex);
                eventData.Weight = 0;
            }
        }
        // Gate Offset is a three-state mark: 0 unseen, 1 reached but children not visited, 2 done.
        // Each pass expands every gate at 1, marks its unseen child gates and unmarked child
        // events with 1, then sets the gate to 2. Only a newly marked gate sets changed, since
        // events have no children. Each gate moves from 0 to 1 to 2 at most once, so the loop ends
        // even if gates form a cycle. Example: seeded gate 5 lists gates 2 and 7. Gate 7 is
        // expanded in the same pass, and gate 2 waits for the next.
        bool changed;
        do
        {
            changed = false;
            for (int gateIndex = 0; gateIndex < model.GateCount(); gateIndex++)
            {
                LogicGate gate = model.GetGate(gateIndex);
                if (gate.Offset == 1)
                {
                    for (int entryIndex = 0; entryIndex < gate.GetEntryCount(); entryIndex++)
                    {
                        GateNode entry = gate.GetEntry(entryIndex);
                        if (entry.Kind == LogicGate.EntryKind.Gate)
                        {
                            LogicGate child = model.GetGate(entry.Index);
                            if (child.Offset == 0)
                            {
                                if (rename && (!keepLockedNames || !child.IsExpanded))
                                {
                                    child.Name = model.GetObjectCode(FaultTreeModel.ObjectType.GATE);
                                }
                                child.Offset = 1;
                                changed = true;
                            }
                        }
                        else if (entry.Kind == LogicGate.EntryKind.PrimaryEvent)
                        {
                            EventData childEvent = model.GetPrimaryEvent(entry.Index);
                            if (childEvent.Weight == 0)
                            {
                                if (rename && (!keepLockedNames || !childEvent.IsVisible))
                                {
                                    childEvent.Name = model.GetObjectCode(FaultTreeModel.ObjectType.PRIMARYEVENT);
                                }
                                childEvent.Weight = 1;
                            }
                        }
                    }
                    gate.Offset = 2;
                }
            }
        }
        while (changed);
        // At this point reached gates hold Offset 2 and reached events Weight 1; all other gates
        // and events hold 0.
        RefreshDiagram();
    }

    /// <summary>
    /// Builds a list of items that nothing references, with scope choosing the kind of item and
    /// which references count. Each branch clears a mark on every candidate, sets it from every
    /// referencing place, and adds each item still unmarked as an ObjectSlot with -1 for the last
    /// two arguments. Several branches use fields of model objects as marks, so those fields are
    /// overwritten by the call.
    /// </summary>
    public static SlotList GetUnusedItems(DiagramRenderer.SelectionScope scope)
    {
        SlotList result = new SlotList();
        // Value0 finds what hangs only under the single selected gate: the gate itself, gates
        // reachable only through it, and events used only under those gates. Without a selected
        // gate the empty list is returned.
        if (scope == DiagramRenderer.SelectionScope.Value0)
        {
            ObjectSlot selected = StartupManager.GetSingleAnySelectedObject();
            if (selected.Kind != FaultTreeModel.ObjectType.GATE || selected.Index == -1)
            {
                return result;
            }
            FaultTreeModel model = selected.Target;
            int[] eventState = new int[model.PrimaryEventCount()];
            for (int eventIndex = 0; eventIndex < model.PrimaryEventCount(); eventIndex++)
            {
                eventState[eventIndex] = 0;
            }
            // gateState starts at 1 everywhere. Each gate listed as an entry of some gate is then
            // set to 0, which leaves 1 only on top-level gates. The selected gate is forced to 0
            // so it never becomes a starting point.
            int[] gateState = new int[model.GateCount()];
            for (int gateIndex = 0; gateIndex < model.GateCount(); gateIndex++)
            {
                gateState[gateIndex] = 1;
            }
            for (int gateIndex = 0; gateIndex < model.GateCount(); gateIndex++)
            {
                LogicGate gate = model.GetGate(gateIndex);
                for (int entryIndex = 0; entryIndex < gate.GetEntryCount(); entryIndex++)
                {
                    GateNode entry = gate.GetEntry(entryIndex);
                    if (entry.Kind == LogicGate.EntryKind.Gate)
                    {
                        gateState[entry.Index] = 0;
                    }
                }
            }
            gateState[selected.Index] = 0;
            // Walk down from the top-level gates. A gate at 1 marks its child gates that are at 0,
            // except the selected gate, and marks its events used, then moves to 2. The selected
            // gate is never expanded, so its subtree is reached only through another path. changed
            // is set whenever a gate at 1 is expanded. Example: top gate 0 lists gates 1 and 2,
            // and selected gate 1 lists gate 3. Gates 0 and 2 are reached, while gates 1 and 3
            // stay 0 and are reported.
            bool changed;
            do
            {
                changed = false;
                for (int gateIndex = 0; gateIndex < model.GateCount(); gateIndex++)
                {
                    if (gateState[gateIndex] == 1)
                    {
                        LogicGate gate = model.GetGate(gateIndex);
                        changed = true;
                        for (int entryIndex = 0; entryIndex < gate.GetEntryCount(); entryIndex++)
                        {
                            GateNode entry = gate.GetEntry(entryIndex);
                            if (entry.Kind == LogicGate.EntryKind.Gate && gateState[entry.Index] == 0 && entry.Index != selected.Index)
                            {
                                gateState[entry.Index] = 1;
                            }
                        }
                        for (int entryIndex = 0; entryIndex < gate.GetEntryCount(); entryIndex++)
                        {
                            GateNode entry = gate.GetEntry(entryIndex);
                            if (entry.Kind == LogicGate.EntryKind.PrimaryEvent)
                            {
                                eventState[entry.Index] = 1;
                            }
                        }
                        gateState[gateIndex] = 2;
                    }
                }
            }
            while (changed);
            // States are collapsed to 1 for reached and 0 for not reached; only 0 is reported
            // below.
            for (int gateIndex = 0; gateIndex < model.GateCount(); gateIndex++)
            {
                if (gateState[gateIndex] > 0)
                {
                    gateState[gateIndex] = 1;
                }
                else
                {
                    gateState[gateIndex] = 0;
                }
            }
            // Events referenced by a PartialEventFailure branch, or by any column header item,
            // count as used regardless of the gates. The range tests skip -1 and indices past the
            // event count. Header items are not filtered by kind in this scope.
            for (int branchIndex = 0; branchIndex < model.EtBranchCount(); branchIndex++)
            {
                EventNode branch = model.GetEtBranch(branchIndex);
                if (branch.Kind == EventNode.EventKind.PartialEventFailure && branch.RightIndex > -1 && branch.RightIndex < model.PrimaryEventCount())
                {
                    eventState[branch.RightIndex] = 1;
                }
            }
            for (int headerIndex = 0; headerIndex < model.EtColumnHeaderCount(); headerIndex++)
            {
                EventSequence sequence = model.GetEtColumnHeader(headerIndex);
                for (int itemIndex = 0; itemIndex < sequence.GetItemCount(); itemIndex++)
                {
                    SequenceItem item = sequence.GetItem(itemIndex);
                    if (item.EventIndex > -1 && item.EventIndex < model.PrimaryEventCount())
                    {
                        eventState[item.EventIndex] = 1;
                    }
                }
            }
            // An event still at 0 but listed by some gate becomes 2, meaning used only by
            // unreached gates. The next loop turns only 2 into 0. Events at 1 and events no gate
            // lists both become 1, so an event with no references at all is not reported by this
            // scope.
            for (int gateIndex = 0; gateIndex < model.GateCount(); gateIndex++)
            {
                LogicGate gate = model.GetGate(gateIndex);
                for (int entryIndex = 0; entryIndex < gate.GetEntryCount(); entryIndex++)
                {
                    GateNode entry = gate.GetEntry(entryIndex);
                    if (entry.Kind == LogicGate.EntryKind.PrimaryEvent && eventState[entry.Index] == 0)
                    {
                        eventState[entry.Index] = 2;
                    }
                }
            }
            for (int eventIndex = 0; eventIndex < model.PrimaryEventCount(); eventIndex++)
            {
                if (eventState[eventIndex] == 2)
                {
                    eventState[eventIndex] = 0;
                }
                else
                {
                    eventState[eventIndex] = 1;
                }
            }
            for (int gateIndex = 0; gateIndex < model.GateCount(); gateIndex++)
            {
                if (gateState[gateIndex] == 0)
                {
                    result.Add(new ObjectSlot(FaultTreeModel.ObjectType.GATE, model, gateIndex, -1, -1));
                }
            }
            for (int eventIndex = 0; eventIndex < model.PrimaryEventCount(); eventIndex++)
            {
                if (eventState[eventIndex] == 0)
                {
                    result.Add(new ObjectSlot(FaultTreeModel.ObjectType.PRIMARYEVENT, model, eventIndex, -1, -1));
                }
            }
        }
        else if (scope == DiagramRenderer.SelectionScope.Value1 || scope == DiagramRenderer.SelectionScope.Value2 || scope == DiagramRenderer.SelectionScope.Value3)
        {
            // Value1, Value2 and Value3 start from the current project's gates whose Weight is not
            // -1, plus the root gate when RootGateIndex is not -1. Every gate's Offset is cleared
            // here and reused as an extra keep mark.
            FaultTreeModel model = StartupManager.GetCurrentProject();
            int[] eventUsed = new int[model.PrimaryEventCount()];
            for (int eventIndex = 0; eventIndex < model.PrimaryEventCount(); eventIndex++)
            {
                eventUsed[eventIndex] = 0;
            }
            // This fill with 1 is replaced for every gate by the Weight test in the next loop.
            int[] gateUsed = new int[model.GateCount()];
            for (int gateIndex = 0; gateIndex < model.GateCount(); gateIndex++)
            {
                gateUsed[gateIndex] = 1;
            }
            for (int gateIndex = 0; gateIndex < model.GateCount(); gateIndex++)
            {
                LogicGate gate = model.GetGate(gateIndex);
                gate.Offset = 0;
                if (gate.Weight == -1)
                {
                    gateUsed[gateIndex] = 0;
                }
                else
                {
                    gateUsed[gateIndex] = 1;
                }
            }
            if (model.RootGateIndex != -1)
            {
                gateUsed[model.RootGateIndex] = 1;
            }
            bool changed;
            // Value2 first spreads use upward: an unused gate with any used child gate becomes
            // used, repeated until stable, so every ancestor of a used gate is kept. Example: gate
            // 4 has Weight -1 but lists used gate 9, so gate 4 becomes used.
            if (scope == DiagramRenderer.SelectionScope.Value2)
            {
                do
                {
                    changed = false;
                    for (int gateIndex = 0; gateIndex < model.GateCount(); gateIndex++)
                    {
                        if (gateUsed[gateIndex] == 0)
                        {
                            LogicGate gate = model.GetGate(gateIndex);
                            for (int entryIndex = 0; entryIndex < gate.GetEntryCount(); entryIndex++)
                            {
                                GateNode entry = gate.GetEntry(entryIndex);
                                if (entry.Kind == LogicGate.EntryKind.Gate && gateUsed[entry.Index] == 1)
                                {
                                    gateUsed[gateIndex] = 1;
                                    changed = true;
                                }
                            }
                        }
                    }
                }
                while (changed);
            }
            // Value1 does not propagate. It only sets Offset 1 on unused gates that are direct
            // children of used gates, which keeps them out of the result. Their own children are
            // not covered, and their events do not count as used because gateUsed stays 0 for
            // them.
            if (scope == DiagramRenderer.SelectionScope.Value1)
            {
                for (int gateIndex = 0; gateIndex < model.GateCount(); gateIndex++)
                {
                    if (gateUsed[gateIndex] != 0)
                    {
                        LogicGate gate = model.GetGate(gateIndex);
                        for (int entryIndex = 0; entryIndex < gate.GetEntryCount(); entryIndex++)
                        {
                            GateNode entry = gate.GetEntry(entryIndex);
                            if (entry.Kind == LogicGate.EntryKind.Gate && gateUsed[entry.Index] == 0)
                            {
                                LogicGate child = model.GetGate(entry.Index);
                                child.Offset = 1;
                            }
                        }
                    }
                }
            }
            // Value2 and Value3 spread use downward until stable, each used gate marking its child
            // gates. For Value2 this follows the upward pass, so gates reached through a kept
            // ancestor are kept too.
            if (scope == DiagramRenderer.SelectionScope.Value2 || scope == DiagramRenderer.SelectionScope.Value3)
            {
                do
                {
                    changed = false;
                    for (int gateIndex = 0; gateIndex < model.GateCount(); gateIndex++)
                    {
                        if (gateUsed[gateIndex] == 1)
                        {
                            LogicGate gate = model.GetGate(gateIndex);
                            for (int entryIndex = 0; entryIndex < gate.GetEntryCount(); entryIndex++)
                            {
                                GateNode entry = gate.GetEntry(entryIndex);
                                if (entry.Kind == LogicGate.EntryKind.Gate && gateUsed[entry.Index] == 0)
                                {
                                    gateUsed[entry.Index] = 1;
                                    changed = true;
                                }
                            }
                        }
                    }
                }
                while (changed);
            }
            for (int eventIndex = 0; eventIndex < model.PrimaryEventCount(); eventIndex++)
            {
                eventUsed[eventIndex] = 0;
            }
            // Events count as used when listed by a used gate, referenced by a PartialEventFailure
            // branch, or named by any column header item.
            for (int gateIndex = 0; gateIndex < model.GateCount(); gateIndex++)
            {
                if (gateUsed[gateIndex] != 0)
                {
                    LogicGate gate = model.GetGate(gateIndex);
                    for (int entryIndex = 0; entryIndex < gate.GetEntryCount(); entryIndex++)
                    {
                        GateNode entry = gate.GetEntry(entryIndex);
                        if (entry.Kind == LogicGate.EntryKind.PrimaryEvent)
                        {
                            eventUsed[entry.Index] = 1;
                        }
                    }
                }
            }
            for (int branchIndex = 0; branchIndex < model.EtBranchCount(); branchIndex++)
            {
                EventNode branch = model.GetEtBranch(branchIndex);
                if (branch.Kind == EventNode.EventKind.PartialEventFailure && branch.RightIndex > -1 && branch.RightIndex < model.PrimaryEventCount())
                {
                    eventUsed[branch.RightIndex] = 1;
                }
            }
            for (int headerIndex = 0; headerIndex < model.EtColumnHeaderCount(); headerIndex++)
            {
                EventSequence sequence = model.GetEtColumnHeader(headerIndex);
                for (int itemIndex = 0; itemIndex < sequence.GetItemCount(); itemIndex++)
                {
                    SequenceItem item = sequence.GetItem(itemIndex);
                    if (item.EventIndex > -1 && item.EventIndex < model.PrimaryEventCount())
                    {
                        eventUsed[item.EventIndex] = 1;
                    }
                }
            }
            // A gate is reported only when unused and not spared by Value1's Offset mark. Under
            // Value2 and Value3, Offset is still 0 for every gate here.
            for (int gateIndex = 0; gateIndex < model.GateCount(); gateIndex++)
            {
                if (gateUsed[gateIndex] == 0 && model.GetGate(gateIndex).Offset == 0)
                {
                    result.Add(new ObjectSlot(FaultTreeModel.ObjectType.GATE, model, gateIndex, -1, -1));
                }
            }
            for (int eventIndex = 0; eventIndex < model.PrimaryEventCount(); eventIndex++)
            {
                if (eventUsed[eventIndex] == 0)
                {
                    result.Add(new ObjectSlot(FaultTreeModel.ObjectType.PRIMARYEVENT, model, eventIndex, -1, -1));
                }
            }
        }
        else if (scope == DiagramRenderer.SelectionScope.Value10)
        {
            // Value10 treats the event trees as the only roots. Gates named through LeftIndex by
            // PartialGateFailure branches, or by header items of kind Gate, are used, and use
            // spreads down to child gates until stable. Events count as used when listed by a used
            // gate, a PartialEventFailure branch, or a header item of kind Event. Every gate and
            // event outside those sets is reported.
            FaultTreeModel model = StartupManager.GetCurrentProject();
            int[] gateUsed = new int[model.GateCount()];
            for (int gateIndex = 0; gateIndex < model.GateCount(); gateIndex++)
            {
                gateUsed[gateIndex] = 0;
            }
            for (int branchIndex = 0; branchIndex < model.EtBranchCount(); branchIndex++)
            {
                EventNode branch = model.GetEtBranch(branchIndex);
                if (branch.Kind == EventNode.EventKind.PartialGateFailure && branch.LeftIndex > -1 && branch.LeftIndex < model.GateCount())
                {
                    gateUsed[branch.LeftIndex] = 1;
                }
            }
            for (int headerIndex = 0; headerIndex < model.EtColumnHeaderCount(); headerIndex++)
            {
                EventSequence sequence = model.GetEtColumnHeader(headerIndex);
                for (int itemIndex = 0; itemIndex < sequence.GetItemCount(); itemIndex++)
                {
                    SequenceItem item = sequence.GetItem(itemIndex);
                    if (item.Kind == SequenceItem.NodeKind.Gate && item.GateIndex > -1 && item.GateIndex < model.GateCount())
                    {
                        gateUsed[item.GateIndex] = 1;
                    }
                }
            }
            bool changed;
            do
            {
                changed = false;
                for (int gateIndex = 0; gateIndex < model.GateCount(); gateIndex++)
                {
                    LogicGate gate = model.GetGate(gateIndex);
                    if (gateUsed[gateIndex] == 1)
                    {
                        for (int entryIndex = 0; entryIndex < gate.GetEntryCount(); entryIndex++)
                        {
                            GateNode entry = gate.GetEntry(entryIndex);
                            if (entry.Kind == LogicGate.EntryKind.Gate && gateUsed[entry.Index] == 0)
                            {
                                gateUsed[entry.Index] = 1;
                                changed = true;
                            }
                        }
                    }
                }
            }
            while (changed);
            int[] eventUsed = new int[model.PrimaryEventCount()];
            for (int eventIndex = 0; eventIndex < model.PrimaryEventCount(); eventIndex++)
            {
                eventUsed[eventIndex] = 0;
            }
            for (int gateIndex = 0; gateIndex < model.GateCount(); gateIndex++)
            {
                if (gateUsed[gateIndex] != 0)
                {
                    LogicGate gate = model.GetGate(gateIndex);
                    for (int entryIndex = 0; entryIndex < gate.GetEntryCount(); entryIndex++)
                    {
                        GateNode entry = gate.GetEntry(entryIndex);
                        if (entry.Kind == LogicGate.EntryKind.PrimaryEvent)
                        {
                            eventUsed[entry.Index] = 1;
                        }
                    }
                }
            }
            for (int branchIndex = 0; branchIndex < model.EtBranchCount(); branchIndex++)
            {
                EventNode branch = model.GetEtBranch(branchIndex);
                if (branch.Kind == EventNode.EventKind.PartialEventFailure && branch.RightIndex > -1 && branch.RightIndex < model.PrimaryEventCount())
                {
                    eventUsed[branch.RightIndex] = 1;
                }
            }
            for (int headerIndex = 0; headerIndex < model.EtColumnHeaderCount(); headerIndex++)
            {
                EventSequence sequence = model.GetEtColumnHeader(headerIndex);
                for (int itemIndex = 0; itemIndex < sequence.GetItemCount(); itemIndex++)
                {
                    SequenceItem item = sequence.GetItem(itemIndex);
                    if (item.Kind == SequenceItem.NodeKind.Event && item.EventIndex > -1 && item.EventIndex < model.PrimaryEventCount())
                    {
                        eventUsed[item.EventIndex] = 1;
                    }
                }
            }
            for (int gateIndex = 0; gateIndex < model.GateCount(); gateIndex++)
            {
                if (gateUsed[gateIndex] == 0)
                {
                    result.Add(new ObjectSlot(FaultTreeModel.ObjectType.GATE, model, gateIndex, -1, -1));
                }
            }
            for (int eventIndex = 0; eventIndex < model.PrimaryEventCount(); eventIndex++)
            {
                if (eventUsed[eventIndex] == 0)
                {
                    result.Add(new ObjectSlot(FaultTreeModel.ObjectType.PRIMARYEVENT, model, eventIndex, -1, -1));
                }
            }
        }
        else if (scope == DiagramRenderer.SelectionScope.Value11)
        {
            // Value11 reports secondary event trees that no reached branch leads to, using Count
            // as the mark. Root branches, those with ParentIndex -1, of any kind except
            // SecondaryEventTree start at 1; all others start at 0.
            FaultTreeModel model = StartupManager.GetCurrentProject();
            for (int branchIndex = 0; branchIndex < model.EtBranchCount(); branchIndex++)
            {
                EventNode branch = model.GetEtBranch(branchIndex);
                if (branch.Kind != EventNode.EventKind.SecondaryEventTree && branch.ParentIndex == -1)
                {
                    branch.Count = 1;
                }
                else
                {
                    branch.Count = 0;
                }
            }
            // Reach spreads two ways until stable: from a parent at 1 to its children, and from a
            // reached branch to the branch at its TopIndex. Looping is needed because a branch can
            // come before its parent or target in the list. Example: root 0 has child 3, whose
            // TopIndex is secondary root 8. Branch 3 becomes 1, then 8, then the children of 8, so
            // 8 is not reported.
            bool changed;
            do
            {
                changed = false;
                for (int branchIndex = 0; branchIndex < model.EtBranchCount(); branchIndex++)
                {
                    EventNode branch = model.GetEtBranch(branchIndex);
                    if (branch.ParentIndex != -1 && branch.Count == 0)
                    {
                        EventNode parent = model.GetEtBranch(branch.ParentIndex);
                        if (parent.Count == 1)
                        {
                            branch.Count = 1;
                            changed = true;
                        }
                    }
                    if (branch.TopIndex != -1 && branch.Count == 1)
                    {
                        EventNode top = model.GetEtBranch(branch.TopIndex);
                        if (top.Count == 0)
                        {
                            top.Count = 1;
                            changed = true;
                        }
                    }
                }
            }
            while (changed);
            // Only secondary tree roots are reported; their unreached children are not listed on
            // their own.
            for (int branchIndex = 0; branchIndex < model.EtBranchCount(); branchIndex++)
            {
                EventNode branch = model.GetEtBranch(branchIndex);
                if (branch.Kind == EventNode.EventKind.SecondaryEventTree && branch.ParentIndex == -1 && branch.Count == 0)
                {
                    result.Add(new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, model, branchIndex, -1, -1));
                }
            }
        }
        else if (scope == DiagramRenderer.SelectionScope.Value4)
        {
            // Value4 reports failure models that no primary event names through ParentIndex and no
            // RBD block names through Index. Priority is overwritten as the mark, and -1 means no
            // reference.
            FaultTreeModel model = StartupManager.GetCurrentProject();
            for (int modelIndex = 0; modelIndex < model.FailureModelCount(); modelIndex++)
            {
                model.GetFailureModel(modelIndex).Priority = 0;
            }
            for (int eventIndex = 0; eventIndex < model.PrimaryEventCount(); eventIndex++)
            {
                EventData eventData = model.GetPrimaryEvent(eventIndex);
                if (eventData.ParentIndex != -1)
                {
                    model.GetFailureModel(eventData.ParentIndex).Priority = 1;
                }
            }
            for (int blockIndex = 0; blockIndex < model.RbdBlockCount(); blockIndex++)
            {
                ComponentRecord block = model.GetRbdBlock(blockIndex);
                if (block.Index != -1)
                {
                    model.GetFailureModel(block.Index).Priority = 1;
                }
            }
            for (int modelIndex = 0; modelIndex < model.FailureModelCount(); modelIndex++)
            {
                if (model.GetFailureModel(modelIndex).Priority == 0)
                {
                    result.Add(new ObjectSlot(FaultTreeModel.ObjectType.FAILUREMODEL, model, modelIndex, -1, -1));
                }
            }
        }
        else if (scope == DiagramRenderer.SelectionScope.Value5)
        {
            // Value5 reports generic parameters that no failure model entry names, using Precision
            // as the mark.
            FaultTreeModel model = StartupManager.GetCurrentProject();
            for (int parameterIndex = 0; parameterIndex < model.GenericParameterCount(); parameterIndex++)
            {
                model.GetGenericParameter(parameterIndex).Precision = 0;
            }
            for (int modelIndex = 0; modelIndex < model.FailureModelCount(); modelIndex++)
            {
                RuleGroup failureModel = model.GetFailureModel(modelIndex);
                for (int entryIndex = 0; entryIndex < failureModel.EntryCount(); entryIndex++)
                {
                    // Every entry of every failure model marks its parameter. No -1 check is made
                    // here, so each entry Index must be a valid index.
                    model.GetGenericParameter(failureModel.GetEntry(entryIndex).Index).Precision = 1;
                }
            }
            for (int parameterIndex = 0; parameterIndex < model.GenericParameterCount(); parameterIndex++)
            {
                if (model.GetGenericParameter(parameterIndex).Precision == 0)
                {
                    result.Add(new ObjectSlot(FaultTreeModel.ObjectType.GENERICPARAMETER, model, parameterIndex, -1, -1));
                }
            }
        }
        else if (scope == DiagramRenderer.SelectionScope.Value9)
        {
            // Value9 reports consequences named in no event-tree branch's StateValues. Every value
            // other than -1 is taken as a consequence index, and Count is overwritten as the mark.
            FaultTreeModel model = StartupManager.GetCurrentProject();
            for (int consequenceIndex = 0; consequenceIndex < model.ConsequenceCount(); consequenceIndex++)
            {
                model.GetConsequence(consequenceIndex).Count = 0;
            }
            for (int branchIndex = 0; branchIndex < model.EtBranchCount(); branchIndex++)
            {
                EventNode branch = model.GetEtBranch(branchIndex);
                for (int stateIndex = 0; stateIndex < branch.StateValues.Length; stateIndex++)
                {
                    if (branch.StateValues[stateIndex] != -1)
                    {
                        model.GetConsequence(branch.StateValues[stateIndex]).Count = 1;
                    }
                }
            }
            for (int consequenceIndex = 0; consequenceIndex < model.ConsequenceCount(); consequenceIndex++)
            {
                if (model.GetConsequence(consequenceIndex).Count == 0)
                {
                    result.Add(new ObjectSlot(FaultTreeModel.ObjectType.CONSEQUENCE, model, consequenceIndex, -1, -1));
                }
            }
        }
        else if (scope == DiagramRenderer.SelectionScope.Value6)
        {
            // Value6 reports CCF models that no primary event names through Position and no RBD
            // block names through Level. UsageMark is the mark, and -1 means no reference.
            FaultTreeModel model = StartupManager.GetCurrentProject();
            for (int ccfIndex = 0; ccfIndex < model.CcfModelCount(); ccfIndex++)
            {
                model.GetCcfModel(ccfIndex).UsageMark = 0;
            }
            for (int eventIndex = 0; eventIndex < model.PrimaryEventCount(); eventIndex++)
            {
                EventData eventData = model.GetPrimaryEvent(eventIndex);
                if (eventData.Position != -1)
                {
                    model.GetCcfModel(eventData.Position).UsageMark = 1;
                }
            }
            for (int blockIndex = 0; blockIndex < model.RbdBlockCount(); blockIndex++)
            {
                ComponentRecord block = model.GetRbdBlock(blockIndex);
                if (block.Level != -1)
                {
                    model.GetCcfModel(block.Level).UsageMark = 1;
                }
            }
            for (int ccfIndex = 0; ccfIndex < model.CcfModelCount(); ccfIndex++)
            {
                if (model.GetCcfModel(ccfIndex).UsageMark == 0)
                {
                    result.Add(new ObjectSlot(FaultTreeModel.ObjectType.CCFMODEL, model, ccfIndex, -1, -1));
                }
            }
        }
        else if (scope == DiagramRenderer.SelectionScope.Value7)
        {
            // Value7 reports Markov models that no primary event names through TreeIndex and no
            // RBD block names through ParentIndex. UsageMark is the mark.
            FaultTreeModel model = StartupManager.GetCurrentProject();
            for (int markovIndex = 0; markovIndex < model.MarkovModelCount(); markovIndex++)
            {
                model.GetMarkovModel(markovIndex).UsageMark = 0;
            }
            for (int eventIndex = 0; eventIndex < model.PrimaryEventCount(); eventIndex++)
            {
                EventData eventData = model.GetPrimaryEvent(eventIndex);
                if (eventData.TreeIndex != -1)
                {
                    model.GetMarkovModel(eventData.TreeIndex).UsageMark = 1;
                }
            }
            for (int blockIndex = 0; blockIndex < model.RbdBlockCount(); blockIndex++)
            {
                ComponentRecord block = model.GetRbdBlock(blockIndex);
                if (block.ParentIndex != -1)
                {
                    model.GetMarkovModel(block.ParentIndex).UsageMark = 1;
                }
            }
            for (int markovIndex = 0; markovIndex < model.MarkovModelCount(); markovIndex++)
            {
                if (model.GetMarkovModel(markovIndex).UsageMark == 0)
                {
                    result.Add(new ObjectSlot(FaultTreeModel.ObjectType.MARKOVMODEL, model, markovIndex, -1, -1));
                }
            }
        }
        else if (scope == DiagramRenderer.SelectionScope.Value8)
        {
            // Value8 reports Weibull sets that no failure model names through SourceIndex, using
            // Sequence as the mark.
            FaultTreeModel model = StartupManager.GetCurrentProject();
            for (int setIndex = 0; setIndex < model.WeibullSetCount(); setIndex++)
            {
                model.GetWeibullSet(setIndex).Sequence = 0;
            }
            for (int modelIndex = 0; modelIndex < model.FailureModelCount(); modelIndex++)
            {
                RuleGroup failureModel = model.GetFailureModel(modelIndex);
                if (failureModel.SourceIndex != -1)
                {
                    model.GetWeibullSet(failureModel.SourceIndex).Sequence = 1;
                }
            }
            for (int setIndex = 0; setIndex < model.WeibullSetCount(); setIndex++)
            {
                if (model.GetWeibullSet(setIndex).Sequence == 0)
                {
                    result.Add(new ObjectSlot(FaultTreeModel.ObjectType.WEIBULLSET, model, setIndex, -1, -1));
                }
            }
        }
        else if (scope == DiagramRenderer.SelectionScope.Value12)
        {
            // Value12 treats every gate as used, so the gateUsed test below always passes and no
            // gate is reported. Only primary events are reported: those that no gate lists, no
            // PartialEventFailure branch names, and no header item of kind Event names.
            FaultTreeModel model = StartupManager.GetCurrentProject();
            int[] gateUsed = new int[model.GateCount()];
            for (int gateIndex = 0; gateIndex < model.GateCount(); gateIndex++)
            {
                gateUsed[gateIndex] = 1;
            }
            int[] eventUsed = new int[model.PrimaryEventCount()];
            for (int eventIndex = 0; eventIndex < model.PrimaryEventCount(); eventIndex++)
            {
                eventUsed[eventIndex] = 0;
            }
            for (int gateIndex = 0; gateIndex < model.GateCount(); gateIndex++)
            {
                if (gateUsed[gateIndex] != 0)
                {
                    LogicGate gate = model.GetGate(gateIndex);
                    for (int entryIndex = 0; entryIndex < gate.GetEntryCount(); entryIndex++)
                    {
                        GateNode entry = gate.GetEntry(entryIndex);
                        if (entry.Kind == LogicGate.EntryKind.PrimaryEvent)
                        {
                            eventUsed[entry.Index] = 1;
                        }
                    }
                }
            }
            for (int branchIndex = 0; branchIndex < model.EtBranchCount(); branchIndex++)
            {
                EventNode branch = model.GetEtBranch(branchIndex);
                if (branch.Kind == EventNode.EventKind.PartialEventFailure && branch.RightIndex > -1 && branch.RightIndex < model.PrimaryEventCount())
                {
                    eventUsed[branch.RightIndex] = 1;
                }
            }
            for (int headerIndex = 0; headerIndex < model.EtColumnHeaderCount(); headerIndex++)
            {
                EventSequence sequence = model.GetEtColumnHeader(headerIndex);
                for (int itemIndex = 0; itemIndex < sequence.GetItemCount(); itemIndex++)
                {
                    SequenceItem item = sequence.GetItem(itemIndex);
                    if (item.Kind == SequenceItem.NodeKind.Event && item.EventIndex > -1 && item.EventIndex < model.PrimaryEventCount())
                    {
                        eventUsed[item.EventIndex] = 1;
                    }
                }
            }
            for (int eventIndex = 0; eventIndex < model.PrimaryEventCount(); eventIndex++)
            {
                if (eventUsed[eventIndex] == 0)
                {
                    result.Add(new ObjectSlot(FaultTreeModel.ObjectType.PRIMARYEVENT, model, eventIndex, -1, -1));
                }
            }
        }
        // A scope matched by no branch reaches this point with the list still empty.
        return result;
    }

    /// <summary>
    /// Returns the constant 4 without reading any model state.
    /// </summary>
    public static int GetSchemaVersion()
    {
        return 4;
    }
}
