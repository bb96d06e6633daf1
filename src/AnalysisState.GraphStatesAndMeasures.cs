/*
 * Orders and classifies the nodes of a FaultTreeModel, and turns raw importance buffers into
 * ranked lists. SortNodesTopologically fills model.Children, which AssignGateStatuses and
 * AssignNodeStates then read as their visit order; SortVerticesTopologically does the same job for
 * RBD pseudo gates through model.ContributorIndices. MarkReachableEvents and MarkDependentNodes
 * set flags on RBD block groups and on event tree branches. The Get* wrappers fetch the current
 * project, return an empty list for empty input and pass model.LinkInternal on.
 * ComputeImportanceMeasures and ComputeSequentialMeasures scale, derive, filter and sort the
 * metric rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ReliabilityWorkbench;

internal partial class AnalysisState
{
    /// <summary>
    /// Builds model.Children as an order of pseudo gate indices in which each gate comes after
    /// every gate in its Sources. It makes repeated passes, and each pass places any unplaced gate
    /// whose sources are all placed. A gate placed in a pass can unlock later gates in the same
    /// pass. Example: gate 0 with Sources [1], gate 1 with [2] and gate 2 with none gives Children
    /// [2, 1, 0], Limits 0, 1, 2 for gates 2, 1, 0, Rank 1 on gate 2, Rank 2 on gate 1, and gate 0
    /// left at Rank -1.
    /// </summary>
    public static bool SortNodesTopologically(FaultTreeModel model)
    {
        // visited is 0 for an unplaced gate and 1 once the gate has a slot in Children. It is
        // indexed by pseudo gate index, the same index space that Sources entries use.
        int[] visited = new int[model.PseudoGateCount()];

        // Children is refilled with one -1 per gate so the loop can write by slot. When gates are
        // left unplaced, the slots from count onward stay -1.
        model.Children.Clear();
        for (int i = 0; i < model.PseudoGateCount(); i++)
        {
            model.Children.Add(-1);
            EventTreeBranch branch = model.GetPseudoGate(i);
            // Rank is written only when a gate that consumes this one is placed, so after the sort
            // -1 means no placed gate lists this gate as a source.
            branch.Rank = -1;
            visited[i] = 0;
        }
        int count = 0;
        bool changed;
        //main loop
        do
        {
            // The loop stops after a full pass that places nothing. Every productive pass places
            // at least one gate, so there are at most PseudoGateCount + 1 passes.
            changed = false;
            for (int j = 0; j < model.PseudoGateCount(); j++)
            {
                EventTreeBranch current = model.GetPseudoGate(j);
                if (visited[j] != 0) continue;
                bool ready = true;
                for (int k = 0; k < current.Sources.Count; k++)
                {
                    if (visited[current.Sources[k]] == 0)
                    {
                        ready = false;
                        break;
                    }
                }
                if (!ready) continue;
                // Each source receives the slot number of this consumer. A gate shared by several
                // consumers ends up with the slot of the last consumer placed.
                for (int l = 0; l < current.Sources.Count; l++)
                {
                    EventTreeBranch source = model.GetPseudoGate(current.Sources[l]);
                    source.Rank = count;
                }
                model.Children[count] = j;
                count++;
                changed = true;
                visited[j] = 1;
            }
        } while (changed);

        // Gates that no placed gate consumes are flagged IsActive: the top of each tree and any
        // gate stuck in a cycle. This runs before the count check, so the flags are set even when
        // false is returned. IsActive is only ever set to true here, never cleared.
        for (int genauigkeit = 0; genauigkeit < model.PseudoGateCount(); genauigkeit++)
        {
            EventTreeBranch unranked = model.GetPseudoGate(genauigkeit);
            if (unranked.Rank == -1)
            {
                unranked.IsActive = true;
            }
        }
        // Fewer placed gates than exist means some gate depends, directly or through other gates,
        // on a gate that can never be placed. In that case Limit is left untouched.
        if (count != model.PseudoGateCount())
        {
            MessageHelper.ShowMessage(Translator.Translate("Logic error detected"), Translator.Translate("Error Message"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return (false);
        }
        // Limit records each gate's position in Children, so Children[gate.Limit] gives the gate
        // back.
        for (int m = 0; m < model.Children.Count; m++)
        {
            model.GetPseudoGate(model.Children[m]).Limit = m;
        }
        return true;
    }

    /// <summary>
    /// Orders RBD pseudo gates into model.ContributorIndices so that each gate comes after every
    /// gate in its Indices. It uses the same repeated-pass scheme as the node sort, with Top as the
    /// placed flag (0 unplaced, 1 placed). Each child's ParentIndex is set to the slot of the
    /// parent that was placed, so a shared child keeps the slot of the last such parent. Returns
    /// false with a message if any gate stays unplaced.
    /// </summary>
    public static bool SortVerticesTopologically(FaultTreeModel model)
    {
        model.ContributorIndices.Clear();
        int count = 0;
        for (int i = 0; i < model.RbdPseudoGateCount(); i++)
        {
            model.ContributorIndices.Add(-1);
            Block block = model.GetRbdPseudoGate(i);
            block.Top = 0;
            block.ParentIndex = -1;
        }
        bool changed;

        do
        {
            changed = false;
            for (int j = 0; j < model.RbdPseudoGateCount(); j++)
            {
                Block current = model.GetRbdPseudoGate(j);
                if (current.Top == 1)
                    continue;
                bool ready = true;
                for (int k = 0; k < current.Indices.Count; k++)
                {
                    Block child = model.GetRbdPseudoGate(current.Indices[k]);
                    if (child.Top == 0)
                    {
                        ready = false;
                        break;
                    }
                }
                if (!ready)
                    continue;
                // For Block and RepeatBlock gates, the owning block index is Depth itself or, for
                // a repeat block, the ParentId of the repeat block that Depth points to. When that
                // block's group IsSelected, this gate also waits until the gate at
                // blockGroup.Order is placed. This is an ordering edge that does not appear in
                // Indices.
                if ((current.Kind == Block.BlockKind.Block) || (current.Kind == Block.BlockKind.RepeatBlock))
                {
                    int blockIndex;
                    if (current.Kind == Block.BlockKind.Block)
                    {
                        blockIndex = current.Depth;
                    }
                    else
                    {
                        SeriesItem repeatBlock = model.GetRbdRepeatBlock(current.Depth);
                        blockIndex = repeatBlock.ParentId;
                    }
                    BlockGroup blockGroup = model.GetRbdPseudoEvent(blockIndex);
                    if (blockGroup.IsSelected)
                    {
                        Block linked = model.GetRbdPseudoGate(blockGroup.Order);
                        if (linked.Top == 0)
                            continue;
                    }
                }
                for (Int32 k = 0; k < current.Indices.Count; k++)
                {
                    Block child = model.GetRbdPseudoGate(current.Indices[k]);
                    child.ParentIndex = count;
                }
                changed = true;
                current.Top = 1;
                model.ContributorIndices[count] = j;
                count++;
            }
        } while (changed);

        // An unplaced gate means a dependency loop through Indices or through the Order links
        // above; ContributorIndices then keeps -1 in its trailing slots.
        if (count != model.RbdPseudoGateCount())
        {
            MessageHelper.ShowMessage(Translator.Translate("Circular logic detected"), Translator.Translate("Error Message"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return (false);
        }
        return true;
    }

    /// <summary>
    /// Enables RBD block groups in passes until a pass enables none, and always returns Success.
    /// Block groups are indexed in parallel with RBD blocks. A selected, not yet enabled group
    /// whose block is not Excluded is enabled at once when the block is Voting. Otherwise it is
    /// enabled only when three conditions hold: every visible block in its group already has an
    /// enabled group, none of the group's blocks or repeat blocks is also used outside the group,
    /// and, with FilterRegex set, no invisible member shares a Level with an invisible block
    /// outside the group.
    /// </summary>
    public static AnalysisState.SolveStatus MarkReachableEvents(FaultTreeModel model)
    {
        bool changed;
        do
        {
            changed = false;
            // Both mark arrays are allocated once per pass and cleared for each candidate group,
            // because what they mark depends on that group's index.
            int[] blockMarks = new int[model.RbdBlockCount()];
            int[] ccfMarks = new int[model.CcfModelCount()];
            for (int i = 0; i < model.RbdBlockCount(); i++)
            {
                BlockGroup blockGroup = model.GetRbdPseudoEvent(i);
                if (blockGroup.IsEnabled)
                    continue;
                if (!blockGroup.IsSelected)
                    continue;
                ComponentRecord record = model.GetRbdBlock(i);
                if (record.EventType == AnalysisState.EventKind.Excluded)
                    continue;
                if (record.EventType == AnalysisState.EventKind.Voting)
                {
                    blockGroup.IsEnabled = true;
                    changed = true;
                    continue;
                }
                // groupIndex is the group number that block Depth and repeat block SortOrder
                // values refer to. The first check makes the candidate wait until every visible
                // member has its own group enabled, which a later pass may bring about.
                int groupIndex = blockGroup.Index;
                bool blocked = false;
                for (int j = 0; j < model.RbdBlockCount(); j++)
                {
                    ComponentRecord other = model.GetRbdBlock(j);
                    BlockGroup otherGroup = model.GetRbdPseudoEvent(j);
                    if (other.Depth == groupIndex && other.IsVisible && !otherGroup.IsEnabled)
                    {
                        blocked = true;
                        break;
                    }
                }
                if (blocked)
                    continue;
                for (int j = 0; j < model.RbdBlockCount(); j++)
                {
                    blockMarks[j] = 0;
                }
                for (int j = 0; j < model.CcfModelCount(); j++)
                {
                    ccfMarks[j] = 0;
                }
                // blockMarks[j] becomes 1 for every block outside the group. The repeat block loop
                // below also marks the parent of each repeat block placed outside the group. A
                // block inside the group can therefore only end up marked through such a repeat.
                for (int j = 0; j < model.RbdBlockCount(); j++)
                {
                    ComponentRecord member = model.GetRbdBlock(j);
                    if (member.Depth != groupIndex)
                    {
                        blockMarks[j] = 1;
                    }
                    // With FilterRegex set, each invisible block outside the group marks its Level
                    // in ccfMarks, which is sized by CcfModelCount; a Level of -1 marks nothing.
                    if (model.FilterRegex)
                    {
                        if (!member.IsVisible)
                        {
                            if (member.Depth != groupIndex)
                            {
                                if (member.Level != -1)
                                {
                                    ccfMarks[member.Level] = 1;
                                }
                            }
                        }
                    }
                }
                // Repeat blocks are grouped by SortOrder and stand for the block at ParentId;
                // their visibility and Level are taken from that parent block.
                for (int j = 0; j < model.RbdRepeatBlockCount(); j++)
                {
                    SeriesItem repeatBlock = model.GetRbdRepeatBlock(j);
                    if (repeatBlock.SortOrder != groupIndex)
                    {
                        blockMarks[repeatBlock.ParentId] = 1;
                    }
                    ComponentRecord parent = model.GetRbdBlock(repeatBlock.ParentId);
                    if (model.FilterRegex)
                    {
                        if (!parent.IsVisible)
                        {
                            if (repeatBlock.SortOrder != groupIndex)
                            {
                                if (parent.Level != -1)
                                {
                                    ccfMarks[parent.Level] = 1;
                                }
                            }
                        }
                    }
                }
                // Example: block 3 has Depth equal to groupIndex, but a repeat block with ParentId
                // 3 has a different SortOrder. The mark set above makes blocked true. None of the
                // inputs to the marks change during this call, so that group is never enabled by
                // it.
                for (int j = 0; j < model.RbdBlockCount(); j++)
                {
                    ComponentRecord member = model.GetRbdBlock(j);
                    if (member.Depth == groupIndex)
                    {
                        if (blockMarks[j] == 1)
                        {
                            blocked = true;
                            break;
                        }
                    }
                    // Under FilterRegex, an invisible in-group block whose Level was also marked
                    // by an invisible out-of-group block shares that index across groups and
                    // blocks the candidate.
                    if (model.FilterRegex)
                    {
                        if (!member.IsVisible)
                        {
                            if (member.Depth == groupIndex)
                            {
                                if (member.Level != -1)
                                {
                                    if (ccfMarks[member.Level] == 1)
                                    {
                                        blocked = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                if (blocked)
                    continue;
                // The same two tests apply to repeat blocks in the group: either their parent
                // block is marked as used elsewhere or, under FilterRegex, the parent is invisible
                // and its Level is marked.
                for (int j = 0; j < model.RbdRepeatBlockCount(); j++)
                {
                    SeriesItem repeatBlock = model.GetRbdRepeatBlock(j);
                    if (repeatBlock.SortOrder == groupIndex)
                    {
                        if (blockMarks[repeatBlock.ParentId] == 1)
                        {
                            blocked = true;
                            break;
                        }
                    }
                    ComponentRecord parent = model.GetRbdBlock(repeatBlock.ParentId);
                    if (model.FilterRegex)
                    {
                        if (!parent.IsVisible)
                        {
                            if (repeatBlock.SortOrder == groupIndex)
                            {
                                if (parent.Level != -1)
                                {
                                    if (ccfMarks[parent.Level] == 1)
                                    {
                                        blocked = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                if (blocked)
                    continue;
                // Setting changed forces another pass, since groups checked earlier in this pass
                // may have been waiting on this one.
                blockGroup.IsEnabled = true;
                changed = true;
            }
        }
        while (changed);
        return AnalysisState.SolveStatus.Success;
    }

    /// <summary>
    /// In one pass over the pseudo gates, sets IsCollapsed on each source of an IsShared gate when
    /// that source is not an EtBranch and has no Column pseudo event (Column -1). Flags are only
    /// set, never cleared, so values from earlier calls remain.
    /// </summary>
    public static void MarkDependentNodes(FaultTreeModel model)
    {
        for (int i = 0; i < model.PseudoGateCount(); i++)
        {
            EventTreeBranch branch = model.GetPseudoGate(i);
            if (!branch.IsShared)
                continue;
            for (int j = 0; j < branch.Sources.Count; j++)
            {
                int sourceIndex = branch.Sources[j];
                EventTreeBranch source = model.GetPseudoGate(sourceIndex);
                if (source.Kind == EventTreeBranch.EventKind.EtBranch)
                    continue;
                if (source.Column != -1)
                    continue;
                source.IsCollapsed = true;
            }
        }
    }

    /// <summary>
    /// Spreads the Disabled clamp from inputs to gates. A gate-kind branch with a valid Target and
    /// at least one entry is disabled when none of its primary event entries and none of its gate
    /// entries has a clamp other than Disabled. Gate entries are looked up as pseudo gates by
    /// entry.Index, so gate and pseudo gate indices are treated as one range. Entries of any other
    /// kind are not checked, so a gate whose entries are all of other kinds is disabled too. When
    /// BuildOnSave is set, a second pass assigns priority clamps.
    /// </summary>
    public static void AssignGateStatuses(FaultTreeModel model)
    {
        for (int i = 0; i < model.PseudoGateCount(); i++)
        {
            int index;
            // The visit order comes from Children, so Children must already hold a full order from
            // SortNodesTopologically. A gate disabled here is seen as Disabled by every gate
            // visited after it.
            index = model.Children[i];
            EventTreeBranch branch = model.GetPseudoGate(index);
            if ((branch.Kind == EventTreeBranch.EventKind.Gate) && ((branch.Target >= 0) && (branch.Target < model.GateCount())))
            {
                LogicGate gate = model.GetGate(branch.Target);
                if (gate.GetEntryCount() != 0)
                {
                    bool allDisabled = true;
                    for (int k = 0; k < gate.GetEntryCount(); k++)
                    {
                        GateNode entry = gate.GetEntry(k);
                        if (entry.Kind == LogicGate.EntryKind.PrimaryEvent)
                        {
                            EventData eventData = model.GetPrimaryEvent(entry.Index);
                            if (eventData.Clamp == AnalysisState.ClampMode.Disabled)
                                continue;
                            allDisabled = false;
                            break;
                        }
                        if (entry.Kind != LogicGate.EntryKind.Gate)
                            continue;
                        model.GetGate(entry.Index);
                        EventTreeBranch child = model.GetPseudoGate(entry.Index);
                        if (child.Clamp == AnalysisState.ClampMode.Disabled)
                            continue;
                        allDisabled = false;
                        break;
                    }
                    if (!allDisabled)
                        continue;
                    // The Disabled state is copied to the branch's Column pseudo event when it has
                    // one, so the pseudo event matches the branch.
                    branch.Clamp = AnalysisState.ClampMode.Disabled;
                    if (branch.Column != -1)
                    {
                        FaultTreeNode node = model.GetPseudoEvent(branch.Column);
                        node.ClampMode = AnalysisState.ClampMode.Disabled;
                    }
                }
            }
        }

        if (!model.BuildOnSave)
            return;
        // Entries of each Priority gate are numbered by position. Each primary event and each
        // Voting child gate takes a position; non-Voting gate entries and entries of other kinds
        // do not. A Voting child whose Column pseudo event is not Disabled gets Priority1 to
        // Priority6 by position, and that value is copied to its branch Clamp. A Disabled child
        // keeps its clamp but still uses up a position. Example: entries primary, Voting A,
        // non-Voting B, Voting C give A Priority2 and C Priority3.
        for (int i = 0; i < model.PseudoGateCount(); i++)
        {
            EventTreeBranch branch = model.GetPseudoGate(i);
            if (branch.Kind != EventTreeBranch.EventKind.Gate)
                continue;
            LogicGate gate = model.GetGate(branch.Target);
            if (gate.Logic != LogicGate.LogicType.Priority)
                continue;
            int position = 0;
            for (int j = 0; j < gate.GetEntryCount(); j++)
            {
                GateNode entry = gate.GetEntry(j);
                if (entry.Kind == LogicGate.EntryKind.PrimaryEvent)
                {
                    position++;
                    continue;
                }
                if (entry.Kind != LogicGate.EntryKind.Gate)
                    continue;
                LogicGate childGate = model.GetGate(entry.Index);
                if (childGate.EventKind != AnalysisState.EventKind.Voting)
                    continue;
                // Only six priority levels exist. Entries at position 6 or later are skipped
                // without advancing position, which changes nothing because position never goes
                // back down.
                if (position >= 6)
                    continue;
                EventTreeBranch child = model.GetPseudoGate(entry.Index);
                int switchIndex = child.Column;
                if (switchIndex != -1)
                {
                    FaultTreeNode node = model.GetPseudoEvent(switchIndex);
                    if (node.ClampMode == AnalysisState.ClampMode.Disabled)
                    {
                        position++;
                        continue;
                    }
                    if (position == 0)
                    {
                        node.ClampMode = AnalysisState.ClampMode.Priority1;
                    }
                    else if (position == 1)
                    {
                        node.ClampMode = AnalysisState.ClampMode.Priority2;
                    }
                    else if (position == 2)
                    {
                        node.ClampMode = AnalysisState.ClampMode.Priority3;
                    }
                    else if (position == 3)
                    {
                        node.ClampMode = AnalysisState.ClampMode.Priority4;
                    }
                    else if (position == 4)
                    {
                        node.ClampMode = AnalysisState.ClampMode.Priority5;
                    }
                    else if (position == 5)
                    {
                        node.ClampMode = AnalysisState.ClampMode.Priority6;
                    }
                    child.Clamp = node.ClampMode;
                }
                // A Voting child without a Column pseudo event still takes a position.
                position++;
            }
        }
    }

    /// <summary>
    /// Returns PseudoGateCount as text; the four methods after it do the same for pseudo events,
    /// pseudo models, RBD pseudo gates and RBD pseudo events.
    /// </summary>
    public static string FormatNodeCount(FaultTreeModel model)
    {
        return model.PseudoGateCount().ToString();
    }

    public static string FormatItemCount(FaultTreeModel model)
    {
        return model.PseudoEventCount().ToString();
    }

    public static string FormatLinkCount(FaultTreeModel model)
    {
        return model.PseudoModelCount().ToString();
    }

    public static string FormatVertexCount(FaultTreeModel model)
    {
        return model.RbdPseudoGateCount().ToString();
    }

    public static string FormatSignalCount(FaultTreeModel model)
    {
        return model.RbdPseudoEventCount().ToString();
    }

    /// <summary>
    /// Works out, in Children order, which gates are fixed to true or false by AlwaysTrue and
    /// AlwaysFalse clamps on their inputs. Each result is stored in states as 1 for true, 2 for
    /// false, 0 for neither and -1 for not yet known, and the matching clamp is written to the
    /// branch and then to its Column and Row pseudo events. The whole evaluation stops at the first
    /// gate that has an unknown child gate or a false count the rules below do not handle, which
    /// leaves every later gate at -1.
    /// </summary>
    public static void AssignNodeStates(FaultTreeModel model)
    {
        // states is indexed by gate Target and entry.Index during evaluation, and by pseudo gate
        // index in the final loop, so these index spaces are treated as the same.
        int[] states = new int[model.PseudoGateCount()];
        for (int i = 0; i < model.PseudoGateCount(); i++)
        {
            states[i] = -1;
        }
        for (int i = 0; i < model.PseudoGateCount(); i++)
        {
            int index;
            index = model.Children[i];
            EventTreeBranch branch = model.GetPseudoGate(index);
            if ((branch.Kind == EventTreeBranch.EventKind.Gate) && ((branch.Target >= 0) && (branch.Target < model.GateCount())))
            {
                LogicGate gate = model.GetGate(branch.Target);
                // When a Target has already been evaluated, because another branch points at the
                // same gate, the stored state is reused.
                if (states[branch.Target] != -1)
                {
                    if (states[branch.Target] == 1)
                    {
                        branch.Clamp = AnalysisState.ClampMode.AlwaysTrue;
                    }
                    else if (states[branch.Target] == 2)
                    {
                        branch.Clamp = AnalysisState.ClampMode.AlwaysFalse;
                    }
                    continue;
                }
                int total = 0;
                int falseCount = 0;
                int trueCount = 0;
                bool stop = false;
                // Gate entries are counted first. If any of them has not been evaluated yet (-1),
                // the break leaves the outer loop, so evaluation ends for all remaining gates, not
                // just this one.
                for (int k = 0; k < gate.GetEntryCount(); k++)
                {
                    GateNode entry = gate.GetEntry(k);
                    if (entry.Kind != LogicGate.EntryKind.Gate)
                        continue;
                    if (states[entry.Index] == -1)
                    {
                        stop = true;
                        break;
                    }
                    total++;
                    if (states[entry.Index] == 1)
                    {
                        trueCount++;
                    }
                    else if (states[entry.Index] == 2)
                    {
                        falseCount++;
                    }
                }
                if (stop)
                    break;
                // Every primary event adds to total whether or not it is clamped; only AlwaysTrue
                // and AlwaysFalse clamps count toward trueCount and falseCount.
                for (int k = 0; k < gate.GetEntryCount(); k++)
                {
                    GateNode entry = gate.GetEntry(k);
                    if (entry.Kind != LogicGate.EntryKind.PrimaryEvent)
                        continue;
                    total++;
                    EventData eventData = model.GetPrimaryEvent(entry.Index);
                    if (eventData.Clamp == AnalysisState.ClampMode.AlwaysTrue)
                    {
                        trueCount++;
                        continue;
                    }
                    if (eventData.Clamp != AnalysisState.ClampMode.AlwaysFalse)
                        continue;
                    falseCount++;
                }
                // For And, Priority and Inhibit gates, two or more false inputs end the whole
                // evaluation; for Vote, Xor and Not gates, any false input does. In both cases the
                // current gate keeps state -1.
                if ((((gate.Logic == LogicGate.LogicType.And) || (gate.Logic == LogicGate.LogicType.Priority)) || (gate.Logic == LogicGate.LogicType.Inhibit)) && (falseCount > 0) && (falseCount != 1))
                    break;
                if ((((gate.Logic == LogicGate.LogicType.Vote) || (gate.Logic == LogicGate.LogicType.Xor)) || (gate.Logic == LogicGate.LogicType.Not)) && (falseCount > 0))
                    break;
                // The rules apply in order. An And, Priority or Inhibit gate with exactly one
                // false input is false. An Or or Null gate with every input false is false, which
                // also holds for an Or gate with no counted inputs (0 == 0). Otherwise the gate is
                // true only if it has inputs and all of them are true, and 0 if not. Example: an
                // Or gate with one AlwaysTrue and one unclamped primary gets 0, not 1.
                if (((gate.Logic == LogicGate.LogicType.And) || (gate.Logic == LogicGate.LogicType.Priority) || (gate.Logic == LogicGate.LogicType.Inhibit)) && (falseCount == 1))
                {
                    states[branch.Target] = 2;
                }
                else if (((gate.Logic == LogicGate.LogicType.Or) || (gate.Logic == LogicGate.LogicType.Null)) && (falseCount == total))
                {
                    states[branch.Target] = 2;
                }
                else if (trueCount == total && total > 0)
                {
                    states[branch.Target] = 1;
                }
                else
                {
                    states[branch.Target] = 0;
                }

                // State 0 leaves the branch clamp unchanged.
                if (states[branch.Target] == 1)
                {
                    branch.Clamp = AnalysisState.ClampMode.AlwaysTrue;
                }
                else if (states[branch.Target] == 2)
                {
                    branch.Clamp = AnalysisState.ClampMode.AlwaysFalse;
                }
            }
        }
        // Copies each pseudo gate's state to its Column and Row pseudo events where present;
        // states 0 and -1 leave their ClampMode as it is.
        for (int i = 0; i < model.PseudoGateCount(); i++)
        {
            EventTreeBranch branch = model.GetPseudoGate(i);
            if (branch.Column != -1)
            {
                FaultTreeNode columnNode = model.GetPseudoEvent(branch.Column);
                if (states[i] == 1)
                {
                    columnNode.ClampMode = AnalysisState.ClampMode.AlwaysTrue;
                }
                else if (states[i] == 2)
                {
                    columnNode.ClampMode = AnalysisState.ClampMode.AlwaysFalse;
                }
            }
            if (branch.Row == -1)
                continue;
            FaultTreeNode rowNode = model.GetPseudoEvent(branch.Row);
            if (states[i] == 1)
            {
                rowNode.ClampMode = AnalysisState.ClampMode.AlwaysTrue;
                continue;
            }
            if (states[i] != 2)
                continue;
            rowNode.ClampMode = AnalysisState.ClampMode.AlwaysFalse;
        }
    }

    /// <summary>
    /// Reads LinkInternal from the current project, and returns an empty list without computing
    /// anything when the group has no entries.
    /// </summary>
    public static List<ExtendedItem> GetImportanceMeasures(ElementGroup group, bool useFrequency)
    {
        FaultTreeModel model = StartupManager.GetCurrentProject();
        List<ExtendedItem> empty = new List<ExtendedItem>();
        if (group.Entries.Count == 0)
            return empty;
        List<ExtendedItem> result = AnalysisState.ComputeImportanceMeasures(group, useFrequency, model.LinkInternal);
        return result;
    }

    /// <summary>
    /// Same empty-group guard as GetImportanceMeasures, but the ranking comes from
    /// RankPrimaryGroupImportances.
    /// </summary>
    public static List<ExtendedItem> GetCriticalityMeasures(ElementGroup group, bool useFrequency)
    {
        FaultTreeModel model = StartupManager.GetCurrentProject();
        List<ExtendedItem> empty = new List<ExtendedItem>();
        if (group.Entries.Count == 0)
            return empty;
        List<ExtendedItem> result = AnalysisState.RankPrimaryGroupImportances(group, useFrequency, model.LinkInternal);
        return result;
    }

    /// <summary>
    /// index is accepted only from 0 to StartupManager.DefaultPrecision - 1; any other value gives
    /// an empty list.
    /// </summary>
    public static List<ExtendedItem> GetComponentImportance(int index)
    {
        FaultTreeModel model = StartupManager.GetCurrentProject();
        List<ExtendedItem> empty = new List<ExtendedItem>();
        if ((index < 0) || (index >= StartupManager.DefaultPrecision))
            return empty;
        List<ExtendedItem> result = AnalysisState.RankPseudoEventImportances(index, model.LinkInternal);
        return result;
    }

    /// <summary>
    /// Same range check as GetComponentImportance, with the ranking taken from
    /// RankPseudoEventAverages.
    /// </summary>
    public static List<ExtendedItem> GetComponentCriticality(int index)
    {
        FaultTreeModel model = StartupManager.GetCurrentProject();
        List<ExtendedItem> empty = new List<ExtendedItem>();
        if ((index < 0) || (index >= StartupManager.DefaultPrecision))
            return empty;
        List<ExtendedItem> result = AnalysisState.RankPseudoEventAverages(index, model.LinkInternal);
        return result;
    }

    /// <summary>
    /// An empty group gives an empty list; otherwise the RBD measures come from
    /// ComputeSequentialMeasures.
    /// </summary>
    public static List<ExtendedItem> GetSensitivityMeasures(ElementGroup group)
    {
        FaultTreeModel model = StartupManager.GetCurrentProject();
        List<ExtendedItem> empty = new List<ExtendedItem>();
        if (group.Entries.Count == 0)
            return empty;
        List<ExtendedItem> result = AnalysisState.ComputeSequentialMeasures(group, model.LinkInternal);
        return result;
    }

    /// <summary>
    /// Builds one placeholder ExtendedItem per object in index order, with only Index set (plus
    /// IsActive for pseudo events). Each scope also resets a field on its objects. In FaultTree
    /// mode with groupLevel true, ImageIndex of primary event groups is reset; in FaultTree mode
    /// otherwise, Count of pseudo events is reset; in any other mode, Depth of RBD block groups is
    /// reset. groupLevel has no effect outside FaultTree mode.
    /// </summary>
    public static List<ExtendedItem> GetMeasuresForScope(AnalysisState.SearchMode mode, bool groupLevel)
    {
        FaultTreeModel model = StartupManager.GetCurrentProject();
        List<ExtendedItem> items = new List<ExtendedItem>();
        if (mode == AnalysisState.SearchMode.FaultTree)
        {
            if (groupLevel)
            {
                for (int i = 0; i < model.PrimaryEventGroupCount(); i++)
                {
                    TreeItem2 eventGroup = model.GetPrimaryEventGroup(i);
                    eventGroup.ImageIndex = 0;
                    ExtendedItem item = new ExtendedItem();
                    item.Index = i;
                    items.Add(item);
                }
            }
            else
            {
                for (int i = 0; i < model.PseudoEventCount(); i++)
                {
                    FaultTreeNode node = model.GetPseudoEvent(i);
                    node.Count = 0;
                    ExtendedItem item = new ExtendedItem();
                    item.Index = i;
                    item.IsActive = AnalysisState.IsExcludedItem(model, i);
                    items.Add(item);
                }
            }
        }
        else
        {
            for (int i = 0; i < model.RbdPseudoEventCount(); i++)
            {
                BlockGroup blockGroup = model.GetRbdPseudoEvent(i);
                blockGroup.Depth = 0;
                ExtendedItem item = new ExtendedItem();
                item.Index = i;
                items.Add(item);
            }
        }
        return items;
    }

    /// <summary>
    /// Turns the raw buffer from ComputeImportance into a ranked list of fault tree pseudo events.
    /// It scales three metrics by the chosen ratio, clamps tiny values, builds Metric3 and Metric4
    /// from the group's entries and normalises them, derives Metric7 and Metric8 for failure
    /// events, drops success rows and all-zero rows, and sorts by Metric1 in descending order.
    /// Until the removal step, Items[i] must correspond to pseudo event i.
    /// </summary>
    public static List<ExtendedItem> ComputeImportanceMeasures(ElementGroup group, bool useFrequency, bool linkInternal)
    {
        FaultTreeModel model = StartupManager.GetCurrentProject();
        ItemBuffer buffer = AnalysisState.ComputeImportance(model, group, useFrequency, false, linkInternal);
        int i;
        // Ratio1 is used for frequency and Ratio0 otherwise. A zero ratio leaves the three metrics
        // unscaled rather than dividing by zero.
        if (useFrequency)
        {
            if (buffer.Ratio1 != 0.0)
            {
                for (i = 0; i < buffer.Items.Count; i++)
                {
                    buffer.Items[i].Metric1 = buffer.Items[i].Metric1 / buffer.Ratio1;
                    buffer.Items[i].Metric5 = buffer.Items[i].Metric5 / buffer.Ratio1;
                    buffer.Items[i].Metric6 = buffer.Items[i].Metric6 / buffer.Ratio1;
                }
            }
        }
        else
        {
            if (buffer.Ratio0 != 0.0)
            {
                for (i = 0; i < buffer.Items.Count; i++)
                {
                    buffer.Items[i].Metric1 = buffer.Items[i].Metric1 / buffer.Ratio0;
                    buffer.Items[i].Metric5 = buffer.Items[i].Metric5 / buffer.Ratio0;
                    buffer.Items[i].Metric6 = buffer.Items[i].Metric6 / buffer.Ratio0;
                }
            }
        }
        // Metric9 is cleared because it serves as a scratch field for the per-entry contributions
        // below.
        for (i = 0; i < buffer.Items.Count; i++)
        {
            buffer.Items[i].Metric9 = 0.0;
        }
        AnalysisState.ClampTinyValues(buffer, useFrequency);
        double totalNumerator = 0.0;
        double totalValue = 0.0;
        // totalValue, the sum of Value from ComputeGroupedTotals over all entries, becomes the
        // divisor for Metric3 and Metric4.
        for (i = 0; i < group.Entries.Count; i++)
        {
            MarkovRate rate = AnalysisState.ComputeGroupedTotals(model, group.Entries[i]);
            totalNumerator += rate.Numerator;
            totalValue += rate.Value;
        }
        // Within each entry, a member's contribution is the product of the other members'
        // FirstParameter times its own SecondParameter. Metric3 sums a member's own contributions
        // and Metric4 sums its partners' contributions. Example: entry {a, b} with FirstParameter
        // 0.1 and 0.2 and SecondParameter 0.01 and 0.02 gives a 0.2 × 0.01 = 0.002 and b 0.1 ×
        // 0.02 = 0.002, so each gains 0.002 in both Metric3 and Metric4.
        for (i = 0; i < group.Entries.Count; i++)
        {
            int memberCount = group.Entries[i].Indices.Count;
            for (int j = 0; j < memberCount; j++)
            {
                int member = group.Entries[i].Indices[j];
                double product = 1.0;
                for (int k = 0; k < memberCount; k++)
                {
                    int other = group.Entries[i].Indices[k];
                    if (other != member)
                    {
                        FaultTreeNode otherNode = model.GetPseudoEvent(other);
                        product *= otherNode.FirstParameter;
                    }
                }
                FaultTreeNode memberNode = model.GetPseudoEvent(member);
                double contribution = product * memberNode.SecondParameter;
                buffer.Items[member].Metric9 = contribution;
                buffer.Items[member].Metric3 += contribution;
            }
            // This loop must run after the first one for the same entry, because Metric9 holds
            // only this entry's contributions and is overwritten for members of the next entry.
            for (int j = 0; j < memberCount; j++)
            {
                int member = group.Entries[i].Indices[j];
                for (int k = 0; k < memberCount; k++)
                {
                    int other = group.Entries[i].Indices[k];
                    if (other != member)
                    {
                        buffer.Items[member].Metric4 += buffer.Items[other].Metric9;
                    }
                }
            }
        }
        // The Metric3 and Metric4 loops run to PseudoEventCount, so Items must hold one entry per
        // switch. Success switches then pass their share on to LeftIndex, before they are dropped
        // below.
        if (totalValue != 0.0)
        {
            for (i = 0; i < model.PseudoEventCount(); i++)
            {
                buffer.Items[i].Metric3 = buffer.Items[i].Metric3 / totalValue;
                buffer.Items[i].Metric4 = buffer.Items[i].Metric4 / totalValue;
            }
            for (i = 0; i < model.PseudoEventCount(); i++)
            {
                FaultTreeNode node = model.GetPseudoEvent(i);
                if (node.Outcome == FaultTreeNode.OutcomeKind.Success)
                {
                    buffer.Items[node.LeftIndex].Metric3 += buffer.Items[i].Metric3;
                    buffer.Items[node.LeftIndex].Metric4 += buffer.Items[i].Metric4;
                }
            }
        }
        // For Failure outcomes only, Metric7 is 1 / (1 − Metric1), or a large value when Metric1
        // is 1 or more. Metric8 is Metric2 divided by the ratio, plus 1 − Metric1. Example:
        // Metric1 0.25, Metric2 0.5 and Ratio0 2 give Metric7 1.333 and Metric8 0.25 + 0.75 = 1.0.
        // With useFrequency set but Ratio1 zero, Ratio0 is used; when both ratios are zero,
        // Metric8 is left as is.
        for (i = 0; i < buffer.Items.Count; i++)
        {
            FaultTreeNode node = model.GetPseudoEvent(i);
            if (node.Outcome == FaultTreeNode.OutcomeKind.Failure)
            {
                if (buffer.Items[i].Metric1 < 1.0)
                {
                    buffer.Items[i].Metric7 = 1.0 / (1.0 - buffer.Items[i].Metric1);
                }
                else
                {
                    buffer.Items[i].Metric7 = ValueConverter.GetLargeDouble();
                }
                if (useFrequency && buffer.Ratio1 != 0.0)
                {
                    buffer.Items[i].Metric8 = buffer.Items[i].Metric2 / buffer.Ratio1 + 1.0 - buffer.Items[i].Metric1;
                }
                else if (buffer.Ratio0 != 0.0)
                {
                    buffer.Items[i].Metric8 = buffer.Items[i].Metric2 / buffer.Ratio0 + 1.0 - buffer.Items[i].Metric1;
                }
            }
        }
        // The loop runs backward so that RemoveAt never shifts a row not yet visited, keeping
        // Items[i] aligned with pseudo event i. Success rows are always removed; other rows are
        // removed only when HasNonZeroValue is false.
        for (i = buffer.Items.Count - 1; i >= 0; i--)
        {
            bool remove = true;
            FaultTreeNode node = model.GetPseudoEvent(i);
            if (node.Outcome != FaultTreeNode.OutcomeKind.Success)
            {
                AnalysisState.IsExcludedItem(model, i);
                if (AnalysisState.HasNonZeroValue(buffer.Items[i]))
                {
                    remove = false;
                }
            }
            if (remove)
            {
                buffer.Items.RemoveAt(i);
            }
        }
        // Zero or one remaining row needs no sorting.
        if (buffer.Items.Count < 2)
        {
            return buffer.Items;
        }
        // Each slot's Index is the row's position in the filtered list; GetTag returns the slots
        // in descending Metric1 order, and the rows are picked by that Index.
        Sorter sorter = new Sorter(ReliabilityWorkbench.Sorter.SortCriteria.DOUBLE, ReliabilityWorkbench.Sorter.SortMethod.DESCENDING, buffer.Items.Count);
        for (i = 0; i < buffer.Items.Count; i++)
        {
            ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.PSEUDOEVENT, model, i, -1, -1);
            sorter.SetValue(i, slot, buffer.Items[i].Metric1);
        }
        sorter.SortValues();
        List<ExtendedItem> sorted = new List<ExtendedItem>();
        for (i = 0; i < buffer.Items.Count; i++)
        {
            ObjectSlot slot = sorter.GetTag(i);
            sorted.Add(buffer.Items[slot.Index]);
        }
        return sorted;
    }

    /// <summary>
    /// RBD counterpart of ComputeImportanceMeasures, built on ComputeSimpleImportance and block
    /// groups. Here scaling uses Ratio0 only, and a contribution is the other members' Probability
    /// times the member's own Value. There is no transfer from success rows, every row gets Metric7
    /// and Metric8, and rows are dropped only when HasNonZeroValue is false. Until removal,
    /// Items[i] must correspond to RBD pseudo event i.
    /// </summary>
    public static List<ExtendedItem> ComputeSequentialMeasures(ElementGroup group, bool linkInternal)
    {
        FaultTreeModel model = StartupManager.GetCurrentProject();
        ItemBuffer buffer = AnalysisState.ComputeSimpleImportance(model, group, linkInternal);
        int i;
        // A zero Ratio0 leaves Metric1, Metric5 and Metric6 unscaled.
        if (buffer.Ratio0 != 0.0)
        {
            for (i = 0; i < buffer.Items.Count; i++)
            {
                buffer.Items[i].Metric1 = buffer.Items[i].Metric1 / buffer.Ratio0;
                buffer.Items[i].Metric5 = buffer.Items[i].Metric5 / buffer.Ratio0;
                buffer.Items[i].Metric6 = buffer.Items[i].Metric6 / buffer.Ratio0;
            }
        }
        for (i = 0; i < buffer.Items.Count; i++)
        {
            buffer.Items[i].Metric9 = 0.0;
        }
        AnalysisState.ClampTinyValues(buffer, false);
        double totalNumerator = 0.0;
        double totalValue = 0.0;
        for (i = 0; i < group.Entries.Count; i++)
        {
            // The totals come from ComputeGroupedTotalsAlt, and the Value sum totalValue divides
            // Metric3 and Metric4 further down.
            MarkovRate rate = AnalysisState.ComputeGroupedTotalsAlt(model, group.Entries[i]);
            totalNumerator += rate.Numerator;
            totalValue += rate.Value;
        }
        // Example: entry {a, b} with Probability 0.1 and 0.2 and Value 0.01 and 0.02 gives a
        // contribution 0.2 × 0.01 = 0.002 for a and 0.1 × 0.02 = 0.002 for b; each member also
        // gains the other's 0.002 in Metric4.
        for (i = 0; i < group.Entries.Count; i++)
        {
            int memberCount = group.Entries[i].Indices.Count;
            for (int j = 0; j < memberCount; j++)
            {
                int member = group.Entries[i].Indices[j];
                double product = 1.0;
                for (int k = 0; k < memberCount; k++)
                {
                    int other = group.Entries[i].Indices[k];
                    if (other != member)
                    {
                        BlockGroup otherGroup = model.GetRbdPseudoEvent(other);
                        product *= otherGroup.Probability;
                    }
                }
                BlockGroup memberGroup = model.GetRbdPseudoEvent(member);
                double contribution = product * memberGroup.Value;
                buffer.Items[member].Metric9 = contribution;
                buffer.Items[member].Metric3 += contribution;
            }
            for (int j = 0; j < memberCount; j++)
            {
                int member = group.Entries[i].Indices[j];
                for (int k = 0; k < memberCount; k++)
                {
                    int other = group.Entries[i].Indices[k];
                    if (other != member)
                    {
                        buffer.Items[member].Metric4 += buffer.Items[other].Metric9;
                    }
                }
            }
        }
        if (totalValue != 0.0)
        {
            // Loops to RbdPseudoEventCount, so Items must hold one entry per block group.
            for (i = 0; i < model.RbdPseudoEventCount(); i++)
            {
                buffer.Items[i].Metric3 = buffer.Items[i].Metric3 / totalValue;
                buffer.Items[i].Metric4 = buffer.Items[i].Metric4 / totalValue;
            }
        }
        // Unlike the fault tree version, every row gets Metric7 and Metric8; Metric8 is left
        // unchanged when Ratio0 is zero.
        for (i = 0; i < buffer.Items.Count; i++)
        {
            if (buffer.Items[i].Metric1 < 1.0)
            {
                buffer.Items[i].Metric7 = 1.0 / (1.0 - buffer.Items[i].Metric1);
            }
            else
            {
                buffer.Items[i].Metric7 = ValueConverter.GetLargeDouble();
            }
            if (buffer.Ratio0 != 0.0)
            {
                buffer.Items[i].Metric8 = buffer.Items[i].Metric2 / buffer.Ratio0 + 1.0 - buffer.Items[i].Metric1;
            }
        }
        // Backward removal keeps every row not yet visited aligned with its block group index.
        for (i = buffer.Items.Count - 1; i >= 0; i--)
        {
            bool remove = true;
            BlockGroup blockGroup = model.GetRbdPseudoEvent(i);
            if (AnalysisState.HasNonZeroValue(buffer.Items[i]))
            {
                remove = false;
            }
            if (remove)
            {
                buffer.Items.RemoveAt(i);
            }
        }
        if (buffer.Items.Count < 2)
        {
            return buffer.Items;
        }
        // Rows are sorted by Metric1 in descending order; each slot's Index is the row's position
        // in the filtered list.
        Sorter sorter = new Sorter(ReliabilityWorkbench.Sorter.SortCriteria.DOUBLE, ReliabilityWorkbench.Sorter.SortMethod.DESCENDING, buffer.Items.Count);
        for (i = 0; i < buffer.Items.Count; i++)
        {
            ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.RBDPSEUDOEVENT, model, i, -1, -1);
            sorter.SetValue(i, slot, buffer.Items[i].Metric1);
        }
        sorter.SortValues();
        List<ExtendedItem> sorted = new List<ExtendedItem>();
        for (i = 0; i < buffer.Items.Count; i++)
        {
            ObjectSlot slot = sorter.GetTag(i);
            sorted.Add(buffer.Items[slot.Index]);
        }
        return sorted;
    }
}
