/*
 * Computes importance measures for fault-tree primary event groups and pseudo events from cut
 * sets, then ranks them for display. The ranking methods take the current project from
 * StartupManager and call ComputeImportance. That call picks an empty result, ComputeFullScore or
 * ComputeFullImportance, and the last of these keeps the candidate bound (Shapley, multiplicative
 * or marginal) with the lowest Ratio0. The ranking methods then normalise the metrics by the
 * returned ratios and derive Metric7/Metric8. They drop entries with no values and sort what is
 * left in descending order of Metric1. RankPrimaryGroupImportances writes Weight flags onto the
 * model's primary events as shared scratch state while it computes the group-based
 * Metric3/Metric4.
 */
using System;
using System.Collections.Generic;
using ReliabilityWorkbench;

internal partial class AnalysisState
{
    /// <summary>
    /// Builds one ExtendedItem per primary event group, indexed by group number until the removal
    /// step, and returns them sorted by Metric1. Metric1, Metric5 and Metric6 are scaled by the
    /// total ratio. Metric3 and Metric4 come from recomputing cut-set sums with the group's events
    /// removed.
    /// </summary>
    public static List<ExtendedItem> RankPrimaryGroupImportances(ElementGroup cutSets, bool useFrequency, bool approximate)
    {
        FaultTreeModel model = StartupManager.GetCurrentProject();
        // detailed is true here, so the buffer's Items are expected to line up with primary event
        // groups, not pseudo events.
        ItemBuffer result = AnalysisState.ComputeImportance(model, cutSets, useFrequency, true, approximate);
        // Frequency results are scaled by Ratio1 and unavailability results by Ratio0. If the
        // chosen ratio is zero, the metrics stay unscaled, because the else branch only acts when
        // useFrequency is false.
        if (useFrequency && !result.Ratio1.Equals(0.0))
        {
            for (int i = 0; i < result.Items.Count; i++)
            {
                result.Items[i].Metric1 = result.Items[i].Metric1 / result.Ratio1;
                result.Items[i].Metric5 = result.Items[i].Metric5 / result.Ratio1;
                result.Items[i].Metric6 = result.Items[i].Metric6 / result.Ratio1;
            }
        }
        else
        {
            if (!useFrequency && !result.Ratio0.Equals(0.0))
            {
                for (int i = 0; i < result.Items.Count; i++)
                {
                    result.Items[i].Metric1 = result.Items[i].Metric1 / result.Ratio0;
                    result.Items[i].Metric5 = result.Items[i].Metric5 / result.Ratio0;
                    result.Items[i].Metric6 = result.Items[i].Metric6 / result.Ratio0;
                }
            }
        }
        // Metric9 is not computed for groups; it is cleared so it reads zero rather than whatever
        // ComputeImportance left there.
        for (int i = 0; i < result.Items.Count; i++)
        {
            result.Items[i].Metric9 = 0.0;
        }
        double totalNumerator = 0.0;
        double totalValue = 0.0;
        // totalValue is the sum of the grouped totals over all cut sets. It is the baseline that
        // the reduced sums are compared against for Metric3/Metric4.
        for (int i = 0; i < cutSets.Entries.Count; i++)
        {
            MarkovRate totals = AnalysisState.ComputeGroupedTotals(model, cutSets.Entries[i]);
            totalNumerator += totals.Numerator;
            totalValue += totals.Value;
        }
        // Each group is handled on its own, so the Weight flags set below are rebuilt from scratch
        // on every pass.
        for (int i = 0; i < model.PrimaryEventGroupCount(); i++)
        {
            bool inGroup = false;
            // Marks a primary event with Weight 1 if any of its child links points at group i, and
            // 0 otherwise. The cut-set loop reads these flags back through node.OwnerIndex, so
            // this marking must finish before that loop.
            for (int j = 0; j < model.PrimaryEventCount(); j++)
            {
                EventData eventData = model.GetPrimaryEvent(j);
                eventData.Weight = 0;
                for (int k = 0; k < eventData.ChildCount(); k++)
                {
                    EventLink link = eventData.GetChild(k);
                    if (link.Index.Equals(i))
                    {
                        eventData.Weight = 1;
                        inGroup = true;
                    }
                }
            }
            if (inGroup)
            {
                // inGroup is reused from here on. It now means that an event of this group really
                // appears in at least one cut set, which gates the Metric3/Metric4 write below.
                inGroup = false;
                double failureSum = 0.0;
                double successSum = 0.0;
                double ownReducedSum = 0.0;
                double othersReducedSum = 0.0;
                for (int j = 0; j < cutSets.Entries.Count; j++)
                {
                    int size = cutSets.Entries[j].Indices.Count;
                    double failureProduct = 1.0;
                    double successProduct = 1.0;
                    double ownReducedTotal = 0.0;
                    double othersReducedTotal = 0.0;
                    for (int k = 0; k < size; k++)
                    {
                        int nodeIndex = cutSets.Entries[j].Indices[k];
                        FaultTreeNode node = model.GetPseudoEvent(nodeIndex);
                        AnalysisState.IsExcludedItem(model, nodeIndex);
                        double ownReduced = 0.0;
                        // A node counts as belonging to the group only if it is an Event node
                        // whose owning primary event was marked above. Its own reduced
                        // contribution is then zero.
                        if (node.Kind == FaultTreeNode.NodeKind.Event && model.GetPrimaryEvent(node.OwnerIndex).Weight == 1)
                        {
                            if (node.Outcome == FaultTreeNode.OutcomeKind.Failure)
                            {
                                failureProduct *= 0.0;
                                successProduct *= 1.0;
                            }
                            else
                            {
                                failureProduct *= 1.0;
                                successProduct *= 0.0;
                            }
                            ownReduced = 0.0;
                            inGroup = true;
                        }
                        else
                        {
                            // Non-group nodes keep their own contribution: SecondParameter, later
                            // multiplied by the FirstParameter of every other node in the cut set.
                            failureProduct *= node.FirstParameter;
                            successProduct *= node.FirstParameter;
                            ownReduced = node.SecondParameter;
                        }
                        // othersReduced starts from this node's SecondParameter. It becomes zero
                        // as soon as any other node in the same cut set belongs to the group.
                        // Otherwise it is multiplied by each other node's FirstParameter.
                        double othersReduced = node.SecondParameter;
                        // Example: cut set {A,B} with A in the group, A.First=0.1, A.Second=0.2,
                        // B.First=0.3, B.Second=0.4. For A, ownReduced=0 and
                        // othersReduced=0.2*0.3=0.06. For B, ownReduced=0.4*0.1=0.04 and
                        // othersReduced=0, because A is in the group.
                        for (int m = 0; m < size; m++)
                        {
                            if (!k.Equals(m))
                            {
                                int otherIndex = cutSets.Entries[j].Indices[m];
                                FaultTreeNode other = model.GetPseudoEvent(otherIndex);
                                if (other.Kind == FaultTreeNode.NodeKind.Event && model.GetPrimaryEvent(other.OwnerIndex).Weight == 1)
                                {
                                    othersReduced = 0.0;
                                }
                                else
                                {
                                    othersReduced *= other.FirstParameter;
                                }
                                ownReduced *= other.FirstParameter;
                            }
                        }
                        ownReducedTotal += ownReduced;
                        othersReducedTotal += othersReduced;
                    }
                    failureSum += failureProduct;
                    successSum += successProduct;
                    ownReducedSum += ownReducedTotal;
                    othersReducedSum += othersReducedTotal;
                }
                // Continuing the example with totalValue 0.1: Metric3=(0.1-0.04)/0.1=0.6 and
                // Metric4=(0.1-0.06)/0.1=0.4. Groups whose events appear in no cut set, or a zero
                // baseline, leave both metrics as ComputeImportance returned them.
                if (inGroup && !totalValue.Equals(0.0))
                {
                    result.Items[i].Metric3 = (totalValue - ownReducedSum) / totalValue;
                    result.Items[i].Metric4 = (totalValue - othersReducedSum) / totalValue;
                }
            }
        }
        // Metric7 is 1/(1-Metric1); for example, Metric1=0.75 gives 4. At 1 or above, the
        // denominator would be zero or negative, so the converter's large value is used instead.
        for (int i = 0; i < model.PrimaryEventGroupCount(); i++)
        {
            if (result.Items[i].Metric1 < 1.0)
            {
                result.Items[i].Metric7 = 1.0 / (1.0 - result.Items[i].Metric1);
            }
            else
            {
                result.Items[i].Metric7 = ValueConverter.GetLargeDouble();
            }
            // Metric8 is Metric2 scaled by the same ratio as Metric1, plus 1-Metric1. With a zero
            // ratio, Metric8 is left unchanged.
            if (useFrequency && !result.Ratio1.Equals(0.0))
            {
                result.Items[i].Metric8 = result.Items[i].Metric2 / result.Ratio1 + 1.0 - result.Items[i].Metric1;
            }
            else
            {
                if (!result.Ratio0.Equals(0.0))
                {
                    result.Items[i].Metric8 = result.Items[i].Metric2 / result.Ratio0 + 1.0 - result.Items[i].Metric1;
                }
            }
        }
        // Walks backwards so RemoveAt does not shift entries not yet checked. A group is dropped
        // only when Metric1 through Metric4 are all exactly zero.
        for (int i = model.PrimaryEventGroupCount() - 1; i >= 0; i += -1)
        {
            if (((result.Items[i].Metric1.Equals(0.0) && result.Items[i].Metric2.Equals(0.0)) && result.Items[i].Metric3.Equals(0.0)) && result.Items[i].Metric4.Equals(0.0))
            {
                result.Items.RemoveAt(i);
            }
        }
        // With zero or one entry left there is nothing to order, so the list comes back as is.
        if (result.Items.Count < 2)
        {
            return result.Items;
        }
        // Each slot records the item's current list position as its Index. After the descending
        // sort on Metric1, GetTag(i) yields the position of the i-th largest.
        Sorter sorter = new Sorter(Sorter.SortCriteria.DOUBLE, Sorter.SortMethod.DESCENDING, result.Items.Count);
        for (int i = 0; i < result.Items.Count; i++)
        {
            ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.PRIMARYEVENTGROUP, model, i, -1, -1);
            sorter.SetValue(i, slot, result.Items[i].Metric1);
        }
        sorter.SortValues();
        // Builds a new list in sorted order; the ExtendedItem objects themselves are shared with
        // result.Items.
        List<ExtendedItem> list = new List<ExtendedItem>();
        for (int i = 0; i < result.Items.Count; i++)
        {
            ObjectSlot slot = sorter.GetTag(i);
            list.Add(result.Items[slot.Index]);
        }
        return list;
    }

    /// <summary>
    /// Ranks pseudo events for one consequence group. It sums the weighted importance of every
    /// consequence gate in that group, normalises by the weighted total ratio, and adds
    /// Metric3/Metric4 from per-event cut-set contributions. It returns the non-success entries
    /// with a non-zero value, sorted by Metric1.
    /// </summary>
    public static List<ExtendedItem> RankPseudoEventImportances(int consequenceGroup, bool approximate)
    {
        double total = 0;
        FaultTreeModel model = StartupManager.GetCurrentProject();
        // The list starts with one entry per pseudo event, so list[j] and list[eventIndex] below
        // are addressed by pseudo event number.
        List<ExtendedItem> list = GetMeasuresForScope(AnalysisState.SearchMode.Standard, false);
        for (int i = 0; i < model.PseudoGateCount(); i++)
        {
            EventTreeBranch branch = model.GetPseudoGate(i);
            if (branch.Kind == EventTreeBranch.EventKind.Consequence)
            {
                ItemSettings settings = model.GetConsequence(branch.Target);
                if (settings.Index == consequenceGroup)
                {
                    ElementGroup cutSets;
                    // The cut sets come from FalseBranch only when both SignAssembly and
                    // EnableLogging are set; otherwise they come from TrueBranch. The second pass
                    // below repeats this choice so both passes see the same cut sets.
                    if (model.SignAssembly && model.EnableLogging)
                    {
                        cutSets = branch.FalseBranch;
                    }
                    else
                    {
                        cutSets = branch.TrueBranch;
                    }
                    // useFrequency is true and detailed is false, so buffer.Items follow pseudo
                    // event order and Ratio1 is the frequency total.
                    ItemBuffer buffer = AnalysisState.ComputeImportance(model, cutSets, true, false, approximate);
                    for (int j = 0; j < buffer.Items.Count; j++)
                    {
                        // Each consequence adds its metrics scaled by its Weight. Metric2 is not
                        // divided by total below; it is divided only inside the Metric8 formula.
                        list[j].Metric1 += buffer.Items[j].Metric1 * settings.Weight;
                        list[j].Metric5 += buffer.Items[j].Metric5 * settings.Weight;
                        list[j].Metric6 += buffer.Items[j].Metric6 * settings.Weight;
                        list[j].Metric2 += buffer.Items[j].Metric2 * settings.Weight;
                    }
                    // total is the Weight-scaled sum of Ratio1 and serves as the common
                    // denominator. For example, two consequences with Ratio1 0.2 and 0.3 and
                    // weights 1 and 2 give total 0.8.
                    total += (buffer.Ratio1 * settings.Weight);
                }
            }
        }
        if (!total.Equals(0.0))
        {
            for (int i = 0; i < list.Count; i++)
            {
                list[i].Metric1 /= total;
                list[i].Metric5 /= total;
                list[i].Metric6 /= total;
            }
        }
        double weightedTotal = 0.0;
        // The second pass over the same consequences builds Metric3/Metric4 directly from cut-set
        // parameters instead of from ComputeImportance.
        for (int i = 0; i < model.PseudoGateCount(); i++)
        {
            EventTreeBranch branch = model.GetPseudoGate(i);
            if (branch.Kind == EventTreeBranch.EventKind.Consequence)
            {
                ItemSettings settings = model.GetConsequence(branch.Target);
                if (settings.Index == consequenceGroup)
                {
                    ElementGroup cutSets;
                    if (model.SignAssembly && model.EnableLogging)
                    {
                        cutSets = branch.FalseBranch;
                    }
                    else
                    {
                        cutSets = branch.TrueBranch;
                    }
                    double numeratorSum = 0.0;
                    double valueSum = 0.0;
                    for (int j = 0; j < cutSets.Entries.Count; j++)
                    {
                        MarkovRate totals = AnalysisState.ComputeGroupedTotals(model, cutSets.Entries[j]);
                        numeratorSum += totals.Numerator;
                        valueSum += totals.Value;
                    }
                    // For each event in a cut set, contribution is its SecondParameter times the
                    // product of the FirstParameter of every other event. For example, {A,B} gives
                    // B.First*A.Second for A. Events are matched by index, so a repeated index in
                    // one cut set is left out of the product.
                    for (int j = 0; j < cutSets.Entries.Count; j++)
                    {
                        int size = cutSets.Entries[j].Indices.Count;
                        for (int k = 0; k < size; k++)
                        {
                            int eventIndex = cutSets.Entries[j].Indices[k];
                            double product = 1.0;
                            for (int l = 0; l < size; l++)
                            {
                                int otherIndex = cutSets.Entries[j].Indices[l];
                                if (otherIndex != eventIndex)
                                {
                                    FaultTreeNode other = model.GetPseudoEvent(otherIndex);
                                    product *= other.FirstParameter;
                                }
                            }
                            FaultTreeNode node = model.GetPseudoEvent(eventIndex);
                            double contribution = product * node.SecondParameter;
                            // Metric9 is only scratch for the current cut set. It is overwritten
                            // here and read straight away by the Metric4 loop below, before the
                            // next cut set changes it.
                            list[eventIndex].Metric9 = contribution * settings.Weight;
                            list[eventIndex].Metric3 += contribution * settings.Weight;
                        }
                        // An event's Metric4 gains the weighted contributions of the other events
                        // in the same cut set. In {A,B}, Metric4[A] grows by Metric9[B].
                        for (int m = 0; m < size; m++)
                        {
                            int eventIndex = cutSets.Entries[j].Indices[m];
                            for (int n = 0; n < size; n++)
                            {
                                int otherIndex = cutSets.Entries[j].Indices[n];
                                if (otherIndex != eventIndex)
                                {
                                    list[eventIndex].Metric4 += list[otherIndex].Metric9;
                                }
                            }
                        }
                    }
                    // weightedTotal is the Weight-scaled sum of the grouped cut-set totals and is
                    // the denominator for Metric3/Metric4.
                    weightedTotal += valueSum * settings.Weight;
                }
            }
        }
        // Both loops run up to PseudoEventCount, which relies on list still holding one entry per
        // pseudo event at this point.
        if (!weightedTotal.Equals(0.0))
        {
            for (int i = 0; i < model.PseudoEventCount(); i++)
            {
                list[i].Metric3 /= weightedTotal;
                list[i].Metric4 /= weightedTotal;
            }
            // A Success-outcome event adds its Metric3/Metric4 to the event at its LeftIndex.
            // Success entries are then removed by the filter below, so only the combined value is
            // reported.
            for (int i = 0; i < model.PseudoEventCount(); i++)
            {
                FaultTreeNode node = model.GetPseudoEvent(i);
                if (node.Outcome == FaultTreeNode.OutcomeKind.Success)
                {
                    list[node.LeftIndex].Metric3 += list[i].Metric3;
                    list[node.LeftIndex].Metric4 += list[i].Metric4;
                }
            }
        }
        // Metric7 and Metric8 use the same formulas as for groups, but against total. When total
        // is zero they are not set.
        if (!total.Equals(0.0))
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Metric1 < 1.0)
                {
                    list[i].Metric7 = 1.0 / (1.0 - list[i].Metric1);
                }
                else
                {
                    list[i].Metric7 = ValueConverter.GetLargeDouble();
                }
                list[i].Metric8 = list[i].Metric2 / total + 1.0 - list[i].Metric1;
            }
        }
        // Iterates backwards so removal keeps earlier indices valid. GetPseudoEvent(i) assumes the list
        // still lines up with switch numbers at this point.
        for (int i = list.Count - 1; i >= 0; i += -1)
        {
            bool remove = true;
            FaultTreeNode node = model.GetPseudoEvent(i);
            if (node.Outcome != FaultTreeNode.OutcomeKind.Success)
            {
                AnalysisState.IsExcludedItem(model, i);
                if (AnalysisState.HasNonZeroValue(list[i]))
                {
                    remove = false;
                }
            }
            if (remove)
            {
                list.RemoveAt(i);
            }
        }
        if (list.Count < 2)
        {
            return list;
        }
        Sorter sorter = new Sorter(Sorter.SortCriteria.DOUBLE, Sorter.SortMethod.DESCENDING, list.Count);
        for (int i = 0; i < list.Count; i++)
        {
            ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.PSEUDOEVENT, model, i, -1, -1);
            sorter.SetValue(i, slot, list[i].Metric1);
        }
        sorter.SortValues();
        List<ExtendedItem> list2 = new List<ExtendedItem>();
        for (int i = 0; i < list.Count; i++)
        {
            ObjectSlot slot = sorter.GetTag(i);
            list2.Add(list[slot.Index]);
        }
        return list2;
    }

    /// <summary>
    /// Same aggregation as RankPseudoEventImportances, but with detailed measures and without the
    /// Metric3/Metric4 cut-set pass. Only the ComputeImportance metrics and the derived
    /// Metric7/Metric8 are ranked.
    /// </summary>
    public static List<ExtendedItem> RankPseudoEventAverages(int consequenceGroup, bool approximate)
    {
        double total = 0.0;
        FaultTreeModel model = StartupManager.GetCurrentProject();
        List<ExtendedItem> list = AnalysisState.GetMeasuresForScope(AnalysisState.SearchMode.Standard, true);
        for (int i = 0; i < model.PseudoGateCount(); i++)
        {
            EventTreeBranch branch = model.GetPseudoGate(i);
            if (branch.Kind == EventTreeBranch.EventKind.Consequence)
            {
                ItemSettings settings = model.GetConsequence(branch.Target);
                if (settings.Index == consequenceGroup)
                {
                    ElementGroup cutSets;
                    if (model.SignAssembly && model.EnableLogging)
                    {
                        cutSets = branch.FalseBranch;
                    }
                    else
                    {
                        cutSets = branch.TrueBranch;
                    }
                    // detailed is true here, matching the detailed list requested from
                    // GetMeasuresForScope above, so the two stay aligned by position.
                    ItemBuffer buffer = AnalysisState.ComputeImportance(model, cutSets, true, true, approximate);
                    for (int j = 0; j < buffer.Items.Count; j++)
                    {
                        list[j].Metric1 += buffer.Items[j].Metric1 * settings.Weight;
                        list[j].Metric5 += buffer.Items[j].Metric5 * settings.Weight;
                        list[j].Metric6 += buffer.Items[j].Metric6 * settings.Weight;
                        list[j].Metric2 += buffer.Items[j].Metric2 * settings.Weight;
                    }
                    total += (buffer.Ratio1 * settings.Weight);
                }
            }
        }
        if (!total.Equals(0.0))
        {
            for (int i = 0; i < list.Count; i++)
            {
                list[i].Metric1 /= total;
                list[i].Metric5 /= total;
                list[i].Metric6 /= total;
            }
        }
        // The guard repeats the one above, so Metric7/Metric8 are set only when normalisation
        // happened.
        if (!total.Equals(0.0))
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Metric1 < 1.0)
                {
                    list[i].Metric7 = 1.0 / (1.0 - list[i].Metric1);
                }
                else
                {
                    list[i].Metric7 = ValueConverter.GetLargeDouble();
                }
                list[i].Metric8 = list[i].Metric2 / total + 1.0 - list[i].Metric1;
            }
        }
        // Walks backwards so removal keeps earlier indices valid while GetPseudoEvent(i) still
        // matches list position. Success-outcome entries and entries that HasNonZeroValue rejects
        // are dropped.
        for (int i = list.Count - 1; i >= 0; i += -1)
        {
            bool remove = true;
            FaultTreeNode node = model.GetPseudoEvent(i);
            if (node.Outcome != FaultTreeNode.OutcomeKind.Success)
            {
                AnalysisState.IsExcludedItem(model, i);
                if (AnalysisState.HasNonZeroValue(list[i]))
                {
                    remove = false;
                }
            }
            if (remove)
            {
                list.RemoveAt(i);
            }
        }
        if (list.Count < 2)
        {
            return list;
        }
        Sorter sorter = new Sorter(Sorter.SortCriteria.DOUBLE, Sorter.SortMethod.DESCENDING, list.Count);
        for (int i = 0; i < list.Count; i++)
        {
            ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.PSEUDOEVENT, model, i, -1, -1);
            sorter.SetValue(i, slot, list[i].Metric1);
        }
        sorter.SortValues();
        List<ExtendedItem> list2 = new List<ExtendedItem>();
        for (int i = 0; i < list.Count; i++)
        {
            ObjectSlot slot = sorter.GetTag(i);
            list2.Add(list[slot.Index]);
        }
        return list2;
    }

    /// <summary>
    /// Chooses how to compute importance for a set of cut sets: an empty measure list,
    /// ComputeFullScore, or ComputeFullImportance.
    /// </summary>
    public static ItemBuffer ComputeImportance(FaultTreeModel model, ElementGroup cutSets, bool useFrequency, bool detailed, bool approximate)
    {
        bool allZero;
        // allZero is set by the assignment whichever way the test goes, so the next check reuses
        // it without a second scan. For unavailability with every cut set holding a zero event,
        // only the empty per-event measures are returned and the buffer's ratios are left unset.
        if ((allZero = AnalysisState.EveryCutSetHasZeroEvent(model, cutSets)) && !useFrequency)
        {
            ItemBuffer buffer = new ItemBuffer();
            buffer.Items = AnalysisState.GetMeasuresForScope(AnalysisState.SearchMode.Standard, detailed);
            return buffer;
        }
        // Frequency results with every cut set holding a zero event take the separate
        // ComputeFullScore path.
        if (allZero)
        {
            return AnalysisState.ComputeFullScore(model, cutSets, detailed, approximate);
        }
        return AnalysisState.ComputeFullImportance(model, cutSets, useFrequency, detailed, approximate);
    }

    /// <summary>
    /// Thin entry point; everything is done by ComputeBasicImportance in Basic search mode.
    /// </summary>
    public static ItemBuffer ComputeSimpleImportance(FaultTreeModel model, ElementGroup cutSets, bool useFrequency)
    {
        return AnalysisState.ComputeBasicImportance(model, cutSets, useFrequency);
    }

    /// <summary>
    /// Runs the contribution methods allowed by the model's bound method for the requested measure,
    /// then keeps the one with the lowest Ratio0. A Shapley result that sets Toggle0 is kept
    /// outright.
    /// </summary>
    public static ItemBuffer ComputeFullImportance(FaultTreeModel model, ElementGroup cutSets, bool useFrequency, bool detailed, bool approximate)
    {
        ItemBuffer result = new ItemBuffer();
        ItemBuffer shapley = null;
        ItemBuffer reducedShapley = null;
        ItemBuffer multiplicative = null;
        ItemBuffer reducedMultiplicative = null;
        ItemBuffer marginal = null;
        ElementGroup reducedCutSets = null;
        // An enabled cut-set group returns Ratio0 1 immediately, and an empty one returns Ratio0
        // 0; no items are filled in either case.
        if (cutSets.IsEnabled)
        {
            result.Ratio0 = 1.0;
            return result;
        }
        if (cutSets.Entries.Count == 0)
        {
            result.Ratio0 = 0.0;
            return result;
        }
        // Only exact runs (approximate false) whose active bound method is Shapley or
        // Multiplicative build a reduced copy. The unavailability method is used when useFrequency
        // is false and the frequency method when it is true.
        if (!approximate && !useFrequency && (model.UnavailabilityBoundMethod == AnalysisState.BoundMethod.Shapley || model.UnavailabilityBoundMethod == AnalysisState.BoundMethod.Multiplicative) || !approximate && useFrequency && (model.FrequencyBoundMethod == AnalysisState.BoundMethod.Shapley || model.FrequencyBoundMethod == AnalysisState.BoundMethod.Multiplicative))
        {
            if (AnalysisState.ContainsFixedFailureEvent(model, cutSets))
            {
                reducedCutSets = new ElementGroup();
                reducedCutSets.CopyFrom(cutSets);
                // The reduction works on a copy, so the caller's cut sets stay unchanged. A status
                // other than Completed is returned at once, with no ratios or items.
                result.Status = AnalysisState.ReduceCutSets(model, reducedCutSets);
                if (!result.Status.Equals(AnalysisState.SolveStatus.Completed))
                {
                    return result;
                }
            }
        }
        // Shapley runs only for an exact Shapley setting, on the original cut sets and also on the
        // reduced ones when they exist.
        if (!approximate && !useFrequency && model.UnavailabilityBoundMethod == AnalysisState.BoundMethod.Shapley || !approximate && useFrequency && model.FrequencyBoundMethod == AnalysisState.BoundMethod.Shapley)
        {
            shapley = AnalysisState.ComputeShapleyContributions(model, AnalysisState.SearchMode.Standard, cutSets, useFrequency, detailed);
            if (reducedCutSets != null)
            {
                reducedShapley = AnalysisState.ComputeShapleyContributions(model, AnalysisState.SearchMode.Standard, reducedCutSets, useFrequency, detailed);
            }
        }
        if (!approximate && !useFrequency && (model.UnavailabilityBoundMethod == AnalysisState.BoundMethod.Shapley || model.UnavailabilityBoundMethod == AnalysisState.BoundMethod.Multiplicative) || !approximate && useFrequency && (model.FrequencyBoundMethod == AnalysisState.BoundMethod.Shapley || model.FrequencyBoundMethod == AnalysisState.BoundMethod.Multiplicative))
        {
            // The multiplicative bound on the original cut sets is skipped only when a reduced set
            // exists under the Shapley setting; the reduced multiplicative run happens whenever
            // the reduced set exists.
            if (reducedCutSets == null || (!useFrequency && model.UnavailabilityBoundMethod == AnalysisState.BoundMethod.Multiplicative || useFrequency && model.FrequencyBoundMethod == AnalysisState.BoundMethod.Multiplicative))
            {
                multiplicative = AnalysisState.ComputeMultiplicativeContributions(model, AnalysisState.SearchMode.Standard, cutSets, useFrequency, detailed);
            }
            if (reducedCutSets != null)
            {
                reducedMultiplicative = AnalysisState.ComputeMultiplicativeContributions(model, AnalysisState.SearchMode.Standard, reducedCutSets, useFrequency, detailed);
            }
        }
        // When the run is exact and the active method is neither Shapley nor Marginal, the
        // marginal bound supplies only Offset1/Offset2 and is not a candidate. In every other case
        // it also competes in the selection below.
        if (!approximate
            && (useFrequency || (model.UnavailabilityBoundMethod != AnalysisState.BoundMethod.Shapley && !model.UnavailabilityBoundMethod.Equals(AnalysisState.BoundMethod.Marginal)))
            && (!useFrequency || (model.FrequencyBoundMethod != AnalysisState.BoundMethod.Shapley && !model.FrequencyBoundMethod.Equals(AnalysisState.BoundMethod.Marginal))))
        {
            ItemBuffer marginalOnly = AnalysisState.ComputeMarginalContributions(model, AnalysisState.SearchMode.Standard, cutSets, useFrequency, detailed);
            result.Offset1 = marginalOnly.Ratio0;
            result.Offset2 = marginalOnly.Ratio1;
        }
        else
        {
            marginal = AnalysisState.ComputeMarginalContributions(model, AnalysisState.SearchMode.Standard, cutSets, useFrequency, detailed);
            result.Offset1 = marginal.Ratio0;
            result.Offset2 = marginal.Ratio1;
        }
        // The first candidate present is always taken, because found starts false. Later ones
        // replace it only with a strictly lower Ratio0.
        bool found = false;
        bool finished = false;
        // Only the Shapley result supplies Toggle0, Toggle1 and Offset0. If it sets Toggle0, the
        // other candidates are not considered.
        if (shapley != null && (!found || shapley.Ratio0 < result.Ratio0))
        {
            result.Ratio0 = shapley.Ratio0;
            result.Ratio1 = shapley.Ratio1;
            result.Ratio2 = shapley.Ratio2;
            result.Dependence = AnalysisState.DependenceMethod.Shapley;
            result.Toggle0 = shapley.Toggle0;
            result.Toggle1 = shapley.Toggle1;
            result.Offset0 = shapley.Offset0;
            result.CopyItems(shapley.Items);
            found = true;
            if (result.Toggle0)
            {
                finished = true;
            }
        }
        if (!finished)
        {
            if (reducedShapley != null && (!found || reducedShapley.Ratio0 < result.Ratio0))
            {
                result.Ratio0 = reducedShapley.Ratio0;
                result.Ratio1 = reducedShapley.Ratio1;
                result.Ratio2 = reducedShapley.Ratio2;
                result.Dependence = AnalysisState.DependenceMethod.Shapley;
                result.CopyItems(reducedShapley.Items);
                found = true;
            }
            if (multiplicative != null && (!found || multiplicative.Ratio0 < result.Ratio0))
            {
                // With Toggle1 set, a multiplicative bound must also exceed Offset0. For example,
                // Shapley 0.02, multiplicative 0.015 and Offset0 0.018 keep the Shapley value,
                // since 0.015 is not above 0.018.
                if (!result.Toggle1 || multiplicative.Ratio0 > result.Offset0)
                {
                    result.Ratio0 = multiplicative.Ratio0;
                    result.Ratio1 = multiplicative.Ratio1;
                    result.Ratio2 = multiplicative.Ratio2;
                    result.Dependence = AnalysisState.DependenceMethod.Multiplicative;
                    result.CopyItems(multiplicative.Items);
                    found = true;
                }
            }
            if (reducedMultiplicative != null && (!found || reducedMultiplicative.Ratio0 < result.Ratio0))
            {
                if (!result.Toggle1 || reducedMultiplicative.Ratio0 > result.Offset0)
                {
                    result.Ratio0 = reducedMultiplicative.Ratio0;
                    result.Ratio1 = reducedMultiplicative.Ratio1;
                    result.Ratio2 = reducedMultiplicative.Ratio2;
                    result.Dependence = AnalysisState.DependenceMethod.Multiplicative;
                    result.CopyItems(reducedMultiplicative.Items);
                    found = true;
                }
            }
            if (marginal != null && (!found || marginal.Ratio0 < result.Ratio0))
            {
                result.Ratio0 = marginal.Ratio0;
                result.Ratio1 = marginal.Ratio1;
                result.Ratio2 = marginal.Ratio2;
                result.Dependence = AnalysisState.DependenceMethod.Marginal;
                result.CopyItems(marginal.Items);
                found = true;
            }
        }
        // Negative totals from the chosen method are clamped to zero, so Ratio1 and Ratio2 are
        // never negative on return.
        if (result.Ratio1 < 0.0)
        {
            result.Ratio1 = 0.0;
        }
        if (result.Ratio2 < 0.0)
        {
            result.Ratio2 = 0.0;
        }
        return result;
    }

    /// <summary>
    /// Same selection as ComputeFullImportance, using the Basic search mode and the model's
    /// BasicBoundMethod, with no cut-set reduction and no Offset0 check on the multiplicative
    /// bound.
    /// </summary>
    public static ItemBuffer ComputeBasicImportance(FaultTreeModel model, ElementGroup cutSets, bool useFrequency)
    {
        ItemBuffer result = new ItemBuffer();
        ItemBuffer shapley = null;
        ItemBuffer multiplicative = null;
        ItemBuffer marginal = null;
        if (cutSets.IsEnabled)
        {
            result.Ratio0 = 1.0;
            return result;
        }
        if (cutSets.Entries.Count == 0)
        {
            result.Ratio0 = 0.0;
            return result;
        }
        // Shapley and multiplicative run only for unavailability. When useFrequency is true, the
        // marginal result, itself computed with useFrequency false, is the only candidate.
        if (!useFrequency && model.BasicBoundMethod == AnalysisState.BoundMethod.Shapley)
        {
            shapley = AnalysisState.ComputeShapleyContributions(model, AnalysisState.SearchMode.Basic, cutSets, false, false);
        }
        // A Shapley setting also runs the multiplicative bound, so the selection below can take it
        // if its Ratio0 is lower than the Shapley one.
        if (!useFrequency && (model.BasicBoundMethod == AnalysisState.BoundMethod.Shapley || model.BasicBoundMethod == AnalysisState.BoundMethod.Multiplicative))
        {
            multiplicative = AnalysisState.ComputeMultiplicativeContributions(model, AnalysisState.SearchMode.Basic, cutSets, false, false);
        }
        // Under a Multiplicative setting the marginal bound fills only Offset1/Offset2. Under
        // Shapley, Marginal, or a frequency request it also becomes a candidate.
        if (!useFrequency && (model.BasicBoundMethod != AnalysisState.BoundMethod.Shapley && !model.BasicBoundMethod.Equals(AnalysisState.BoundMethod.Marginal)))
        {
            ItemBuffer marginalOnly = AnalysisState.ComputeMarginalContributions(model, AnalysisState.SearchMode.Basic, cutSets, false, false);
            result.Offset1 = marginalOnly.Ratio0;
            result.Offset2 = marginalOnly.Ratio1;
        }
        else
        {
            marginal = AnalysisState.ComputeMarginalContributions(model, AnalysisState.SearchMode.Basic, cutSets, false, false);
            result.Offset1 = marginal.Ratio0;
            result.Offset2 = marginal.Ratio1;
        }
        bool found = false;
        bool finished = false;
        // As in ComputeFullImportance, a Shapley result with Toggle0 ends the selection; otherwise
        // lower Ratio0 values win.
        if (shapley != null && (!found || shapley.Ratio0 < result.Ratio0))
        {
            result.Ratio0 = shapley.Ratio0;
            result.Ratio1 = shapley.Ratio1;
            result.Ratio2 = shapley.Ratio2;
            result.Dependence = AnalysisState.DependenceMethod.Shapley;
            result.Toggle0 = shapley.Toggle0;
            result.Toggle1 = shapley.Toggle1;
            result.Offset0 = shapley.Offset0;
            result.CopyItems(shapley.Items);
            found = true;
            if (result.Toggle0)
            {
                finished = true;
            }
        }
        if (!finished)
        {
            // Unlike the full version, this multiplicative candidate needs only a lower Ratio0,
            // since there is no Toggle1/Offset0 test here.
            if (multiplicative != null && (!found || multiplicative.Ratio0 < result.Ratio0))
            {
                result.Ratio0 = multiplicative.Ratio0;
                result.Ratio1 = multiplicative.Ratio1;
                result.Ratio2 = multiplicative.Ratio2;
                result.Dependence = AnalysisState.DependenceMethod.Multiplicative;
                result.CopyItems(multiplicative.Items);
                found = true;
            }
            if (marginal != null && (!found || marginal.Ratio0 < result.Ratio0))
            {
                result.Ratio0 = marginal.Ratio0;
                result.Ratio1 = marginal.Ratio1;
                result.Ratio2 = marginal.Ratio2;
                result.Dependence = AnalysisState.DependenceMethod.Marginal;
                result.CopyItems(marginal.Items);
                found = true;
            }
        }
        // Clamping matches ComputeFullImportance, so callers see non-negative Ratio1 and Ratio2
        // from either path.
        if (result.Ratio1 < 0.0)
        {
            result.Ratio1 = 0.0;
        }
        if (result.Ratio2 < 0.0)
        {
            result.Ratio2 = 0.0;
        }
        return result;
    }
}
