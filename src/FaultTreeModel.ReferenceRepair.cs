/*
 * Scans the model for index references that point outside the table they name, repairs each one in
 * place, and reports what it changed. Each pass walks one owner table (gates, failure models,
 * primary events, PD blocks, FM blocks, allocation blocks, modules, FM modes) and handles each bad
 * reference in one of two ways: an entry in a list is removed, and a single data link is cleared
 * to -1. Each reported repair adds a message whose Name is translated text, whose Title is the
 * owner's name and whose Path is the default text of the owner's table. A valid index runs from 0
 * to Count - 1 of the target collection, and each bound is read when it is tested. -1 is accepted
 * only for single data links, and any negative root gate index passes.
 */
using System;

partial class FaultTreeModel
{
    public ResultList ValidateModel()
    {
        ResultList result = new ResultList();
        // IsDirty starts true and each reported repair sets it false, so true on return means no
        // message was added; the silent gate-input removal below never touches it.
        result.IsDirty = true;
        // Gates are visited in order by index, but each gate's own entry list is walked backward
        // below.
        for (int gateIndex = 0; (gateIndex < this.Gates.Count); gateIndex++)
        {
            LogicGate gate = this.GetGate(gateIndex);
            bool entriesRemoved = false;
            // Walks entries from last to first, so removing the current entry shifts only entries
            // that were already checked; a forward loop would skip the entry that slides into the
            // freed slot.
            for (int entryIndex = (gate.GetEntryCount() - 1); (entryIndex >= 0); entryIndex--)
            {
                GateNode node = gate.GetEntry(entryIndex);
                // Gate entries are bounded by the gate table and primary-event entries by Cells.
                // An entry of any other kind skips the range test and is removed below only if its
                // Index is already -1. Example: with 4 gates, a Gate entry with Index 4 is set to
                // -1 here and then removed.
                if ((node.Kind == LogicGate.EntryKind.Gate))
                {
                    if (((node.Index < -1)
                                || (node.Index >= this.Gates.Count)))
                    {
                        node.Index = -1;
                    }
                }
                else
                {
                    if ((node.Kind == LogicGate.EntryKind.PrimaryEvent))
                    {
                        // Same bound as for gate entries, but against Cells.Count; -1 passes this
                        // test and is caught by the next check instead.
                        if (((node.Index < -1)
                                    || (node.Index >= this.Cells.Count)))
                        {
                            node.Index = -1;
                        }
                    }
                }
                // Unlike single data links, -1 is not kept for a gate entry: an entry that was
                // already -1 and one that was just cleared above are both removed, so both end the
                // same way.
                if ((node.Index == -1))
                {
                    gate.RemoveEntryAt(entryIndex);
                    entriesRemoved = true;
                    // Each repair is recorded in a RecentFile: Name holds the translated text,
                    // Title the gate's name and Path the default text of the gates table.
                    RecentFile gateMessage = new RecentFile();
                    gateMessage.Name = Translator.Translate("Invalid gate input removed");
                    gateMessage.Title = gate.Name;
                    gateMessage.Path = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.Gates).DefaultText;
                    result.Items.Add(gateMessage);
                    // One message per removed entry, so a gate with three bad entries adds three
                    // messages.
                    result.IsDirty = false;
                }
                else
                {
                    // A kept entry still has its inputs checked against the gate table. An input
                    // whose Source is -1 or less, or at or beyond Gates.Count, is removed with no
                    // message, leaves IsDirty as it is and does not set entriesRemoved.
                    for (int inputIndex = (node.GetInputCount() - 1); (inputIndex >= 0); inputIndex--)
                    {
                        GateInput input = node.GetInput(inputIndex);
                        if (((input.Source <= -1)
                                    || (input.Source >= this.Gates.Count)))
                        {
                            node.RemoveInputAt(inputIndex);
                        }
                    }
                }
            }
            // NormalizeGateType runs once per gate, after all its entries are checked, and only
            // when an entry was removed; removing inputs alone does not trigger it.
            if (entriesRemoved)
            {
                DiagramRenderer.NormalizeGateType(gate);
            }
        }
        // Each failure model gets two checks: its single data link in Bounds, then its list of
        // generic parameter references.
        for (int modelIndex = 0; (modelIndex < this.FailureModels.Count); modelIndex++)
        {
            RuleGroup failureModel = this.GetFailureModel(modelIndex);
            // A link is invalid when its Index is below -1 or at or beyond the count of the
            // table chosen by Target. Exactly -1 passes, since it means no link, and a
            // Target outside these seven is never checked. The same test is repeated for FM
            // blocks, allocation blocks and modules below, so a new linkable type must be added in
            // all four places.
            if ((((failureModel.Bounds.Target == FaultTreeModel.ObjectType.PDBLOCK)
                            && ((failureModel.Bounds.Index < -1)
                                || (failureModel.Bounds.Index >= this.Collection10.Count)))
                        || (((failureModel.Bounds.Target == FaultTreeModel.ObjectType.FMMODE)
                                && ((failureModel.Bounds.Index < -1)
                                    || (failureModel.Bounds.Index >= this.FmModes.Count)))
                            || (((failureModel.Bounds.Target == FaultTreeModel.ObjectType.FMBLOCK)
                                    && ((failureModel.Bounds.Index < -1)
                                        || (failureModel.Bounds.Index >= this.FmBlocks.Count)))
                                || (((failureModel.Bounds.Target == FaultTreeModel.ObjectType.GATE)
                                        && ((failureModel.Bounds.Index < -1)
                                            || (failureModel.Bounds.Index >= this.Gates.Count)))
                                    || (((failureModel.Bounds.Target == FaultTreeModel.ObjectType.RBDBLOCK)
                                            && ((failureModel.Bounds.Index < -1)
                                                || (failureModel.Bounds.Index >= this.RbdBlocks.Count)))
                                        || (((failureModel.Bounds.Target == FaultTreeModel.ObjectType.MARKOVMODEL)
                                                && ((failureModel.Bounds.Index < -1)
                                                    || (failureModel.Bounds.Index >= this.MarkovModels.Count)))
                                            || ((failureModel.Bounds.Target == FaultTreeModel.ObjectType.FAILUREMODEL)
                                                && ((failureModel.Bounds.Index < -1)
                                                    || (failureModel.Bounds.Index >= this.FailureModels.Count))))))))))
            {
                // The link is cleared to -1 rather than the failure model being removed. A later
                // run accepts -1 here, so the same link is reported only once.
                failureModel.Bounds.Index = -1;
                // Index was just set to -1, so the second half of this test always holds and
                // only Scope decides. With a nonzero Scope IsEnabled keeps its value while
                // the index is cleared.
                if (((failureModel.Bounds.Scope == 0)
                            && (failureModel.Bounds.Index == -1)))
                {
                    // With Scope 0 the link is also disabled. For example, Target GATE and Index 9
                    // with 5 gates ends as Index -1 and IsEnabled false.
                    failureModel.Bounds.IsEnabled = false;
                }
                // Data-link messages for failure models point at the failure models table; the
                // same text is used for FM blocks, allocation blocks and modules, with their own
                // tables.
                RecentFile linkMessage = new RecentFile();
                linkMessage.Name = Translator.Translate("Invalid data link removed");
                linkMessage.Title = failureModel.Name;
                linkMessage.Path = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.FailureModels).DefaultText;
                result.Items.Add(linkMessage);
                result.IsDirty = false;
            }
            // Generic parameter references are removed outright. Here -1 counts as invalid because
            // the test is Index <= -1, unlike the data link test above.
            for (int referenceIndex = (failureModel.EntryCount() - 1); (referenceIndex >= 0); referenceIndex--)
            {
                RuleReference reference = failureModel.GetEntry(referenceIndex);
                // Example: with 3 generic parameters, references with Index -1 or 3 are removed
                // and 0 to 2 are kept, each removal adding its own message.
                if (((reference.Index <= -1)
                            || (reference.Index >= this.GenericParameters.Count)))
                {
                    failureModel.RemoveEntryAt(referenceIndex);
                    RecentFile parameterMessage = new RecentFile();
                    parameterMessage.Name = Translator.Translate("Invalid generic parameter removed");
                    parameterMessage.Title = failureModel.Name;
                    parameterMessage.Path = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.FailureModels).DefaultText;
                    result.Items.Add(parameterMessage);
                    result.IsDirty = false;
                }
            }
        }
        // Primary events are read through GetPrimaryEvent up to Cells.Count, the same bound used
        // for primary-event gate entries above.
        for (int eventIndex = 0; (eventIndex < this.Cells.Count); eventIndex++)
        {
            EventData eventData = this.GetPrimaryEvent(eventIndex);
            for (int childIndex = (eventData.ChildCount() - 1); (childIndex >= 0); childIndex--)
            {
                EventLink link = eventData.GetChild(childIndex);
                // A group assignment must name a BranchRecords index from 0 to Count - 1; an event
                // with two bad links yields two messages, both titled with the event's name.
                if (((link.Index <= -1)
                            || (link.Index >= this.BranchRecords.Count)))
                {
                    eventData.RemoveChildAt(childIndex);
                    RecentFile groupMessage = new RecentFile();
                    groupMessage.Name = Translator.Translate("Invalid group assignment removed");
                    groupMessage.Title = eventData.Name;
                    groupMessage.Path = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.Events).DefaultText;
                    result.Items.Add(groupMessage);
                    result.IsDirty = false;
                }
            }
        }
        // PD blocks are counted by Collection10 and fetched with GetPdBlock, the same collection
        // the PDBLOCK data-link target is measured against.
        for (int blockIndex = 0; (blockIndex < this.Collection10.Count); blockIndex++)
        {
            RbdBlock block = this.GetPdBlock(blockIndex);
            for (int linkIndex = (block.Links.Count - 1); (linkIndex >= 0); linkIndex--)
            {
                // A task link is valid only for a TaskIndex from 0 to Collection13.Count - 1; -1
                // is removed like any other bad value.
                if (((block.Links[linkIndex].TaskIndex <= -1)
                            || (block.Links[linkIndex].TaskIndex >= this.Collection13.Count)))
                {
                    block.Links.RemoveAt(linkIndex);
                    RecentFile taskMessage = new RecentFile();
                    taskMessage.Name = Translator.Translate("Invalid task assignment removed");
                    taskMessage.Title = block.Name;
                    taskMessage.Path = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.PdBlocks).DefaultText;
                    result.Items.Add(taskMessage);
                    result.IsDirty = false;
                }
            }
        }
        // FM blocks are visited twice: this pass checks their single data link, and a later pass
        // checks their list of function links. Both passes use GetFmBlock on the same indices.
        for (int fmBlockIndex = 0; (fmBlockIndex < this.FmBlocks.Count); fmBlockIndex++)
        {
            // Each FM block's single data link lives in Options and gets the same seven-target
            // test as the failure models' Bounds.
            ModelData fmBlock = this.GetFmBlock(fmBlockIndex);
            if ((((fmBlock.Options.Target == FaultTreeModel.ObjectType.PDBLOCK)
                            && ((fmBlock.Options.Index < -1)
                                || (fmBlock.Options.Index >= this.Collection10.Count)))
                        || (((fmBlock.Options.Target == FaultTreeModel.ObjectType.FMMODE)
                                && ((fmBlock.Options.Index < -1)
                                    || (fmBlock.Options.Index >= this.FmModes.Count)))
                            || (((fmBlock.Options.Target == FaultTreeModel.ObjectType.FMBLOCK)
                                    && ((fmBlock.Options.Index < -1)
                                        || (fmBlock.Options.Index >= this.FmBlocks.Count)))
                                || (((fmBlock.Options.Target == FaultTreeModel.ObjectType.GATE)
                                        && ((fmBlock.Options.Index < -1)
                                            || (fmBlock.Options.Index >= this.Gates.Count)))
                                    || (((fmBlock.Options.Target == FaultTreeModel.ObjectType.RBDBLOCK)
                                            && ((fmBlock.Options.Index < -1)
                                                || (fmBlock.Options.Index >= this.RbdBlocks.Count)))
                                        || (((fmBlock.Options.Target == FaultTreeModel.ObjectType.MARKOVMODEL)
                                                && ((fmBlock.Options.Index < -1)
                                                    || (fmBlock.Options.Index >= this.MarkovModels.Count)))
                                            || ((fmBlock.Options.Target == FaultTreeModel.ObjectType.FAILUREMODEL)
                                                && ((fmBlock.Options.Index < -1)
                                                    || (fmBlock.Options.Index >= this.FailureModels.Count))))))))))
            {
                // Same repair as for failure models: clear to -1, then disable only when Scope is
                // 0.
                fmBlock.Options.Index = -1;
                if (((fmBlock.Options.Scope == 0)
                            && (fmBlock.Options.Index == -1)))
                {
                    fmBlock.Options.IsEnabled = false;
                }
                RecentFile fmBlockMessage = new RecentFile();
                fmBlockMessage.Name = Translator.Translate("Invalid data link removed");
                fmBlockMessage.Title = fmBlock.Name;
                // The Title is the FM block's Name and the Path is the FM blocks table, which the
                // later function-link pass also uses.
                fmBlockMessage.Path = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.FmBlocks).DefaultText;
                result.Items.Add(fmBlockMessage);
                result.IsDirty = false;
            }
        }
        // Allocation blocks keep their data link in Distribution and go through the same test and
        // repair.
        for (int allocationIndex = 0; (allocationIndex < this.AllocationBlocks.Count); allocationIndex++)
        {
            EventParameters allocation = this.GetAllocationBlock(allocationIndex);
            if ((((allocation.Distribution.Target == FaultTreeModel.ObjectType.PDBLOCK)
                            && ((allocation.Distribution.Index < -1)
                                || (allocation.Distribution.Index >= this.Collection10.Count)))
                        || (((allocation.Distribution.Target == FaultTreeModel.ObjectType.FMMODE)
                                && ((allocation.Distribution.Index < -1)
                                    || (allocation.Distribution.Index >= this.FmModes.Count)))
                            || (((allocation.Distribution.Target == FaultTreeModel.ObjectType.FMBLOCK)
                                    && ((allocation.Distribution.Index < -1)
                                        || (allocation.Distribution.Index >= this.FmBlocks.Count)))
                                || (((allocation.Distribution.Target == FaultTreeModel.ObjectType.GATE)
                                        && ((allocation.Distribution.Index < -1)
                                            || (allocation.Distribution.Index >= this.Gates.Count)))
                                    || (((allocation.Distribution.Target == FaultTreeModel.ObjectType.RBDBLOCK)
                                            && ((allocation.Distribution.Index < -1)
                                                || (allocation.Distribution.Index >= this.RbdBlocks.Count)))
                                        || (((allocation.Distribution.Target == FaultTreeModel.ObjectType.MARKOVMODEL)
                                                && ((allocation.Distribution.Index < -1)
                                                    || (allocation.Distribution.Index >= this.MarkovModels.Count)))
                                            || ((allocation.Distribution.Target == FaultTreeModel.ObjectType.FAILUREMODEL)
                                                && ((allocation.Distribution.Index < -1)
                                                    || (allocation.Distribution.Index >= this.FailureModels.Count))))))))))
            {
                // Clearing happens before the Scope test, so that test's Index check always passes
                // here too.
                allocation.Distribution.Index = -1;
                if (((allocation.Distribution.Scope == 0)
                            && (allocation.Distribution.Index == -1)))
                {
                    allocation.Distribution.IsEnabled = false;
                }
                RecentFile allocationMessage = new RecentFile();
                allocationMessage.Name = Translator.Translate("Invalid data link removed");
                allocationMessage.Title = allocation.Name;
                // Reported against the allocation blocks table, titled with the allocation's Name.
                allocationMessage.Path = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.AllocationBlocks).DefaultText;
                result.Items.Add(allocationMessage);
                result.IsDirty = false;
            }
        }
        // Modules are counted by Collection49 and fetched with GetSsaFailure; their data link is
        // in Attributes.
        for (int moduleIndex = 0; (moduleIndex < this.Collection49.Count); moduleIndex++)
        {
            EventNode2 module = this.GetSsaFailure(moduleIndex);
            if ((((module.Attributes.Target == FaultTreeModel.ObjectType.PDBLOCK)
                            && ((module.Attributes.Index < -1)
                                || (module.Attributes.Index >= this.Collection10.Count)))
                        || (((module.Attributes.Target == FaultTreeModel.ObjectType.FMMODE)
                                && ((module.Attributes.Index < -1)
                                    || (module.Attributes.Index >= this.FmModes.Count)))
                            || (((module.Attributes.Target == FaultTreeModel.ObjectType.FMBLOCK)
                                    && ((module.Attributes.Index < -1)
                                        || (module.Attributes.Index >= this.FmBlocks.Count)))
                                || (((module.Attributes.Target == FaultTreeModel.ObjectType.GATE)
                                        && ((module.Attributes.Index < -1)
                                            || (module.Attributes.Index >= this.Gates.Count)))
                                    || (((module.Attributes.Target == FaultTreeModel.ObjectType.RBDBLOCK)
                                            && ((module.Attributes.Index < -1)
                                                || (module.Attributes.Index >= this.RbdBlocks.Count)))
                                        || (((module.Attributes.Target == FaultTreeModel.ObjectType.MARKOVMODEL)
                                                && ((module.Attributes.Index < -1)
                                                    || (module.Attributes.Index >= this.MarkovModels.Count)))
                                            || ((module.Attributes.Target == FaultTreeModel.ObjectType.FAILUREMODEL)
                                                && ((module.Attributes.Index < -1)
                                                    || (module.Attributes.Index >= this.FailureModels.Count))))))))))
            {
                module.Attributes.Index = -1;
                if (((module.Attributes.Scope == 0)
                            && (module.Attributes.Index == -1)))
                {
                    // With a nonzero Scope the module keeps its IsEnabled value and only the index
                    // is cleared.
                    module.Attributes.IsEnabled = false;
                }
                RecentFile moduleMessage = new RecentFile();
                moduleMessage.Name = Translator.Translate("Invalid data link removed");
                // Modules supply Label rather than Name as the message title.
                moduleMessage.Title = module.Label;
                moduleMessage.Path = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.Modules).DefaultText;
                result.Items.Add(moduleMessage);
                result.IsDirty = false;
            }
        }
        // Second FM block pass: each function link must name an FM block index from 0 to
        // FmBlocks.Count - 1, so links only ever point within the FM blocks table.
        for (int functionIndex = 0; (functionIndex < this.FmBlocks.Count); functionIndex++)
        {
            ModelData function = this.GetFmBlock(functionIndex);
            for (int linkIndex = (function.Links.Count - 1); (linkIndex >= 0); linkIndex--)
            {
                // Example: with 2 FM blocks, TargetIndex values -1 and 2 are removed and 0 and 1
                // are kept.
                if (((function.Links[linkIndex].TargetIndex <= -1)
                            || (function.Links[linkIndex].TargetIndex >= this.FmBlocks.Count)))
                {
                    function.Links.RemoveAt(linkIndex);
                    RecentFile functionMessage = new RecentFile();
                    functionMessage.Name = Translator.Translate("Invalid function link removed");
                    functionMessage.Title = function.Name;
                    functionMessage.Path = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.FmBlocks).DefaultText;
                    result.Items.Add(functionMessage);
                    result.IsDirty = false;
                }
            }
        }
        // Each FM mode has three lists that all point back into FmModes: Items, Selections and
        // Exclusions. Each list is walked backward and each removal is reported with its own text.
        for (int modeIndex = 0; (modeIndex < this.FmModes.Count); modeIndex++)
        {
            FmMode mode = this.GetFmMode(modeIndex);
            for (int effectIndex = (mode.Items.Count - 1); (effectIndex >= 0); effectIndex--)
            {
                // Items entries carry their target in an Index field; -1 counts as invalid here.
                if (((mode.Items[effectIndex].Index <= -1)
                            || (mode.Items[effectIndex].Index >= this.FmModes.Count)))
                {
                    mode.Items.RemoveAt(effectIndex);
                    RecentFile effectMessage = new RecentFile();
                    effectMessage.Name = Translator.Translate("Invalid effect removed");
                    effectMessage.Title = mode.Name;
                    effectMessage.Path = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.FmModes).DefaultText;
                    result.Items.Add(effectMessage);
                    result.IsDirty = false;
                }
            }
            for (int contributorIndex = (mode.Selections.Count - 1); (contributorIndex >= 0); contributorIndex--)
            {
                // Selections holds plain integer indices, so the value itself is tested; a bad one
                // is reported as an invalid contributor.
                if (((mode.Selections[contributorIndex] <= -1)
                            || (mode.Selections[contributorIndex] >= this.FmModes.Count)))
                {
                    mode.Selections.RemoveAt(contributorIndex);
                    RecentFile contributorMessage = new RecentFile();
                    contributorMessage.Name = Translator.Translate("Invalid contributor removed");
                    contributorMessage.Title = mode.Name;
                    contributorMessage.Path = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.FmModes).DefaultText;
                    result.Items.Add(contributorMessage);
                    result.IsDirty = false;
                }
            }
            for (int higherIndex = (mode.Exclusions.Count - 1); (higherIndex >= 0); higherIndex--)
            {
                // Exclusions also holds plain integers; a bad one is reported as an invalid higher
                // level effect.
                if (((mode.Exclusions[higherIndex] <= -1)
                            || (mode.Exclusions[higherIndex] >= this.FmModes.Count)))
                {
                    mode.Exclusions.RemoveAt(higherIndex);
                    RecentFile higherMessage = new RecentFile();
                    higherMessage.Name = Translator.Translate("Invalid higher level effect removed");
                    higherMessage.Title = mode.Name;
                    higherMessage.Path = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.FmModes).DefaultText;
                    result.Items.Add(higherMessage);
                    result.IsDirty = false;
                }
            }
        }
        // Only the upper bound is tested, so a negative RootGateIndex of any value is left as it
        // is. Example: with 3 gates, 3 becomes -1, while 2 or -5 is untouched.
        if ((this.RootGateIndex >= this.Gates.Count))
        {
            this.RootGateIndex = -1;
            RecentFile pageMessage = new RecentFile();
            pageMessage.Name = Translator.Translate("Invalid fault tree page index modified");
            pageMessage.Title = this.Title;
            // This is the only message titled with the model's own Title and pointed at the
            // project table.
            pageMessage.Path = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.Project).DefaultText;
            result.Items.Add(pageMessage);
            result.IsDirty = false;
        }
        // The same ResultList is returned whether or not anything changed; an empty Items list
        // always comes with IsDirty still true.
        return result;
    }
}
