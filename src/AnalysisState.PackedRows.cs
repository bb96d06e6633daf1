/*
 * Builds, merges and filters sets of cut-set rows packed into flat int arrays as [length, e1..eN]
 * records laid end to end, where a negated length marks a row as dropped until a compaction pass
 * squeezes it out. CombineCutSets turns each input row into one-element rows, merges them into a
 * running result through RunBoundedSearch, and strips conflicting rows with RemoveConflictingRows.
 * AbsorbRows compares two such sets with per-element bitmasks over blocks of 32 rows.
 * MarkBranchStates works on the model instead, adding failure/success pseudo-event pairs to pseudo
 * gates and clamping them from propagated gate values. All of them read the shared static tables
 * CutSetRows and GroupSnapshots.
 */
using System;

internal partial class AnalysisState
{
    /// <summary>
    /// Sums Order of CutSetRows over one row stored as [length, e1..eN] starting at offset. For
    /// example rows = {2, 4, 7} and offset 0 add the weights of elements 4 and 7.
    /// </summary>
    public static int SumRowWeights(int[] rows, int offset)
    {
        // The first slot holds the element count, so the loop reads offset+1 through
        // offset+length. A length of 0, or a negated length, makes the loop run zero times and
        // returns 0.
        int length = rows[offset];
        int total = 0;
        for (int i = 0; i < length; i++)
        {
            int element = rows[(offset + i) + 1];
            total += CutSetRows[element].Order;
        }
        return total;
    }

    /// <summary>
    /// Copies rowCount packed rows into the same positions in target and always returns 1. Lengths
    /// are used as stored, so every row must have a non-negative length and target must span at
    /// least what GetRowsLength reports. Example: source [2,4,7,1,5] with rowCount 2 copies 3 ints,
    /// then 2 ints.
    /// </summary>
    public static int CopyRows(int rowCount, int[] source, int[] target)
    {
        int position = 0;
        for (int i = 0; i < rowCount; i++)
        {
            int length = source[position];
            for (int j = 0; j < (length + 1); j++)
            {
                target[position + j] = source[position + j];
            }
            position += length + 1;
        }
        return 1;
    }

    /// <summary>
    /// Compares two packed sets whose counts sit in one-element arrays so they can be rewritten in
    /// place. In pass 0, first-set rows are candidates tested against probes from the second set;
    /// pass 1 swaps the roles. A candidate whose slot flag survives the AND of a probe's element
    /// masks is copied to removedRows and negated. If anything was removed, both sets are compacted
    /// under the limits in settings. masks needs settings.EventCount entries, and elements must
    /// cover every element index. Always returns 1.
    /// </summary>
    public static int AbsorbRows(int threshold, int[] firstCount, int[] firstRows, int[] secondCount, int[] secondRows, int[] removedCount, int[] removedRows, FilterSettings settings, int[] masks, CutSetRow[] elements)
    {
        // Length and start offset of each candidate slot in the current block; 32 entries match
        // the block size.
        int[] blockLengths = new int[32];
        int[] blockOffsets = new int[32];
        // maxWeights[pass] tracks the largest Order among elements of positive-length candidates
        // of that pass. It is seeded at -3000000 and later serves as the baseline weight for rows
        // of the other set.
        int[] maxWeights = new int[2];
        // Holds the running AND of masks over one probe's elements.
        int common = 0;
        int elementCount = settings.EventCount;
        // With either set empty nothing is compared: removedCount becomes 0 and both sets are
        // returned untouched and unfiltered.
        if ((firstCount[0] < 1) || (secondCount[0] < 1))
        {
            removedCount[0] = 0;
            return 1;
        }
        int removedPosition = 0;
        int removed = 0;
        for (int pass = 0; pass < 2; pass++)
        {
            maxWeights[pass] = -3000000;
            int candidateCount;
            int[] candidates;
            int probeCount;
            int[] probes;
            if (pass == 0)
            {
                candidateCount = firstCount[0];
                candidates = firstRows;
                probeCount = secondCount[0];
                probes = secondRows;
            }
            else
            {
                candidateCount = secondCount[0];
                candidates = secondRows;
                probeCount = firstCount[0];
                probes = firstRows;
            }
            // Ceiling division. 70 candidates give (69/32)+1 = 3 blocks of sizes 32, 32 and 6;
            // exactly 32 candidates give one block.
            int blocks = ((candidateCount - 1) / 0x20) + 1;
            int candidatePosition = 0;
            for (int block = 0; block < blocks; block++)
            {
                int blockSize;
                if (block != (blocks - 1))
                {
                    blockSize = 0x20;
                }
                else
                {
                    // The last block takes the remainder, for example 70 - 2*32 = 6.
                    blockSize = candidateCount - (block * 0x20);
                }
                // Masks must be cleared for every element index below settings.EventCount before each
                // block, or flags from the previous block's slots would leak in.
                for (int k = 0; k < elementCount; k++)
                {
                    masks[k] = 0;
                }
                for (int m = 0; m < blockSize; m++)
                {
                    int length = candidates[candidatePosition];
                    // Negated rows, such as probes marked in pass 0 that become candidates in pass
                    // 1, and empty rows set no flags and add no weight. They still take a slot so
                    // offsets stay aligned.
                    if (length > 0)
                    {
                        for (int n = 0; n < length; n++)
                        {
                            int element = candidates[(candidatePosition + n) + 1];
                            // The code treats scratchIndices[m] as the flag of slot m: it is ORed
                            // in here, tested with AND below and cleared with AND-NOT.
                            masks[element] = scratchIndices[m] | masks[element];
                            if (elements[element].Order > maxWeights[pass])
                            {
                                maxWeights[pass] = elements[element].Order;
                            }
                        }
                    }
                    blockLengths[m] = length;
                    blockOffsets[m] = candidatePosition;
                    // Math.Abs lets the walk step over negated rows; a stored length of -2 still
                    // advances by 3.
                    candidatePosition += Math.Abs(length) + 1;
                }
                int probePosition = 0;
                for (int probe = 0; probe < probeCount; probe++)
                {
                    int probeLength = probes[probePosition];
                    // Negated probes are skipped but still stepped over further down.
                    if (probeLength >= 0)
                    {
                        for (int n = 0; n < probeLength; n++)
                        {
                            int element = probes[(probePosition + n) + 1];
                            // The first element seeds common and later ones AND into it. Example:
                            // probe {4,7} with masks[4] holding the flags of slots 0 and 2 and
                            // masks[7] holding only slot 2 leaves only slot 2. When each slot has
                            // its own bit, a surviving flag means that candidate holds every
                            // element of the probe.
                            if (n == 0)
                            {
                                common = masks[element];
                            }
                            else
                            {
                                common = common & masks[element];
                            }
                        }
                        if (common != 0)
                        {
                            for (int m = 0; m < blockSize; m++)
                            {
                                if ((common & scratchIndices[m]) != 0)
                                {
                                    for (int n = 0; n < blockLengths[m]; n++)
                                    {
                                        int element = candidates[blockOffsets[m] + n + 1];
                                        // Clearing the slot's flag from every element it set stops
                                        // a removed candidate from matching a later probe and
                                        // being copied again.
                                        masks[element] = masks[element] & ~scratchIndices[m];
                                    }
                                    // Copies the length slot and elements, still positive, to
                                    // removedRows. removedRows must have room for every row
                                    // removed in both passes.
                                    for (int n = 0; n < (blockLengths[m] + 1); n++)
                                    {
                                        removedRows[removedPosition + n] = candidates[blockOffsets[m] + n];
                                    }
                                    // Negating marks the candidate as dropped for the rest of this
                                    // call and for compaction. Abs-based walks still step over it.
                                    candidates[blockOffsets[m]] = -candidates[blockOffsets[m]];
                                    removedPosition += blockLengths[m] + 1;
                                    removed++;
                                    // A matching probe of the same length as the candidate is
                                    // negated too, so it is also dropped from its own set. Only
                                    // the candidate's copy goes to removedRows.
                                    if (blockLengths[m] == probeLength)
                                    {
                                        probes[probePosition] = -probes[probePosition];
                                    }
                                    // A negative stored length makes the per-slot loops above run
                                    // zero times for this slot afterwards.
                                    blockLengths[m] = -blockLengths[m];
                                }
                            }
                        }
                    }
                    probePosition += Math.Abs(probeLength) + 1;
                }
            }
        }
        removedCount[0] = removed;
        // Compaction and every limit run only when at least one row was removed. With removed at 0
        // no row was negated, and both sets come back exactly as given.
        if (removed > 0)
        {
            // Rows are compacted in place. writePosition never passes readPosition, so the forward
            // copy never overwrites a row that has not yet been read.
            int rowCount = firstCount[0];
            int kept = 0;
            int readPosition = 0;
            int writePosition = 0;
            for (int row = 0; row < rowCount; row++)
            {
                int length = firstRows[readPosition];
                // Under UseOrderLimit == 1 with VirtualMode == 0, rows of length MaxOrder or more are dropped.
                // Negated rows (length <= 0) are always dropped here.
                if ((length > 0) && ((settings.UseOrderLimit != 1) || (settings.VirtualMode != 0) || (length < settings.MaxOrder)))
                {
                    // The weight is maxWeights[1] plus the Orders of this row's elements. Example:
                    // baseline -200000 and row {4,7} with Orders -100000 and -50000 give -350000,
                    // which is kept only if at least threshold when the threshold applies.
                    int weight = maxWeights[1];
                    int negatedCount = 0;
                    for (int j = 0; j < (length + 1); j++)
                    {
                        // The row is copied before the keep decision. A rejected row is simply
                        // overwritten by the next one, because writePosition does not advance.
                        firstRows[writePosition + j] = firstRows[readPosition + j];
                        if (j > 0)
                        {
                            weight += elements[firstRows[readPosition + j]].Order;
                        }
                        if ((j > 0) && (elements[firstRows[readPosition + j]].Index == -1))
                        {
                            negatedCount++;
                        }
                    }
                    // The weight threshold applies only when UseCutoff is false and UseProbabilityLimit == 1.
                    if ((settings.UseCutoff || (settings.UseProbabilityLimit != 1)) || (weight >= threshold))
                    {
                        // Under UseOrderLimit == 1 with VirtualMode == 1, the limit MaxOrder applies to the number
                        // of elements whose Index is -1 rather than to the row length.
                        if ((settings.UseOrderLimit != 1) || (settings.VirtualMode != 1) || (negatedCount < settings.MaxOrder))
                        {
                            writePosition += length + 1;
                            kept++;
                        }
                    }
                }
                // Advances by the absolute length so negated rows are stepped over.
                readPosition += Math.Abs(length) + 1;
            }
            firstCount[0] = kept;
            // The second set goes through the same rules, with maxWeights[0], drawn from first-set
            // candidates, as its weight baseline.
            rowCount = secondCount[0];
            kept = 0;
            readPosition = 0;
            writePosition = 0;
            for (int row = 0; row < rowCount; row++)
            {
                int length = secondRows[readPosition];
                if ((length > 0) && ((settings.UseOrderLimit != 1) || (settings.VirtualMode != 0) || (length < settings.MaxOrder)))
                {
                    int weight = maxWeights[0];
                    int negatedCount = 0;
                    for (int j = 0; j < (length + 1); j++)
                    {
                        secondRows[writePosition + j] = secondRows[readPosition + j];
                        if (j > 0)
                        {
                            weight += elements[secondRows[readPosition + j]].Order;
                        }
                        if ((j > 0) && (elements[secondRows[readPosition + j]].Index == -1))
                        {
                            negatedCount++;
                        }
                    }
                    if ((settings.UseCutoff || (settings.UseProbabilityLimit != 1)) || (weight >= threshold))
                    {
                        if ((settings.UseOrderLimit != 1) || (settings.VirtualMode != 1) || (negatedCount < settings.MaxOrder))
                        {
                            writePosition += length + 1;
                            kept++;
                        }
                    }
                }
                readPosition += Math.Abs(length) + 1;
            }
            secondCount[0] = kept;
        }
        return 1;
    }

    /// <param name="rowCount">m-количество цепей</param>
    /// <param name="rows">m_table</param>
    public static void FillGroup(int rowCount, int[] rows, ElementGroup group)
    {
        // Rebuilds group with one GroupItem per packed row, holding that row's elements in order.
        // A count of -1 adds no entries and only sets IsEnabled; a count of 0 leaves the group as
        // Reset left it. Lengths are used as stored, so rows must not be negated.
        group.Reset();
        if (rowCount == -1)
        {
            group.IsEnabled = true;
        }
        else
        {
            int position = 0;
            for (int i = 0; i < rowCount; i++)
            {
                GroupItem item = new GroupItem();
                int length = rows[position];
                for (int j = 0; j < length; j++)
                {
                    item.Indices.Add(rows[position + j + 1]);
                }
                group.Entries.Add(item);
                position += length + 1;
            }
        }
    }

    /// <summary>
    /// Returns the number of ints that rowCount rows occupy, the sum of length+1 over the rows.
    /// Example: [2,4,7,1,5] with rowCount 2 gives 3+2 = 5; rowCount 0 gives 0. Lengths are used as
    /// stored.
    /// </summary>
    public static int GetRowsLength(int rowCount, int[] rows)
    {
        int i;
        int position = 0;
        for (i = 0; i < rowCount; i++)
        {
            int length = rows[position];
            position += length + 1;
        }
        return position;
    }

    /// <summary>
    /// Works in four stages. First, each eligible GroupSnapshots entry, taken in model.Children
    /// order, marks what it links to and what follows it, and gets an Auto failure/success
    /// pseudo-event pair unless a follower was already linked. Next, pairs are forced on selected
    /// event-tree branch sources and on voting-gate branches. Then gates get fixed truth values
    /// from clamped primary events. Last, each gate's failure pseudo event is clamped to match.
    /// Always returns Success.
    /// </summary>
    public static SolveStatus MarkBranchStates(FaultTreeModel model)
    {
        // All checked-group bookkeeping below runs only when this is true; otherwise groupMarks is
        // never read.
        bool hasCheckedGroups = false;
        for (int index = 0; index < model.PrimaryEventGroupCount(); index++)
        {
            TreeItem2 checkedGroup = model.GetPrimaryEventGroup(index);
            if (checkedGroup.IsChecked)
            {
                hasCheckedGroups = true;
                break;
            }
        }
        // Here IsValid marks entries the main loop skips: EtBranch, Consequence and Ccf branches
        // and Not gates. Every other entry is reset to false and processed.
        for (int index = 0; index < GroupSnapshots.Length; index++)
        {
            GroupSnapshots[index].IsValid = false;
            if (GroupSnapshots[index].BranchKind == EventTreeBranch.EventKind.EtBranch)
            {
                GroupSnapshots[index].IsValid = true;
            }
            if (GroupSnapshots[index].BranchKind == EventTreeBranch.EventKind.Consequence)
            {
                GroupSnapshots[index].IsValid = true;
            }
            if (GroupSnapshots[index].BranchKind == EventTreeBranch.EventKind.Ccf)
            {
                GroupSnapshots[index].IsValid = true;
            }
            if (GroupSnapshots[index].GateLogic == LogicGate.LogicType.Not)
            {
                GroupSnapshots[index].IsValid = true;
            }
        }
        // Per-entry marks: 0 unreached, 1 linked to current, 2 following current; the array is
        // reused later for gate values. It is sized by PseudoGateCount but cleared over
        // GroupSnapshots.Length entries, so that count must not be larger.
        int[] states = new int[model.PseudoGateCount()];
        // Sized beyond PseudoEventCount by two per pseudo gate, because pseudo events are added
        // while the loop runs and each clear uses the current PseudoEventCount().
        int[] switchMarks = new int[model.PseudoEventCount() + (2 * model.PseudoGateCount())];
        int[] groupMarks = new int[model.PrimaryEventGroupCount()];
        for (int i = 0; i < GroupSnapshots.Length; i++)
        {
            // i is the position in the processing order given by model.Children; current is the
            // entry index found there.
            int current = model.Children[i];
            if (GroupSnapshots[current].IsValid)
            {
                continue;
            }
            for (int j = 0; j < GroupSnapshots.Length; j++)
            {
                states[j] = 0;
            }
            for (int j = 0; j < model.PseudoEventCount(); j++)
            {
                switchMarks[j] = 0;
            }
            if (hasCheckedGroups)
            {
                for (int j = 0; j < model.PrimaryEventGroupCount(); j++)
                {
                    groupMarks[j] = 0;
                }
            }
            states[current] = 1;
            // Sweeping from position i down to 0 spreads the mark from current through Indices.
            // Only entries at or before i in Children order pass it on. Example: Children [A,B,C]
            // with current C marks C's targets, then B expands if marked, then A. A target placed
            // after i is marked but not expanded.
            for (int j = i; j >= 0; j--)
            {
                int source = model.Children[j];
                if (states[source] == 1)
                {
                    for (int k = 0; k < GroupSnapshots[source].Indices.Length; k++)
                    {
                        states[GroupSnapshots[source].Indices[k]] = 1;
                    }
                    for (int k = 0; k < GroupSnapshots[source].Counts.Length; k++)
                    {
                        // Counts entries index both CutSetRows and switchMarks.
                        switchMarks[GroupSnapshots[source].Counts[k]] = 1;
                        CutSetRow row = CutSetRows[GroupSnapshots[source].Counts[k]];
                        // For primary-event rows, the checked groups of that event's children are
                        // recorded, so another entry whose event shares such a group counts as
                        // linked.
                        if (hasCheckedGroups && (row.NodeType == FaultTreeNode.NodeKind.Event))
                        {
                            EventData data = model.GetPrimaryEvent(row.Group);
                            for (int n = 0; n < data.ChildCount(); n++)
                            {
                                EventLink link = data.GetChild(n);
                                TreeItem2 group = model.GetPrimaryEventGroup(link.Index);
                                if (group.IsChecked)
                                {
                                    groupMarks[link.Index] = 1;
                                }
                            }
                        }
                    }
                }
            }
            // One forward pass: an entry marked 1 here can link entries later in Children order
            // within the same pass, but not earlier ones. Consequence entries never join.
            for (int j = 0; j < GroupSnapshots.Length; j++)
            {
                int candidate = model.Children[j];
                if ((GroupSnapshots[candidate].BranchKind != EventTreeBranch.EventKind.Consequence) && (states[candidate] == 0))
                {
                    bool linked = false;
                    for (int k = 0; (k < GroupSnapshots[candidate].Indices.Length) && !linked; k++)
                    {
                        int target = GroupSnapshots[candidate].Indices[k];
                        // A target equal to current does not count, so pointing only at current
                        // does not link an entry.
                        if ((states[target] == 1) && (target != current))
                        {
                            linked = true;
                        }
                    }
                    for (int k = 0; (k < GroupSnapshots[candidate].Counts.Length) && !linked; k++)
                    {
                        int switchIndex = GroupSnapshots[candidate].Counts[k];
                        if (switchMarks[switchIndex] == 1)
                        {
                            linked = true;
                        }
                        else
                        {
                            CutSetRow row = CutSetRows[switchIndex];
                            if (hasCheckedGroups && (row.NodeType == FaultTreeNode.NodeKind.Event))
                            {
                                EventData data = model.GetPrimaryEvent(row.Group);
                                for (int n = 0; (n < data.ChildCount()) && !linked; n++)
                                {
                                    EventLink link = data.GetChild(n);
                                    TreeItem2 group = model.GetPrimaryEventGroup(link.Index);
                                    if (group.IsChecked && (groupMarks[link.Index] == 1))
                                    {
                                        linked = true;
                                    }
                                }
                            }
                        }
                    }
                    if (linked)
                    {
                        states[candidate] = 1;
                    }
                }
            }
            // current becomes 2 and starts the chain of followers.
            states[current] = 2;
            bool blocked = false;
            // Later entries that point at any entry in state 2 also become 2, extending the chain
            // forward. Reaching one already in state 1 sets blocked, and current gets no pair.
            for (int j = i + 1; j < GroupSnapshots.Length; j++)
            {
                int follower = model.Children[j];
                if (GroupSnapshots[follower].BranchKind != EventTreeBranch.EventKind.Consequence)
                {
                    bool follows = false;
                    for (int k = 0; k < GroupSnapshots[follower].Indices.Length; k++)
                    {
                        if (states[GroupSnapshots[follower].Indices[k]] == 2)
                        {
                            follows = true;
                            break;
                        }
                    }
                    if (follows)
                    {
                        if (states[follower] == 1)
                        {
                            blocked = true;
                            break;
                        }
                        states[follower] = 2;
                    }
                }
            }
            if (!blocked)
            {
                LogicGate gate = model.GetGate(current);
                // Voting gates are left to the voting stage further down.
                if (gate.EventKind != EventKind.Voting)
                {
                    EventTreeBranch branch = model.GetPseudoGate(current);
                    // Pair pattern, repeated below: a failure event stored in Column and a success
                    // event stored in Row. Each LeftIndex points at the partner, and OwnerIndex
                    // ties both to the pseudo gate, which the final clamping stage reads.
                    // FormatItemCount(model) supplies the AddPseudoEvent argument.
                    int failureSwitch = model.AddPseudoEvent(FormatItemCount(model));
                    FaultTreeNode failureNode = model.GetPseudoEvent(failureSwitch);
                    failureNode.Kind = FaultTreeNode.NodeKind.Gate;
                    failureNode.OwnerIndex = current;
                    failureNode.Outcome = FaultTreeNode.OutcomeKind.Failure;
                    branch.Column = failureSwitch;
                    int successSwitch = model.AddPseudoEvent(FormatItemCount(model));
                    FaultTreeNode successNode = model.GetPseudoEvent(successSwitch);
                    successNode.Kind = FaultTreeNode.NodeKind.Gate;
                    successNode.OwnerIndex = current;
                    successNode.Outcome = FaultTreeNode.OutcomeKind.Success;
                    successNode.LeftIndex = failureSwitch;
                    branch.Row = successSwitch;
                    failureNode.LeftIndex = successSwitch;
                    branch.IsActive = true;
                    // Pairs made in this stage stay Auto; the later stages set Forced.
                    branch.State = EventTreeBranch.AutoState.Auto;
                }
            }
        }
        // For each event-tree branch whose target is a root node (ParentIndex -1), is not
        // SecondaryEventTree and has sources, only the first source is forced. It gets a new pair
        // only if its Column is -1.
        if (model.OptimizeBuild)
        {
            for (int index = 0; index < model.PseudoGateCount(); index++)
            {
                EventTreeBranch branch = model.GetPseudoGate(index);
                if ((branch.Kind == EventTreeBranch.EventKind.EtBranch) && (branch.Target != -1))
                {
                    EventNode node = model.GetEtBranch(branch.Target);
                    if ((node.ParentIndex == -1) && ((node.Kind != EventNode.EventKind.SecondaryEventTree) && (branch.Sources.Count != 0)))
                    {
                        int sourceIndex = branch.Sources[0];
                        EventTreeBranch source = model.GetPseudoGate(sourceIndex);
                        if (source.Column != -1)
                        {
                            model.GetPseudoEvent(source.Column);
                            if (source.Row != -1)
                            {
                                model.GetPseudoEvent(source.Row);
                            }
                            source.State = EventTreeBranch.AutoState.Forced;
                        }
                        else
                        {
                            // Same pair pattern, owned by the source pseudo gate.
                            int failureSwitch = model.AddPseudoEvent(FormatItemCount(model));
                            FaultTreeNode failureNode = model.GetPseudoEvent(failureSwitch);
                            failureNode.Kind = FaultTreeNode.NodeKind.Gate;
                            failureNode.OwnerIndex = sourceIndex;
                            failureNode.Outcome = FaultTreeNode.OutcomeKind.Failure;
                            source.Column = failureSwitch;
                            int successSwitch = model.AddPseudoEvent(FormatItemCount(model));
                            FaultTreeNode successNode = model.GetPseudoEvent(successSwitch);
                            successNode.Kind = FaultTreeNode.NodeKind.Gate;
                            successNode.OwnerIndex = sourceIndex;
                            successNode.Outcome = FaultTreeNode.OutcomeKind.Success;
                            successNode.LeftIndex = failureSwitch;
                            source.Row = successSwitch;
                            failureNode.LeftIndex = successSwitch;
                            source.IsActive = true;
                            source.State = EventTreeBranch.AutoState.Forced;
                        }
                    }
                }
            }
        }
        // For branches whose target node has a parent, every source of kind Gate is forced,
        // gaining a pair when its Column is -1.
        if (model.DebugSymbols)
        {
            for (int index = 0; index < model.PseudoGateCount(); index++)
            {
                EventTreeBranch branch = model.GetPseudoGate(index);
                if ((branch.Kind == EventTreeBranch.EventKind.EtBranch) && (branch.Target != -1))
                {
                    EventNode node = model.GetEtBranch(branch.Target);
                    if ((node.ParentIndex != -1) && (branch.Sources.Count != 0))
                    {
                        for (int j = 0; j < branch.Sources.Count; j++)
                        {
                            int sourceIndex = branch.Sources[j];
                            EventTreeBranch source = model.GetPseudoGate(sourceIndex);
                            if (source.Kind == EventTreeBranch.EventKind.Gate)
                            {
                                if (source.Column != -1)
                                {
                                    source.State = EventTreeBranch.AutoState.Forced;
                                }
                                else
                                {
                                    int failureSwitch = model.AddPseudoEvent(FormatItemCount(model));
                                    FaultTreeNode failureNode = model.GetPseudoEvent(failureSwitch);
                                    failureNode.Kind = FaultTreeNode.NodeKind.Gate;
                                    failureNode.OwnerIndex = sourceIndex;
                                    failureNode.Outcome = FaultTreeNode.OutcomeKind.Failure;
                                    source.Column = failureSwitch;
                                    int successSwitch = model.AddPseudoEvent(FormatItemCount(model));
                                    FaultTreeNode successNode = model.GetPseudoEvent(successSwitch);
                                    successNode.Kind = FaultTreeNode.NodeKind.Gate;
                                    successNode.OwnerIndex = sourceIndex;
                                    successNode.Outcome = FaultTreeNode.OutcomeKind.Success;
                                    successNode.LeftIndex = failureSwitch;
                                    source.Row = successSwitch;
                                    failureNode.LeftIndex = successSwitch;
                                    source.IsActive = true;
                                    source.State = EventTreeBranch.AutoState.Forced;
                                }
                            }
                        }
                    }
                }
            }
        }
        // Every Gate-kind pseudo gate whose target gate is Voting ends Forced. One whose State is
        // Off gets a new pair first; otherwise its Column and Row stay as they are.
        for (int index = 0; index < model.PseudoGateCount(); index++)
        {
            EventTreeBranch branch = model.GetPseudoGate(index);
            if ((branch.Kind == EventTreeBranch.EventKind.Gate) && (branch.Target != -1) &&
                (model.GetGate(branch.Target).EventKind == EventKind.Voting))
            {
                int owner = index;
                if (branch.State != EventTreeBranch.AutoState.Off)
                {
                    branch.State = EventTreeBranch.AutoState.Forced;
                }
                else
                {
                    int failureSwitch = model.AddPseudoEvent(FormatItemCount(model));
                    FaultTreeNode failureNode = model.GetPseudoEvent(failureSwitch);
                    failureNode.Kind = FaultTreeNode.NodeKind.Gate;
                    failureNode.OwnerIndex = owner;
                    failureNode.Outcome = FaultTreeNode.OutcomeKind.Failure;
                    branch.Column = failureSwitch;
                    int successSwitch = model.AddPseudoEvent(FormatItemCount(model));
                    FaultTreeNode successNode = model.GetPseudoEvent(successSwitch);
                    successNode.Kind = FaultTreeNode.NodeKind.Gate;
                    successNode.OwnerIndex = owner;
                    successNode.Outcome = FaultTreeNode.OutcomeKind.Success;
                    successNode.LeftIndex = failureSwitch;
                    branch.Row = successSwitch;
                    failureNode.LeftIndex = successSwitch;
                    branch.IsActive = true;
                    branch.State = EventTreeBranch.AutoState.Forced;
                }
            }
        }
        // states now holds gate values, with -1 meaning undetermined. It is indexed up to
        // GateCount, so GateCount must not exceed its length.
        for (int index = 0; index < model.GateCount(); index++)
        {
            states[index] = -1;
        }
        bool changed;
        // Fixed point: a pass resolves each gate whose gate inputs are all resolved, and a
        // resolved gate is skipped afterwards. The loop ends after a pass with no new value, so
        // there are at most GateCount+1 passes. Gates whose inputs never resolve stay -1.
        do
        {
            changed = false;
            for (int gateIndex = 0; gateIndex < model.GateCount(); gateIndex++)
            {
                if (states[gateIndex] != -1)
                {
                    continue;
                }
                LogicGate gate = model.GetGate(gateIndex);
                int inputs = 0;
                int falseInputs = 0;
                int trueInputs = 0;
                bool pending = false;
                // Any unresolved gate input defers this gate to a later pass.
                for (int k = 0; k < gate.GetEntryCount(); k++)
                {
                    GateNode entry = gate.GetEntry(k);
                    if (entry.Kind == LogicGate.EntryKind.Gate)
                    {
                        if (states[entry.Index] == -1)
                        {
                            pending = true;
                            break;
                        }
                        // An input resolved to 0 counts toward inputs only.
                        inputs++;
                        if (states[entry.Index] == 1)
                        {
                            trueInputs++;
                        }
                        else if (states[entry.Index] == 2)
                        {
                            falseInputs++;
                        }
                    }
                }
                if (pending)
                {
                    continue;
                }
                for (int k = 0; k < gate.GetEntryCount(); k++)
                {
                    GateNode entry = gate.GetEntry(k);
                    if (entry.Kind == LogicGate.EntryKind.PrimaryEvent)
                    {
                        inputs++;
                        EventData data = model.GetPrimaryEvent(entry.Index);
                        // A primary event clamped to AlwaysTrue counts as a true input and AlwaysFalse
                        // as a false input. Other modes count only toward inputs.
                        if (data.Clamp == ClampMode.AlwaysTrue)
                        {
                            trueInputs++;
                        }
                        else if (data.Clamp == ClampMode.AlwaysFalse)
                        {
                            falseInputs++;
                        }
                    }
                }
                changed = true;
                // Example: an And gate with one true gate input, one false gate input and one
                // unclamped event has inputs 3 and falseInputs 1, giving 2. An Or gate whose
                // inputs are all false gets 2. With zero inputs, Or gets 2 because 0 equals 0, and
                // And gets 1 because trueInputs equals inputs.
                if ((((gate.Logic == LogicGate.LogicType.And) || (gate.Logic == LogicGate.LogicType.Priority)) ||
                        (gate.Logic == LogicGate.LogicType.Inhibit)) && (falseInputs == 1))
                {
                    states[gateIndex] = 2;
                }
                else if (((gate.Logic == LogicGate.LogicType.Or) || (gate.Logic == LogicGate.LogicType.Null)) &&
                            (falseInputs == inputs))
                {
                    states[gateIndex] = 2;
                }
                else if (trueInputs == inputs)
                {
                    // All inputs true gives 1 for any logic type.
                    states[gateIndex] = 1;
                }
                else
                {
                    // 0 means resolved with no fixed value; parents count it toward inputs only.
                    states[gateIndex] = 0;
                }
            }
        }
        while (changed);
        // Only failure events of gate pairs whose owner's value is 1 or 2 are clamped; value 0 or
        // -1 leaves the clamp as it was. OwnerIndex indexes the gate-value array here.
        for (int index = 0; index < model.PseudoEventCount(); index++)
        {
            FaultTreeNode node = model.GetPseudoEvent(index);
            if (((node.Kind == FaultTreeNode.NodeKind.Gate) && (node.Outcome == FaultTreeNode.OutcomeKind.Failure)) && (states[node.OwnerIndex] > 0))
            {
                if (states[node.OwnerIndex] == 1)
                {
                    // The true/false mapping matches the primary-event convention above: AlwaysTrue
                    // means true and AlwaysFalse means false.
                    node.ClampMode = ClampMode.AlwaysTrue;
                }
                else if (states[node.OwnerIndex] == 2)
                {
                    node.ClampMode = ClampMode.AlwaysFalse;
                }
            }
        }
        return SolveStatus.Success;
    }

    /// <summary>
    /// Folds input rows into one result set. Each kept input row becomes one-element rows, one per
    /// element whose CutSetRows Position is not -1. The first such row seeds the result; each later
    /// one is merged with it by RunBoundedSearch under limits taken from interval, and the merged
    /// rows pass through RemoveConflictingRows. A failing status from either call is returned at
    /// once. resultRows is replaced with a fresh array on every call.
    /// </summary>
    public static SolveStatus CombineCutSets(FaultTreeModel model, TimeInterval interval, int rowCount, int[] rows, ref int resultCount, ref int[] resultRows, double[] probabilities, double threshold)
    {
        int pairCount;
        int foundCount;
        int switchIndex;
        int pairPosition;
        int k;
        int position;
        int row;
        int length;
        double probability;
        // resultRows and found start at BlockCount ints; pairs starts at 1000.
        int blockCount = BlockCount;
        resultRows = new int[blockCount];
        int[] pairs = new int[0x3e8];
        int[] found = new int[blockCount];
        // Count convention: input 0 yields resultCount -1, and input -1 yields 0. Both return
        // before any row is read.
        if (rowCount == 0)
        {
            resultCount = -1;
            return SolveStatus.Success;
        }
        if (rowCount == -1)
        {
            resultCount = 0;
            return SolveStatus.Success;
        }
        // Scratch for RunBoundedSearch, one entry per pseudo event.
        int[] marks = new int[model.PseudoEventCount()];
        resultCount = 0;
        position = 0;
        for (row = 0; row < rowCount; row++)
        {
            length = rows[position];
            probability = probabilities[row];
            // A row is skipped only when NodeSortable is set and its probability is below
            // threshold. A probability equal to threshold, or NaN, is kept.
            if (!model.NodeSortable || !(probability < threshold))
            {
                pairCount = 0;
                pairPosition = 0;
                // Two ints are needed per element. The new size is the larger of 2*length and
                // double the capacity. From 1000: length 600 needs 1200 and gives 2000; length
                // 1500 needs 3000 and gives 3000. Old contents are dropped because they are
                // rewritten below.
                if ((2 * length) > pairs.Length)
                {
                    if ((2 * length) > (2 * pairs.Length))
                    {
                        pairs = new int[2 * length];
                    }
                    else
                    {
                        pairs = new int[2 * pairs.Length];
                    }
                }
                for (k = 0; k < length; k++)
                {
                    switchIndex = CutSetRows[rows[(position + k) + 1]].Position;
                    if (switchIndex != -1)
                    {
                        // Each element is written as [1, switchIndex], a packed row of length 1;
                        // pairCount counts these rows.
                        pairs[pairPosition] = 1;
                        pairs[pairPosition + 1] = switchIndex;
                        pairPosition += 2;
                        pairCount++;
                    }
                }
                // resultCount is also 0 after a merge that kept no rows, or after a first row with
                // no positioned elements. In either case the next kept row seeds the result again.
                if (resultCount == 0)
                {
                    if (resultRows.Length < pairs.Length)
                    {
                        resultRows = new int[pairs.Length];
                    }
                    // resultRows is at least pairs.Length long at this point.
                    CopyRows(pairCount, pairs, resultRows);
                    resultCount = pairCount;
                }
                else
                {
                    FilterSettings settings = new FilterSettings();
                    settings.VirtualMode = 0;
                    if (model.NodeVirtualized)
                    {
                        settings.VirtualMode = 1;
                    }
                    settings.MaxOrder = interval.Index;
                    settings.FirstSetCount = pairCount;
                    settings.SecondSetCount = resultCount;
                    settings.EventCount = model.PseudoEventCount();
                    settings.UseOrderLimit = 0;
                    if (interval.IsLocked)
                    {
                        settings.UseOrderLimit = 1;
                    }
                    settings.UseProbabilityLimit = 0;
                    if (interval.IsFirst)
                    {
                        settings.UseProbabilityLimit = 1;
                    }
                    settings.LogThreshold = -3000000;
                    if (interval.Start != 0.0)
                    {
                        // Example: Start 0.001 gives log10 -3 and -300000; the cast truncates
                        // toward zero. A Start of 0 keeps -3000000 instead of taking the log of
                        // zero.
                        settings.LogThreshold = (int) (100000.0 * Math.Log10(interval.Start));
                    }
                    settings.UseCutoff = interval.IsLast;
                    settings.Cutoff = interval.End;
                    foundCount = 0;

                    // found is passed by ref so it can be replaced; foundCount packed rows are
                    // then copied back into resultRows.
                    SolveStatus status = RunBoundedSearch(settings, pairs, resultRows, ref found, CutSetRows, marks, ref foundCount);
                    if (status == SolveStatus.Success)
                    {
                        if (resultRows.Length < found.Length)
                        {
                            resultRows = new int[found.Length];
                        }
                        CopyRows(foundCount, found, resultRows);
                        resultCount = foundCount;
                        // Conflicting rows are dropped, and resultCount is updated through ref.
                        status = RemoveConflictingRows(model, ref resultCount, ref resultRows);
                        if (status != SolveStatus.Success)
                        {
                            return status;
                        }
                    }
                    else
                    {
                        return status;
                    }
                }
            }
            // Advances by the stored length, so input rows must not be negated.
            position = (position + length) + 1;
        }
        return SolveStatus.Success;
    }

    ///  В наборах должны быть данные! 
    /// <param name="rowCount">m-входной, выходной параметр количество цепей</param>
    /// <param name="rows">MX-выходной параметр матрица цепей по номерам</param>
    public static SolveStatus RemoveConflictingRows(FaultTreeModel model, ref int rowCount, ref int[] rows)
    {
        // A count below 1 leaves rows untouched. Otherwise conflicting rows are negated, optional
        // common-cause duplicates are negated when FilterRegex is set, and the array is compacted
        // in place. Always returns Success.
        if (rowCount >= 1)
        {
            int i;
            int position = 0;
            int length;
            for (i = 0; i < rowCount; i++)
            {
                length = rows[position];
                bool conflict = false;
                // The outer loop stops one short because the last element has no later partner. A
                // conflict is two elements with the same NodeType and Group but different Index.
                // Example: Group 5 with Index 0 and Group 5 with Index 1, both of the same kind,
                // negate the row.
                for (int j = 0; (j < (length - 1)) && !conflict; j++)
                {
                    int first = rows[(position + j) + 1];
                    FaultTreeNode.NodeKind firstKind = CutSetRows[first].NodeType;
                    int firstEvent = CutSetRows[first].Group;
                    int firstState = CutSetRows[first].Index;
                    for (int k = j + 1; k < length; k++)
                    {
                        int second = rows[(position + k) + 1];
                        FaultTreeNode.NodeKind secondKind = CutSetRows[second].NodeType;
                        int secondEvent = CutSetRows[second].Group;
                        int secondState = CutSetRows[second].Index;
                        if ((firstState != secondState) && (firstEvent == secondEvent) && (firstKind == secondKind))
                        {
                            conflict = true;
                            break;
                        }
                    }
                }
                if (conflict)
                {
                    rows[position] = -rows[position];
                }
                // Uses the length read before negation, so the walk stays aligned.
                position += length + 1;
            }
            // Only CommonCauseFailure elements with a nonzero Index are checked, against later
            // elements of the same kind and Group; here the Index need not differ. Example: two
            // such elements in Group 3 drop the row.
            if (model.FilterRegex)
            {
                position = 0;
                for (i = 0; i < rowCount; i++)
                {
                    length = rows[position];
                    // Rows negated in the first pass are skipped.
                    if (length >= 0)
                    {
                        bool duplicate = false;
                        for (int j = 0; (j < (length - 1)) && !duplicate; j++)
                        {
                            int first = rows[(position + j) + 1];
                            FaultTreeNode.NodeKind firstKind = CutSetRows[first].NodeType;
                            int firstEvent = CutSetRows[first].Group;
                            int firstState = CutSetRows[first].Index;
                            if ((firstKind == FaultTreeNode.NodeKind.CommonCauseFailure) && (firstState != 0))
                            {
                                for (int k = j + 1; k < length; k++)
                                {
                                    int second = rows[(position + k) + 1];
                                    FaultTreeNode.NodeKind secondKind = CutSetRows[second].NodeType;
                                    int secondEvent = CutSetRows[second].Group;
                                    if ((firstEvent == secondEvent) && (firstKind == secondKind))
                                    {
                                        duplicate = true;
                                        break;
                                    }
                                }
                            }
                        }
                        if (duplicate)
                        {
                            rows[position] = -rows[position];
                        }
                    }
                    if (length >= 0)
                    {
                        position += length + 1;
                        continue;
                    }

                    // A stored length of -L advances by L+1.
                    position = position - length + 1;
                }
            }
            position = 0;
            int writePosition = 0;
            int kept = 0;
            for (i = 0; i < rowCount; i++)
            {
                length = rows[position];
                // Only positive lengths survive, so zero-length rows are dropped along with
                // negated ones. Kept rows move forward in place.
                if (length > 0)
                {
                    for (int j = 0; j < (length + 1); j++)
                    {
                        rows[writePosition + j] = rows[position + j];
                    }
                    writePosition += length + 1;
                    kept++;
                }

                if (length >= 0)
                {
                    position += length + 1;
                    continue;
                }

                position = position - length + 1;
            }
            // rowCount shrinks to the rows kept. The array is not resized, so ints past the last
            // kept row keep old data.
            rowCount = kept;
        }
        return SolveStatus.Success;
    }
}
