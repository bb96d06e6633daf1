/*
 * Pastes the clipboard's gates or primary events under a gate, copying the marked part of the
 * source tree into this model and re-linking it. Source items are marked by setting Value to 1.0
 * (copy) or 2.0 (walk but reuse), then appended here under a temporary "$@*" name prefix. Each
 * source item's new index is stored in its Offset, Weight or Layer field. Those indices rewrite
 * child entries and label references, plus, for another source model, every other object kind's
 * references. Names are then made unique, a cycle check can undo the paste, and the diagram is
 * laid out again.
 */
using System;
using System.Windows.Forms;

internal partial class FaultTreeModel
{
    /// <summary>
    /// Every early exit returns a fresh StateFlags with nothing set; IsLocked is set only at the
    /// very end, after a completed paste.
    /// </summary>
    public StateFlags PasteObject2(ObjectSlot destination)
    {
        StateFlags result = new StateFlags();
        // Only a gate can receive pasted children, so any other destination kind ends the paste
        // before anything changes.
        if (destination.Kind != ObjectType.GATE)
        {
            return result;
        }
        // The clipboard must name a source model and hold at least one slot; both checks run
        // before the first slot is read.
        if (StartupManager.clipboard.GetFirstTarget() == null)
        {
            return result;
        }
        if (StartupManager.clipboard.GetCount() == 0)
        {
            return result;
        }
        ObjectSlot first = StartupManager.clipboard.GetAt(0);
        // Only the first clipboard slot decides what is pasted, and it must be a gate or a primary
        // event.
        if ((first.Kind != ObjectType.GATE) && (first.Kind != ObjectType.PRIMARYEVENT))
        {
            return result;
        }
        // A destination Index of -1 is accepted only for a gate paste; the event linking step at
        // the end reads the destination gate by that index.
        if ((first.Kind == ObjectType.PRIMARYEVENT) && (destination.Index == -1))
        {
            return result;
        }
        int index = 0;
        int eventIndex = 0;
        int itemIndex = 0;
        FaultTreeModel source = StartupManager.clipboard.GetFirstTarget();
        FaultTreeModel target = destination.Target;
        // Both generators work on this model: they look up names that already exist here and
        // produce unique names for the pasted copies.
        NameGenerator gateNames = new NameGenerator(this, ObjectType.GATE);
        NameGenerator eventNames = new NameGenerator(this, ObjectType.PRIMARYEVENT);
        // For a paste from another model, IsExpanded on source gates and IsVisible on source
        // events are reused as "already present here" flags, so both are cleared first.
        if (!ReferenceEquals(source, target))
        {
            for (index = 0; index < source.GateCount(); index++)
            {
                LogicGate gate = source.GetGate(index);
                gate.IsExpanded = false;
            }
            for (eventIndex = 0; eventIndex < source.PrimaryEventCount(); eventIndex++)
            {
                EventData primaryEvent = source.GetPrimaryEvent(eventIndex);
                primaryEvent.IsVisible = false;
            }
            // When gates may not be duplicated, a source gate whose name already has an index here
            // is flagged, unless the gate at that index is a transfer gate; flagged gates are
            // linked to rather than copied.
            if (!AllowGates)
            {
                for (index = 0; index < source.GateCount(); index++)
                {
                    LogicGate sourceGate = source.GetGate(index);
                    itemIndex = gateNames.GetNameIndex(sourceGate.Name);
                    if (itemIndex != -1)
                    {
                        LogicGate existingGate = target.GetGate(itemIndex);
                        if (existingGate.Logic != LogicGate.LogicType.Transfer)
                        {
                            sourceGate.IsExpanded = true;
                        }
                    }
                }
            }
            // Events are flagged on any name match, with no transfer check, when primary events
            // may not be duplicated.
            if (!AllowPrimaryEvents)
            {
                for (eventIndex = 0; eventIndex < source.PrimaryEventCount(); eventIndex++)
                {
                    EventData sourceEvent = source.GetPrimaryEvent(eventIndex);
                    itemIndex = eventNames.GetNameIndex(sourceEvent.Name);
                    if (itemIndex != -1)
                    {
                        sourceEvent.IsVisible = true;
                    }
                }
            }
        }
        else if (PasteSpecialForm.CanPasteSpecial(source))
        {
            PasteSpecialForm form = new PasteSpecialForm(source);
            if (form.ShowDialog() != DialogResult.OK)
            {
                return result;
            }
        }
        // Every clipboard slot must pass CanLinkTo, and while a startup is pending it must also
        // pass IsNotAncestorOf; the first failure shows a message and aborts.
        for (index = 0; index < StartupManager.clipboard.GetCount(); index++)
        {
            if (!CanLinkTo(StartupManager.clipboard.GetAt(index), destination))
            {
                MessageHelper.ShowMessage(Translator.Translate("You must first select a valid target"));
                return result;
            }
            if (StartupManager.hasPendingStartup && !IsNotAncestorOf(StartupManager.clipboard.GetAt(index), destination))
            {
                MessageHelper.ShowMessage(Translator.Translate("You must first select a valid target"));
                return result;
            }
        }
        // The undo batch is opened before the first change so that the cycle branch below can
        // revert everything this call does.
        UndoBatch undo = new UndoBatch(this);
        // Per-kind item counts taken before any item is appended; every index at or above these
        // counts belongs to an item added by this paste.
        int[] originalCounts = new int[GetObjectKindCount()];
        for (int i = 0; i < GetObjectKindCount(); i++)
        {
            ObjectType type = (ObjectType) i;
            originalCounts[i] = CountItems(type);
        }
        // Value is used as a scratch mark from here on: 0.0 means unmarked, 1.0 means copy, 2.0
        // means reached but reused.
        for (index = 0; index < source.GateCount(); index++)
        {
            LogicGate gate = source.GetGate(index);
            gate.Value = 0.0;
        }
        for (eventIndex = 0; eventIndex < source.PrimaryEventCount(); eventIndex++)
        {
            EventData primaryEvent = source.GetPrimaryEvent(eventIndex);
            primaryEvent.Value = 0.0;
        }
        // A single primary event is pasted alone, so only that event is marked and no propagation
        // runs.
        if (first.Kind == ObjectType.PRIMARYEVENT)
        {
            EventData firstEvent = source.GetPrimaryEvent(first.Index);
            firstEvent.Value = 1.0;
        }
        else if (first.Kind == ObjectType.GATE)
        {
            // A gate slot with Index -1 marks every gate that is collapsed after
            // RecomputeGateStates runs; the marks therefore depend on that call coming first.
            if (first.Index == -1)
            {
                source.RecomputeGateStates();
                for (index = 0; index < source.GateCount(); index++)
                {
                    LogicGate gate = source.GetGate(index);
                    if (gate.IsCollapsed)
                    {
                        gate.Value = 1.0;
                    }
                }
            }
            else
            {
                // Otherwise each clipboard gate that is not flagged as already present becomes a
                // root of the copy.
                for (itemIndex = 0; itemIndex < StartupManager.clipboard.GetCount(); itemIndex++)
                {
                    if (StartupManager.clipboard.GetAt(itemIndex).Kind == ObjectType.GATE)
                    {
                        LogicGate gate = source.GetGate(StartupManager.clipboard.GetAt(itemIndex).Index);
                        if (!gate.IsExpanded)
                        {
                            gate.Value = 1.0;
                        }
                    }
                }
            }
            // Marks spread to a fixed point: from each gate marked 1.0 or 2.0, unmarked child
            // gates get 1.0, or 2.0 if flagged, and unflagged events get 1.0. Example: root A is
            // 1.0, its child B is unflagged and becomes 1.0, and B's flagged child C becomes 2.0.
            // Because 2.0 gates are also walked, C's unflagged children are still copied. Only
            // gate changes set the loop flag, since events have no children to visit.
            bool flag;
            do
            {
                flag = false;
                for (itemIndex = 0; itemIndex < source.GateCount(); itemIndex++)
                {
                    LogicGate gate = source.GetGate(itemIndex);
                    if ((gate.Value != 1.0) && (gate.Value != 2.0))
                    {
                        continue;
                    }
                    for (int j = 0; j < gate.GetEntryCount(); j++)
                    {
                        GateNode entry = gate.GetEntry(j);
                        if (entry.Kind == LogicGate.EntryKind.Gate)
                        {
                            LogicGate childGate = source.GetGate(entry.Index);
                            if ((childGate.Value == 0.0) && !childGate.IsExpanded)
                            {
                                childGate.Value = 1.0;
                                flag = true;
                            }
                            else if ((childGate.Value == 0.0) && childGate.IsExpanded)
                            {
                                childGate.Value = 2.0;
                                flag = true;
                            }
                            continue;
                        }
                        if (entry.Kind != LogicGate.EntryKind.PrimaryEvent)
                        {
                            continue;
                        }
                        EventData childEvent = source.GetPrimaryEvent(entry.Index);
                        if ((childEvent.Value == 0.0) && !childEvent.IsVisible)
                        {
                            childEvent.Value = 1.0;
                        }
                    }
                }
            }
            while (flag);
        }
        // Indexed by gate index in this model; sized for the target's existing gates plus one slot
        // for each source gate that might be appended.
        bool[] copiedGates = new bool[target.GateCount() + source.GateCount()];
        for (index = 0; index < target.GateCount(); index++)
        {
            target.GetGate(index);
            copiedGates[index] = false;
        }
        // Every source gate gets Offset set to its index in this model after the paste, or -1 when
        // it has no counterpart.
        for (index = 0; index < source.GateCount(); index++)
        {
            LogicGate sourceGate = source.GetGate(index);
            if (sourceGate.Value == 1.0)
            {
                // In a cross-model paste, a non-transfer source gate whose name matches a transfer
                // gate here overwrites that gate in place instead of adding a new one.
                if (!ReferenceEquals(target, source) && (sourceGate.Logic != LogicGate.LogicType.Transfer))
                {
                    int existingIndex = gateNames.GetNameIndex(sourceGate.Name);
                    if (existingIndex != -1)
                    {
                        LogicGate existingGate = target.GetGate(existingIndex);
                        if (existingGate.Logic == LogicGate.LogicType.Transfer)
                        {
                            existingGate.CopyFrom(sourceGate);
                            copiedGates[existingIndex] = true;
                            sourceGate.Offset = existingIndex;
                            continue;
                        }
                    }
                }
                // Otherwise a new gate is appended. The three-character "$@*" prefix marks it as
                // pasted until the renaming step strips it with Substring(3).
                sourceGate.Offset = AddGate("");
                LogicGate newGate = GetGate(sourceGate.Offset);
                newGate.CopyFrom(sourceGate);
                copiedGates[sourceGate.Offset] = true;
                newGate.Name = "$@*" + sourceGate.Name;
            }
            else if (ReferenceEquals(target, source) && (sourceGate.ItemKind == ItemKind.Element))
            {
                if (sourceGate.IsExpanded)
                {
                    sourceGate.Offset = index;
                    continue;
                }
                sourceGate.Offset = -1;
            }
            else if (!ReferenceEquals(target, source) && (sourceGate.ItemKind == ItemKind.Element))
            {
                if (sourceGate.IsExpanded)
                {
                    sourceGate.Offset = gateNames.GetNameIndex(sourceGate.Name);
                }
                else
                {
                    sourceGate.Offset = -1;
                }
            }
            else
            {
                sourceGate.Offset = -1;
            }
        }
        // Events follow the same scheme, storing their new index in Weight; there is no in-place
        // merging into transfer events.
        for (eventIndex = 0; eventIndex < source.PrimaryEventCount(); eventIndex++)
        {
            EventData sourceEvent = source.GetPrimaryEvent(eventIndex);
            if (sourceEvent.Value == 1.0)
            {
                sourceEvent.Weight = AddPrimaryEvent("");
                EventData newEvent = GetPrimaryEvent(sourceEvent.Weight);
                newEvent.CopyFrom(sourceEvent);
                newEvent.Name = "$@*" + sourceEvent.Name;
            }
            else if (ReferenceEquals(target, source) && (sourceEvent.ItemKind == ItemKind.Element))
            {
                if (sourceEvent.IsVisible)
                {
                    sourceEvent.Weight = eventIndex;
                    continue;
                }
                sourceEvent.Weight = -1;
            }
            else if (!ReferenceEquals(target, source) && (sourceEvent.ItemKind == ItemKind.Element))
            {
                if (sourceEvent.IsVisible)
                {
                    sourceEvent.Weight = eventNames.GetNameIndex(sourceEvent.Name);
                }
                else
                {
                    sourceEvent.Weight = -1;
                }
            }
            else
            {
                sourceEvent.Weight = -1;
            }
        }
        // Labels are copied only when the source is this model or relinking everything is allowed;
        // each Element label is appended and its new index stored in Layer.
        if (ReferenceEquals(source, this) || AllowRelinkAll)
        {
            for (eventIndex = 0; eventIndex < source.FtLabelCount(); eventIndex++)
            {
                Annotation3 sourceLabel = source.GetFtLabel(eventIndex);
                if (sourceLabel.ItemType == ItemKind.Element)
                {
                    sourceLabel.Layer = AddFtLabel("");
                    Annotation3 newLabel = GetFtLabel(sourceLabel.Layer);
                    newLabel.CopyFrom(sourceLabel);
                    newLabel.Name = "$@*" + sourceLabel.Name;
                }
                else
                {
                    sourceLabel.Layer = -1;
                }
            }
        }
        // Copied gates still hold source indices in their entries after CopyFrom, so each entry is
        // translated through the child's Offset or Weight; a child mapped to -1 leaves a -1 entry.
        for (itemIndex = 0; itemIndex < GateCount(); itemIndex++)
        {
            LogicGate gate = GetGate(itemIndex);
            if (copiedGates[itemIndex])
            {
                int entryIndex;
                for (entryIndex = 0; entryIndex < gate.GetEntryCount(); entryIndex++)
                {
                    GateNode entry = gate.GetEntry(entryIndex);
                    if (entry.Kind == LogicGate.EntryKind.Gate)
                    {
                        LogicGate childGate = source.GetGate(entry.Index);
                        entry.Index = childGate.Offset;
                    }
                    else if (entry.Kind == LogicGate.EntryKind.PrimaryEvent)
                    {
                        EventData childEvent = source.GetPrimaryEvent(entry.Index);
                        entry.Index = childEvent.Weight;
                    }
                }
                // Only gates appended by this paste are renamed; transfer gates overwritten in
                // place keep their names. Example: "$@*G1" becomes "G1", or a generated name if
                // "G1" exists. Registering the result makes a later pasted "G1" in this call
                // collide as well.
                if (itemIndex >= originalCounts[9])
                {
                    string baseName = gate.Name.Substring(3);
                    if (gateNames.GetNameIndex(baseName) != -1)
                    {
                        gate.Name = gateNames.GenerateName(baseName);
                    }
                    else
                    {
                        gate.Name = baseName;
                    }
                    gateNames.Register(gate.Name, itemIndex);
                }
            }
        }
        gateNames.Reset();
        // Events from the pre-paste event count onward are the pasted ones and get the same prefix
        // stripping and renaming.
        for (itemIndex = originalCounts[10]; itemIndex < PrimaryEventCount(); itemIndex++)
        {
            EventData primaryEvent = GetPrimaryEvent(itemIndex);
            string baseName = primaryEvent.Name.Substring(3);
            if (eventNames.GetNameIndex(baseName) != -1)
            {
                primaryEvent.Name = eventNames.GenerateName(baseName);
            }
            else
            {
                primaryEvent.Name = baseName;
            }
            eventNames.Register(primaryEvent.Name, itemIndex);
        }
        eventNames.Reset();
        NameGenerator labelNames = new NameGenerator(this, ObjectType.FTLABEL);
        // A pasted label that points at a gate is re-pointed through that source gate's Offset, or
        // onto the destination gate when the gate was not mapped.
        for (itemIndex = originalCounts[11]; itemIndex < FtLabelCount(); itemIndex++)
        {
            Annotation3 label = GetFtLabel(itemIndex);
            if (label.Index != -1)
            {
                LogicGate labelGate = source.GetGate(label.Index);
                if (labelGate.Offset != -1)
                {
                    label.Index = labelGate.Offset;
                }
                else
                {
                    label.Index = destination.Index;
                }
            }
            string baseName = label.Name.Substring(3);
            if (labelNames.GetNameIndex(baseName) != -1)
            {
                label.Name = labelNames.GenerateName(baseName);
            }
            else
            {
                label.Name = baseName;
            }
            labelNames.Register(label.Name, itemIndex);
        }
        labelNames.Reset();
        // The first pasted gate is linked under the destination gate unless an existing gate entry
        // already has its new index; the gate type is normalized after the entry is added.
        if ((first.Kind == ObjectType.GATE) && (destination.Index != -1))
        {
            LogicGate pastedGate = first.Target.GetGate(first.Index);
            LogicGate parentGate = destination.Target.GetGate(destination.Index);
            bool linked = false;
            int entryIndex = 0;
            while (!linked && (entryIndex < parentGate.GetEntryCount()))
            {
                if ((parentGate.GetEntry(entryIndex).Kind == LogicGate.EntryKind.Gate) && (parentGate.GetEntry(entryIndex).Index == pastedGate.Offset))
                {
                    linked = true;
                }
                entryIndex++;
            }
            if (!linked)
            {
                parentGate.AddEntry(LogicGate.EntryKind.Gate, pastedGate.Offset);
                DiagramRenderer.NormalizeGateType(parentGate);
            }
        }
        else if (first.Kind == ObjectType.PRIMARYEVENT)
        {
            EventData pastedEvent = first.Target.GetPrimaryEvent(first.Index);
            LogicGate parentGate = destination.Target.GetGate(destination.Index);
            bool linked = false;
            int entryIndex = 0;
            while (!linked && (entryIndex < parentGate.GetEntryCount()))
            {
                if ((parentGate.GetEntry(entryIndex).Kind == LogicGate.EntryKind.PrimaryEvent) && (parentGate.GetEntry(entryIndex).Index == pastedEvent.Weight))
                {
                    linked = true;
                }
                entryIndex++;
            }
            if (!linked)
            {
                parentGate.AddEntry(LogicGate.EntryKind.PrimaryEvent, pastedEvent.Weight);
                DiagramRenderer.NormalizeGateType(parentGate);
            }
        }
        // When the destination tree now has a cycle, every item appended by this paste is gathered
        // and compacted away, and then the undo batch is reverted.
        if (DiagramRenderer.FindCyclicGates(destination.Target).GetCount() > 0)
        {
            SlotList pastedSlots = new SlotList();
            for (int k = originalCounts[9]; k < GateCount(); k++)
            {
                ObjectSlot slot = new ObjectSlot(ObjectType.GATE, this, k, -1, -1);
                pastedSlots.Add(slot);
            }
            for (int m = originalCounts[10]; m < PrimaryEventCount(); m++)
            {
                ObjectSlot slot = new ObjectSlot(ObjectType.PRIMARYEVENT, this, m, -1, -1);
                pastedSlots.Add(slot);
            }
            for (int n = originalCounts[11]; n < FtLabelCount(); n++)
            {
                ObjectSlot slot = new ObjectSlot(ObjectType.FTLABEL, this, n, -1, -1);
                pastedSlots.Add(slot);
            }
            CompactObjectLists(pastedSlots);
            undo.Revert();
            MessageHelper.ShowMessage(Translator.Translate("Paste operation abandoned - circular logic detected"), Translator.Translate("Error Message"), MessageBoxButtons.OK);
            return result;
        }
        // For gates copied from another model, each entry's inputs are cleared.
        if (!ReferenceEquals(source, this))
        {
            for (int gateIndex = 0; gateIndex < GateCount(); gateIndex++)
            {
                LogicGate gate = GetGate(gateIndex);
                if (copiedGates[gateIndex])
                {
                    for (int entryIndex = 0; entryIndex < gate.GetEntryCount(); entryIndex++)
                    {
                        gate.GetEntry(entryIndex).ClearInputs();
                    }
                }
            }
        }
        // Every other object kind is merged by name for items in the Group state. The new index,
        // whether an existing match or a fresh copy, is saved on the source item with SetIntValue,
        // and -1 is saved for the rest.
        if (!ReferenceEquals(source, this))
        {
            for (int kind = 0; kind < GetObjectKindCount(); kind++)
            {
                ObjectType type = (ObjectType) kind;
                if (((type != ObjectType.GATE) && (type != ObjectType.PRIMARYEVENT)) && (type != ObjectType.FTLABEL))
                {
                    NameGenerator names = new NameGenerator(this, type);
                    for (int sourceIndex = 0; sourceIndex < source.CountItems(type); sourceIndex++)
                    {
                        if (source.GetItemState(type, sourceIndex) == ItemKind.Group)
                        {
                            string label = source.GetLabel(type, sourceIndex);
                            int newIndex = names.GetNameIndex(label);
                            bool renamed = false;
                            // A name match is still copied under a formatted new name when the
                            // kind has a type override or the matched item is a pending failure.
                            if ((newIndex != -1) && (HasTypeOverride(type) || IsPendingFailure(type, newIndex)))
                            {
                                renamed = true;
                            }
                            if ((newIndex == -1) || renamed)
                            {
                                newIndex = ResolveId(type, label);
                                CopyObject(type, newIndex, source, sourceIndex);
                                if (renamed)
                                {
                                    string newLabel = FormatObjectName(type, label);
                                    SetLabel(type, newIndex, newLabel);
                                    names.Register(newLabel, newIndex);
                                }
                                else
                                {
                                    names.Register(label, newIndex);
                                }
                                this.CopyObjectReference(source, type, sourceIndex, newIndex);
                            }
                            source.SetIntValue(type, sourceIndex, newIndex);
                            continue;
                        }
                        source.SetIntValue(type, sourceIndex, -1);
                    }
                    names.Reset();
                }
            }
            // Second pass over all items appended in every kind: apply unit conversion, then
            // replace each reference still holding a source index with the mapped index that the
            // referenced source object carries in the field read here. References of -1 are left
            // as they are.
            for (int kind = 0; kind < GetObjectKindCount(); kind++)
            {
                ObjectType type = (ObjectType) kind;
                for (int objectIndex = originalCounts[kind]; objectIndex < CountItems(type); objectIndex++)
                {
                    ApplyUnitConversion(source, type, this, type, objectIndex);
                    if (type == ObjectType.CCFMODEL)
                    {
                        ComponentSpec ccfModel = GetCcfModel(objectIndex);
                        if (ccfModel.Index != -1)
                        {
                            ProjectItem sourceGroup = source.GetCcfModelGroup(ccfModel.Index);
                            ccfModel.Index = sourceGroup.Version;
                        }
                    }
                    else if (type == ObjectType.CCFMODELGROUP)
                    {
                        ProjectItem ccfGroup = GetCcfModelGroup(objectIndex);
                        if (ccfGroup.Position != -1)
                        {
                            ProjectItem sourceGroup = source.GetCcfModelGroup(ccfGroup.Position);
                            ccfGroup.Position = sourceGroup.Version;
                        }
                    }
                    else if (type == ObjectType.FAILUREMODEL)
                    {
                        RuleGroup failureModel = GetFailureModel(objectIndex);
                        if (failureModel.Index != -1)
                        {
                            TreeEntry sourceGroup = source.GetGenericDataGroup(failureModel.Index);
                            failureModel.Index = sourceGroup.ImageIndex;
                        }
                        if (failureModel.SourceIndex != -1)
                        {
                            WeibullAnalysis sourceWeibull = source.GetWeibullSet(failureModel.SourceIndex);
                            failureModel.SourceIndex = sourceWeibull.Sequence;
                        }
                        // The loop walks backwards so that RemoveEntryAt does not shift entries
                        // that are still to be visited; a reference whose parameter maps to -1 is
                        // removed.
                        for (int entryIndex = failureModel.EntryCount() - 1; entryIndex >= 0; entryIndex--)
                        {
                            RuleReference reference = failureModel.GetEntry(entryIndex);
                            ReliabilityParameter sourceParameter = source.GetGenericParameter(reference.Index);
                            reference.Index = sourceParameter.Decimals;
                            if (reference.Index == -1)
                            {
                                failureModel.RemoveEntryAt(entryIndex);
                            }
                        }
                        // Bounds are reset unless IsFound is set, and IsFound is always cleared
                        // afterwards.
                        if (!failureModel.Bounds.IsFound)
                        {
                            failureModel.Bounds.Reset();
                        }
                        failureModel.Bounds.IsFound = false;
                    }
                    else if (type == ObjectType.GENERICPARAMETER)
                    {
                        ReliabilityParameter parameter = GetGenericParameter(objectIndex);
                        if (parameter.Index != -1)
                        {
                            TreeEntry sourceGroup = source.GetGenericDataGroup(parameter.Index);
                            parameter.Index = sourceGroup.ImageIndex;
                        }
                    }
                    else if (type == ObjectType.GENERICDATAGROUP)
                    {
                        TreeEntry dataGroup = GetGenericDataGroup(objectIndex);
                        if (dataGroup.Index != -1)
                        {
                            TreeEntry sourceGroup = source.GetGenericDataGroup(dataGroup.Index);
                            dataGroup.Index = sourceGroup.ImageIndex;
                        }
                    }
                    else if (type == ObjectType.FTLABEL)
                    {
                        Annotation3 label = GetFtLabel(objectIndex);
                        if (label.ZOrder != -1)
                        {
                            ImageItem sourceBitmap = source.GetLibraryBitmap(label.ZOrder);
                            label.ZOrder = sourceBitmap.Sequence;
                        }
                    }
                    else if (type == ObjectType.MARKOVMODEL)
                    {
                        MarkovModel markovModel = GetMarkovModel(objectIndex);
                        if (markovModel.GroupIndex != -1)
                        {
                            TreeItemData2 sourceGroup = source.GetMarkovModelGroup(markovModel.GroupIndex);
                            markovModel.GroupIndex = sourceGroup.Rank;
                        }
                    }
                    else if (type == ObjectType.MARKOVMODELGROUP)
                    {
                        TreeItemData2 markovGroup = GetMarkovModelGroup(objectIndex);
                        if (markovGroup.Position != -1)
                        {
                            TreeItemData2 sourceGroup = source.GetMarkovModelGroup(markovGroup.Position);
                            markovGroup.Position = sourceGroup.Rank;
                        }
                    }
                    else if (type == ObjectType.PRIMARYEVENT)
                    {
                        EventData primaryEvent = GetPrimaryEvent(objectIndex);
                        if (primaryEvent.ParentIndex != -1)
                        {
                            RuleGroup sourceFailureModel = source.GetFailureModel(primaryEvent.ParentIndex);
                            primaryEvent.ParentIndex = sourceFailureModel.Priority;
                        }
                        if (primaryEvent.TreeIndex != -1)
                        {
                            MarkovModel sourceMarkov = source.GetMarkovModel(primaryEvent.TreeIndex);
                            primaryEvent.TreeIndex = sourceMarkov.MappedIndex;
                        }
                        if (primaryEvent.Position != -1)
                        {
                            ComponentSpec sourceCcf = source.GetCcfModel(primaryEvent.Position);
                            primaryEvent.Position = sourceCcf.SortOrder;
                        }
                        // Group links are removed backwards for the same reason, dropping any link
                        // whose source group maps to -1.
                        for (int childIndex = primaryEvent.ChildCount() - 1; childIndex >= 0; childIndex--)
                        {
                            EventLink link = primaryEvent.GetChild(childIndex);
                            TreeItem2 sourceGroup = source.GetPrimaryEventGroup(link.Index);
                            link.Index = sourceGroup.ImageIndex;
                            if (link.Index == -1)
                            {
                                primaryEvent.RemoveChildAt(childIndex);
                            }
                        }
                    }
                    else if (type == ObjectType.PRIMARYEVENTGROUP)
                    {
                        TreeItem2 eventGroup = GetPrimaryEventGroup(objectIndex);
                        if (eventGroup.Index != -1)
                        {
                            TreeItem2 sourceGroup = source.GetPrimaryEventGroup(eventGroup.Index);
                            eventGroup.Index = sourceGroup.ImageIndex;
                        }
                    }
                    else if (type == ObjectType.WEIBULLSET)
                    {
                        WeibullAnalysis weibullSet = GetWeibullSet(objectIndex);
                        if (weibullSet.SelectedIndex != -1)
                        {
                            TreeEntry2 sourceType = source.GetWeibullSetType(weibullSet.SelectedIndex);
                            weibullSet.SelectedIndex = sourceType.level;
                        }
                    }
                    else if (type == ObjectType.WEIBULLSETTYPE)
                    {
                        TreeEntry2 weibullType = GetWeibullSetType(objectIndex);
                        if (weibullType.index != -1)
                        {
                            TreeEntry2 sourceType = source.GetWeibullSetType(weibullType.index);
                            weibullType.index = sourceType.level;
                        }
                    }
                    else if (type == ObjectType.LIBRARYBITMAP)
                    {
                        ImageItem bitmap = GetLibraryBitmap(objectIndex);
                        if (bitmap.Index != -1)
                        {
                            TreeItem sourceType = source.GetLibraryBitmapType(bitmap.Index);
                            bitmap.Index = sourceType.Order;
                        }
                    }
                    else if (type == ObjectType.LIBRARYBITMAPTYPE)
                    {
                        TreeItem bitmapType = GetLibraryBitmapType(objectIndex);
                        if (bitmapType.Depth != -1)
                        {
                            TreeItem sourceType = source.GetLibraryBitmapType(bitmapType.Depth);
                            bitmapType.Depth = sourceType.Order;
                        }
                    }
                    else if (type == ObjectType.RBDBLOCK)
                    {
                        ComponentRecord block = GetRbdBlock(objectIndex);
                        if (block.Index != -1)
                        {
                            RuleGroup sourceFailureModel = source.GetFailureModel(block.Index);
                            block.Index = sourceFailureModel.Priority;
                        }
                        if (block.ParentIndex != -1)
                        {
                            MarkovModel sourceMarkov = source.GetMarkovModel(block.ParentIndex);
                            block.ParentIndex = sourceMarkov.MappedIndex;
                        }
                        if (block.Level != -1)
                        {
                            ComponentSpec sourceCcf = source.GetCcfModel(block.Level);
                            block.Level = sourceCcf.SortOrder;
                        }
                    }
                }
            }
        }
        // Final clean-up runs only after a paste completes: orphaned failure modes are repaired,
        // group ranks reassigned, and nodes laid out again while keeping the current view.
        this.RepairOrphanedFailureModes();
        AnalysisState.AssignGroupRanks(this);
        DiagramRenderer.LayoutNodes(DiagramRenderer.RefreshKind.KeepView);
        result.IsLocked = true;
        return result;
    }
}
