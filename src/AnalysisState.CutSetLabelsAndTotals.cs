/*
 * Builds display labels for the members of a cut-set group, filters groups by name prefixes, ranks
 * events under priority gates, maps confidence levels to fixed multipliers, and computes a paired
 * total (Numerator, Value) for a group. The two label formatters, one for fault-tree pseudo-events
 * and one for block-diagram pseudo-events, feed both BuildJoinedText and MatchesNameFilter, and a
 * SearchMode argument picks between them. The two totals methods share one scheme. They start with
 * a product of each member's first quantity plus a product-rule sum, which may then be replaced by
 * an IEC-method result, a per-cycle basket combination, or, in the fault-tree version only, an
 * ordered-basket result. All methods are static, and AssignGroupRanks is the only one here that
 * assigns fields of model objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal partial class AnalysisState
{
    // Methods
    public static void AssignGroupRanks(FaultTreeModel model)
    {
        // Does nothing unless BuildOnSave is set. For each Priority gate it marks the gate, and
        // each child gate among its entries, as Voting. It then walks the entries in order with a
        // position counter that both child gates and ranked events advance. Example: entries E1,
        // G1, E2 give E1 OrderFirst, G1 taking position 1, and E2 OrderThird. Entries of any other
        // kind are skipped and do not move the counter.
        if (!model.BuildOnSave) return;
        for (int i = 0; i < model.GateCount(); i++)
        {
            LogicGate gate = model.GetGate(i);
            if (gate.Logic == LogicGate.LogicType.Priority)
            {
                gate.EventKind = AnalysisState.EventKind.Voting;
                int position = 0;
                for (int j = 0; j < gate.GetEntryCount(); j++)
                {
                    GateNode entry = gate.GetEntry(j);
                    if (entry.Kind == LogicGate.EntryKind.Gate)
                    {
                        LogicGate childGate = model.GetGate(entry.Index);
                        childGate.EventKind = AnalysisState.EventKind.Voting;
                        position++;
                    }
                    else if ((entry.Kind == LogicGate.EntryKind.PrimaryEvent) && (position < 6))
                    {
                        // Only the first six positions get a rank; once position reaches 6, later
                        // primary events keep whatever Clamp they already had.
                        EventData eventData = model.GetPrimaryEvent(entry.Index);
                        // An event tied to a Fixed failure model with zero WeightFactor is marked
                        // Constant. Through the continue it does not advance the position, so the
                        // next event takes the rank this one would have had.
                        if (eventData.LinkMode == AnalysisState.LinkKind.FailureModel && eventData.ParentIndex != -1)
                        {
                            RuleGroup failureModel = model.GetFailureModel(eventData.ParentIndex);
                            if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Fixed && failureModel.Settings.WeightFactor == 0.0)
                            {
                                eventData.Clamp = AnalysisState.ClampMode.Constant;
                                continue;
                            }
                        }
                        eventData.Clamp = AnalysisState.ClampMode.None;
                        // Positions 0 to 4 map one-to-one to OrderFirst through OrderFifth;
                        // position 5, the only other value the outer check lets through, maps to
                        // OrderLater.
                        if (position == 0)
                        {
                            eventData.Clamp = AnalysisState.ClampMode.OrderFirst;
                        }
                        else if (position == 1)
                        {
                            eventData.Clamp = AnalysisState.ClampMode.OrderSecond;
                        }
                        else if (position == 2)
                        {
                            eventData.Clamp = AnalysisState.ClampMode.OrderThird;
                        }
                        else if (position == 3)
                        {
                            eventData.Clamp = AnalysisState.ClampMode.OrderFourth;
                        }
                        else if (position == 4)
                        {
                            eventData.Clamp = AnalysisState.ClampMode.OrderFifth;
                        }
                        else
                        {
                            eventData.Clamp = AnalysisState.ClampMode.OrderLater;
                        }
                        position++;
                    }
                }
            }
        }
    }

    
    /// <summary>
    /// Returns a fixed multiplier per confidence level, rising with the level; None and any level
    /// not listed in the switch fall back to 1.0.
    /// </summary>
    public static double GetOneSidedZValue(AnalysisState.ConfidenceLevel level)
    {
        switch (level)
        {
            case AnalysisState.ConfidenceLevel.None:
                return 1.0;

            case AnalysisState.ConfidenceLevel.Percent90:
                return 1.285;

            case AnalysisState.ConfidenceLevel.Percent95:
                return 1.65;

            case AnalysisState.ConfidenceLevel.Percent99:
                return 2.33;
        }
        return 1.0;
    }

    /// <summary>
    /// Two-sided counterpart of GetOneSidedZValue: for each listed level it returns a larger value
    /// than the one-sided table does, and None or an unlisted level also gives 1.0.
    /// </summary>
    public static double GetTwoSidedZValue(AnalysisState.ConfidenceLevel level)
    {
        switch (level)
        {
            case AnalysisState.ConfidenceLevel.None:
                return 1.0;

            case AnalysisState.ConfidenceLevel.Percent90:
                return 1.65;

            case AnalysisState.ConfidenceLevel.Percent95:
                return 1.96;

            case AnalysisState.ConfidenceLevel.Percent99:
                return 2.57;
        }
        return 1.0;
    }

    /// <summary>
    /// Joins the labels of the group's members in index order, using FormatOperandLabel in
    /// FaultTree mode and FormatAlternateOperandLabel otherwise. Plain names are separated by the
    /// model's Category2 text, or by a period when that is empty; with useDescription the labels go
    /// one per line. An empty group yields an empty string.
    /// </summary>
    public static string BuildJoinedText(FaultTreeModel model, GroupItem group, bool useDescription, AnalysisState.SearchMode mode, TableDefinition.LengthLimit limit)
    {
        string str = "";
        if (!useDescription)
        {
            string separator = ".";
            if (model.Category2.Length > 0)
            {
                separator = model.Category2;
            }
            for (int i = 0; i < group.Indices.Count; i++)
            {
                if (str.Length > 0)
                {
                    str = str + separator;
                }
                if (mode == AnalysisState.SearchMode.FaultTree)
                {
                    str = str + FormatOperandLabel(model, group.Indices[i], useDescription);
                }
                else
                {
                    str = str + FormatAlternateOperandLabel(model, group.Indices[i], useDescription);
                }
                // After every append the whole string is checked against the one limit chosen by
                // the caller and cut back by TableDefinition.Truncate. Later members are still
                // appended, so the string can grow past the limit again and is cut again on the
                // next pass. A limit that is none of these three leaves the text uncut.
                if ((limit == TableDefinition.LengthLimit.RowLimit) && (str.Length > ProjectDataManager.RowLimit))
                {
                    str = TableDefinition.Truncate(str, TableDefinition.LengthLimit.RowLimit);
                    continue;
                }
                if ((limit == TableDefinition.LengthLimit.MaxStringLength) && (str.Length > ProjectDataManager.MaxStringLength))
                {
                    str = TableDefinition.Truncate(str, TableDefinition.LengthLimit.MaxStringLength);
                    continue;
                }
                if ((limit == TableDefinition.LengthLimit.DefaultWidth) && (str.Length > ProjectDataManager.DefaultWidth))
                {
                    str = TableDefinition.Truncate(str, TableDefinition.LengthLimit.DefaultWidth);
                }
            }
            return str;
        }
        // Same loop as above with a newline as the separator, so each label sits on its own line
        // when descriptions are shown.
        for (int j = 0; j < group.Indices.Count; j++)
        {
            if (str.Length > 0)
            {
                str = str + "\n";
            }
            if (mode == AnalysisState.SearchMode.FaultTree)
            {
                str = str + FormatOperandLabel(model, group.Indices[j], useDescription);
            }
            else
            {
                str = str + FormatAlternateOperandLabel(model, group.Indices[j], useDescription);
            }
            if ((limit == TableDefinition.LengthLimit.RowLimit) && (str.Length > ProjectDataManager.RowLimit))
            {
                str = TableDefinition.Truncate(str, TableDefinition.LengthLimit.RowLimit);
                continue;
            }
            if ((limit == TableDefinition.LengthLimit.MaxStringLength) && (str.Length > ProjectDataManager.MaxStringLength))
            {
                str = TableDefinition.Truncate(str, TableDefinition.LengthLimit.MaxStringLength);
                continue;
            }
            if ((limit == TableDefinition.LengthLimit.DefaultWidth) && (str.Length > ProjectDataManager.DefaultWidth))
            {
                str = TableDefinition.Truncate(str, TableDefinition.LengthLimit.DefaultWidth);
            }
        }
        return str;
    }

    /// <summary>
    /// The filter is split on commas. Each part is upper-cased and must match the start of at least
    /// one member's label; all parts must match. An empty filter matches everything. Each part is
    /// trimmed, so "A, B" and "A,B" both yield "A" and "B".
    /// </summary>
    public static bool MatchesNameFilter(FaultTreeModel model, GroupItem group, string filter, bool useDescription, AnalysisState.SearchMode mode)
    {
        // An empty filter matches every group, even one with no members; with a non-empty filter
        // an empty group fails, since no part can be found.
        if (filter.Length == 0)
        {
            return true;
        }
        List<string> list = new List<string>();
        int start = 0;
        // A part ends at position i when i is the last character or the next character is a comma;
        // start then skips past that comma. Example: "AB,CD" closes "AB" at i=1, sets start to 3,
        // and closes "CD" at i=4. Doubled or trailing commas produce empty parts, and an empty
        // part matches any group with at least one member.
        for (int i = 0; i < filter.Length; i++)
        {
            if ((i == (filter.Length - 1)) || ((i < (filter.Length - 1)) && (filter.Substring(i + 1, 1) == ",")))
            {
                list.Add(filter.Substring(start, (i - start) + 1).Trim().ToUpper());
                start = i + 2;
            }
        }
        // Each part needs at least one member whose upper-cased label starts with it; the first
        // part with no match ends the search with false.
        for (int j = 0; j < list.Count; j++)
        {
            bool found = false;
            for (int k = 0; k < group.Indices.Count; k++)
            {
                FaultTreeNode node;
                if (mode == AnalysisState.SearchMode.FaultTree)
                {
                    node = model.GetPseudoEvent(group.Indices[k]);
                    string str = FormatOperandLabel(model, group.Indices[k], useDescription).ToUpper();
                    // A negated fault-tree label starts with "-", which is dropped so a filter
                    // matches negated events by their plain name; a label that is only "-" is left
                    // as it is.
                    if (((node.Outcome == FaultTreeNode.OutcomeKind.Success) && (str.Length > 1)) && (str.Substring(0, 1) == "-"))
                    {
                        str = str.Substring(1);
                    }
                    if ((str.Length >= list[j].Length) && (str.Substring(0, list[j].Length) == list[j]))
                    {
                        found = true;
                        break;
                    }
                }
                else
                {
                    model.GetRbdPseudoEvent(group.Indices[k]);
                    // Block-diagram labels carry no negation prefix, so they are compared as
                    // built.
                    string blockText = FormatAlternateOperandLabel(model, group.Indices[k], useDescription).ToUpper();
                    if ((blockText.Length >= list[j].Length) && (blockText.Substring(0, list[j].Length) == list[j]))
                    {
                        found = true;
                        break;
                    }
                }
            }
            if (!found)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Builds the label for one fault-tree pseudo-event: a leading "-" when its outcome is Success,
    /// then a name chosen by node kind. A description replaces a name only when useDescription is
    /// set and the description is non-empty. A node of any kind other than Event, Gate or
    /// CommonCauseFailure yields just the prefix.
    /// </summary>
    public static string FormatOperandLabel(FaultTreeModel model, int index, bool useDescription)
    {
        EventData eventData;
        LogicGate gate;
        ComponentSpec ccfModel;
        int k;
        string str = "";
        FaultTreeNode node = model.GetPseudoEvent(index);
        if (node.Outcome == FaultTreeNode.OutcomeKind.Success)
        {
            str = "-";
        }
        if (node.Kind == FaultTreeNode.NodeKind.Event)
        {
            eventData = model.GetPrimaryEvent(node.OwnerIndex);
            if (useDescription && (eventData.Description.Length > 0))
            {
                return (str + eventData.Description);
            }
            return (str + eventData.Name);
        }
        if (node.Kind == FaultTreeNode.NodeKind.Gate)
        {
            // Gate labels end with "*", so a gate reads differently from an event of the same
            // name.
            gate = model.GetGate(node.OwnerIndex);
            if (useDescription && (gate.Description.Length > 0))
            {
                return (str + gate.Description + "*");
            }
            return (str + gate.Name + "*");
        }
        if (node.Kind != FaultTreeNode.NodeKind.CommonCauseFailure)
        {
            return str;
        }
        ccfModel = model.GetCcfModel(node.OwnerIndex);
        if (useDescription && (ccfModel.Notes.Length > 0))
        {
            str = str + ccfModel.Notes;
        }
        else
        {
            str = str + ccfModel.Name;
        }
        // A Beta common-cause model is labelled by its own name only; other kinds also list their
        // members.
        if (ccfModel.Kind == ComponentSpec.ItemKind.Beta)
        {
            return str;
        }
        // Member labels are gathered for all Multiplicity members, but only multiplicities 2, 3
        // and 4 print them, run together with no separator inside brackets. Example: model CCF1
        // with members P1 and P2 gives "CCF1[P1P2]"; any other multiplicity appends the count
        // instead, so five members give "CCF15".
        string[] names = new string[node.Multiplicity];
        for (k = 0; k < node.Multiplicity; k++)
        {
            EventData member = model.GetPrimaryEvent(node.Indices[k]);
            if (useDescription && (member.Description.Length > 0))
            {
                names[k] = member.Description;
            }
            else
            {
                names[k] = member.Name;
            }
        }
        if (node.Multiplicity == 2)
        {
            return ((str + "[" + names[0] + names[1] + "]"));
        }
        else if (node.Multiplicity == 3)
        {
            return ((str + "[" + names[0] + names[1] + names[2] + "]"));
        }
        else if (node.Multiplicity == 4)
        {
            return ((str + "[" + names[0] + names[1] + names[2] + names[3] + "]"));
        }
        return (str + node.Multiplicity.ToString());
    }

    /// <summary>
    /// Block-diagram counterpart of FormatOperandLabel. A Block gives its title or name, with "*"
    /// appended when IsSelected. A Ccf gives the common-cause model's notes or name plus the same
    /// bracket-or-count member list, read from block records. There is no negation prefix, and any
    /// other block kind yields an empty string.
    /// </summary>
    public static string FormatAlternateOperandLabel(FaultTreeModel model, int index, bool useDescription)
    {
        ComponentRecord record;
        ComponentSpec ccfModel;
        int k;
        string str = "";
        BlockGroup block = model.GetRbdPseudoEvent(index);
        if (block.Kind == BlockGroup.BlockKind.Block)
        {
            record = model.GetRbdBlock(block.Index);
            if (useDescription && (record.Title.Length > 0))
            {
                str = str + record.Title;
            }
            else
            {
                str = str + record.Name;
            }
            if (block.IsSelected)
            {
                str = str + "*";
            }
        }
        else if (block.Kind == BlockGroup.BlockKind.Ccf)
        {
            ccfModel = model.GetCcfModel(block.Index);
            if (useDescription && (ccfModel.Notes.Length > 0))
            {
                str = str + ccfModel.Notes;
            }
            else
            {
                str = str + ccfModel.Name;
            }
            if (ccfModel.Kind != ComponentSpec.ItemKind.Beta)
            {
                string[] names = new string[block.Count];
                for (k = 0; k < block.Count; k++)
                {
                    ComponentRecord member = model.GetRbdBlock(block.MemberIndices[k]);
                    if (useDescription && (member.Title.Length > 0))
                    {
                        names[k] = member.Title;
                    }
                    else
                    {
                        names[k] = member.Name;
                    }
                }
                if (block.Count == 2)
                {
                    return ((str + "[" + names[0] + names[1] + "]"));
                }
                else if (block.Count == 3)
                {
                    return ((str + "[" + names[0] + names[1] + names[2] + "]"));
                }
                else if (block.Count == 4)
                {
                    return ((str + "[" + names[0] + names[1] + names[2] + names[3] + "]"));
                }
                str = str + block.Count.ToString();
            }
        }
        return str;
    }

    /// <summary>
    /// Numerator is the product of the members' FirstParameter values, and Value is the sum over
    /// each member of its SecondParameter times the others' FirstParameter, the product-rule form.
    /// Example: members (0.1, 2) and (0.2, 3) give Numerator 0.02 and Value 2*0.2 + 0.1*3 = 0.7.
    /// Later stages may replace this pair, each overwriting the one before.
    /// </summary>
    public static MarkovRate ComputeGroupedTotals(FaultTreeModel model, GroupItem group)
    {
        MarkovRate result = new MarkovRate();
        int count = group.Indices.Count;
        result.Numerator = 1.0;
        result.Value = 0.0;
        for (int i = 0; i < count; i++)
        {
            int nodeIndex = group.Indices[i];
            FaultTreeNode node = model.GetPseudoEvent(nodeIndex);
            double term = 1.0;
            for (int j = 0; j < count; j++)
            {
                int otherIndex = group.Indices[j];
                FaultTreeNode other = model.GetPseudoEvent(otherIndex);
                if (j == i)
                {
                    term *= other.SecondParameter;
                    continue;
                }
                term *= other.FirstParameter;
            }
            double previous = result.Value;
            result.Value = previous + term;
            previous = result.Numerator;
            result.Numerator = previous * node.FirstParameter;
        }
        // Under either IEC 61508 method, a set result from CalculateTestedGroup replaces the pair,
        // its Minimum taking the Numerator slot and its Maximum the Value slot; an unset result
        // keeps the product-rule pair.
        if ((model.ApproximationMethod == AnalysisState.ApproximationMethod2.Iec61508) || (model.ApproximationMethod == AnalysisState.ApproximationMethod2.Iec61508Extended))
        {
            MinMaxRange basket = CalculateTestedGroup(model, group, AnalysisState.SearchMode.FaultTree);
            if (basket.IsSet)
            {
                result.Numerator = basket.Minimum;
                result.Value = basket.Maximum;
            }
        }
        // Members are sorted into baskets keyed by the Cycles setting of a Sequential failure
        // model, which only failure-outcome primary events with a parent model can have. Every
        // other member goes into the single basket keyed -1. Members keep their group order within
        // a basket, and baskets appear in order of first use.
        int sequentialCount = 0;
        List<BasketDefinition> list = new List<BasketDefinition>();
        for (int k = 0; k < count; k++)
        {
            int nodeIndex = group.Indices[k];
            FaultTreeNode node = model.GetPseudoEvent(nodeIndex);
            RuleGroup failureModel = null;
            int groupIndex = -1;
            if ((node.Kind == FaultTreeNode.NodeKind.Event) && (node.Outcome == FaultTreeNode.OutcomeKind.Failure))
            {
                EventData eventData = model.GetPrimaryEvent(node.OwnerIndex);
                if (eventData.ParentIndex != -1)
                {
                    failureModel = model.GetFailureModel(eventData.ParentIndex);
                    if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Sequential)
                    {
                        groupIndex = failureModel.Settings.Cycles;
                        sequentialCount++;
                    }
                }
            }
            bool found = false;
            for (int n = 0; n < list.Count; n++)
            {
                if ((list[n]).Index == groupIndex)
                {
                    list[n].Indices.Add(nodeIndex);
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                BasketDefinition item = new BasketDefinition();
                item.Indices.Add(nodeIndex);
                item.Index = groupIndex;
                list.Add(item);
            }
        }
        // The basket stage runs only when at least two members are sequential; it then discards
        // the earlier pair entirely, including any IEC result.
        if (sequentialCount > 1)
        {
            for (int m = 0; m < list.Count; m++)
            {
                int memberPosition;
                double product;
                double term;
                BasketDefinition basketGroup = list[m];
                // A sequential basket of two or three members is flagged valid. In Extended mode
                // it gets its range from CalculateForElementSet. CalculateTripleTerm is used
                // instead when that result is unset or the mode is not Extended. For two members,
                // the third argument is the unfilled array slot, 0.
                if (((basketGroup.Index != -1) && (basketGroup.Indices.Count >= 2)) && (basketGroup.Indices.Count <= 3))
                {
                    bool useElementSet = false;
                    if (model.ApproximationMode == AnalysisState.ApproximationMode.Extended)
                    {
                        useElementSet = true;
                    }
                    result.IsValid = true;
                    if (useElementSet)
                    {
                        MinMaxRange elementSet = CalculateForElementSet(model, basketGroup, AnalysisState.SearchMode.FaultTree);
                        if (elementSet.IsSet)
                        {
                            basketGroup.MinValue = elementSet.Minimum;
                            basketGroup.MaxValue = elementSet.Maximum;
                        }
                        else
                        {
                            useElementSet = false;
                        }
                    }
                    if (!useElementSet)
                    {
                        int memberCount = basketGroup.Indices.Count;
                        int[] members = new int[3];
                        for (int p = 0; p < basketGroup.Indices.Count; p++)
                        {
                            members[p] = basketGroup.Indices[p];
                        }
                        MinMaxRange triple = CalculateTripleTerm(model, memberCount, members[0], members[1], members[2], AnalysisState.SearchMode.FaultTree);
                        basketGroup.MinValue = triple.Minimum;
                        basketGroup.MaxValue = triple.Maximum;
                    }
                    continue;
                }
                // Every other basket gets the product-rule pair, including basket -1 and
                // sequential baskets of one member or of more than three. MaxValue is added to
                // rather than reset, so it builds on whatever the freshly created basket holds.
                product = 1.0;
                for (memberPosition = 0; memberPosition < basketGroup.Indices.Count; memberPosition++)
                {
                    FaultTreeNode member = model.GetPseudoEvent((basketGroup.Indices)[memberPosition]);
                    term = 1.0;
                    for (int q = 0; q < basketGroup.Indices.Count; q++)
                    {
                        FaultTreeNode other = model.GetPseudoEvent((basketGroup.Indices)[q]);
                        if (q == memberPosition)
                        {
                            term *= other.SecondParameter;
                            continue;
                        }
                        term *= other.FirstParameter;
                    }
                    product *= member.FirstParameter;
                    basketGroup.MaxValue = basketGroup.MaxValue + term;
                }
                basketGroup.MinValue = product;
            }
            // The baskets are then combined by the same product rule, using each basket's MinValue
            // as its first quantity and MaxValue as its second. Example: baskets (0.02, 0.7) and
            // (0.5, 1) give Numerator 0.01 and Value 0.7*0.5 + 0.02*1 = 0.37.
            result.Numerator = 1.0;
            result.Value = 0.0;
            for (int g = 0; g < list.Count; g++)
            {
                BasketDefinition basketGroup = list[g];
                double term = 1.0;
                for (int h = 0; h < list.Count; h++)
                {
                    if (h == g)
                    {
                        term *= (list[h]).MaxValue;
                        continue;
                    }
                    term *= (list[h]).MinValue;
                }
                double previous = result.Value;
                result.Value = previous + (term);
                previous = result.Numerator;
                result.Numerator = previous * basketGroup.MinValue;
            }
        }
        // Ordering applies when any member has a ClampMode other than None, Constant, Option1 or
        // Option2.
        bool hasOrdering = false;
        for (int r = 0; r < count; r++)
        {
            int nodeIndex = group.Indices[r];
            FaultTreeNode node = model.GetPseudoEvent(nodeIndex);
            if ((((node.ClampMode != AnalysisState.ClampMode.None) && (node.ClampMode != AnalysisState.ClampMode.Constant)) && (node.ClampMode != AnalysisState.ClampMode.Option1)) && (node.ClampMode != AnalysisState.ClampMode.Option2))
            {
                hasOrdering = true;
                break;
            }
        }
        if (hasOrdering)
        {
            GroupItem orderedGroup = new GroupItem();
            GroupItem constantGroup = new GroupItem();
            // Constant members are kept apart; all other members, including None, Option1 and
            // Option2 ones, go into the ordered group.
            for (int s = 0; s < count; s++)
            {
                int nodeIndex = group.Indices[s];
                FaultTreeNode node = model.GetPseudoEvent(nodeIndex);
                if (node.ClampMode == AnalysisState.ClampMode.Constant)
                {
                    constantGroup.Indices.Add(nodeIndex);
                    continue;
                }
                orderedGroup.Indices.Add(nodeIndex);
            }
            // If any ordered member's FirstParameter is within 1E-10 of 1 or above it, the method
            // returns the pair from the earlier stages unchanged. Example: 0.9999999999999 stops
            // here, 0.999 does not.
            for (int t = 0; t < orderedGroup.Indices.Count; t++)
            {
                int nodeIndex = orderedGroup.Indices[t];
                FaultTreeNode node = model.GetPseudoEvent(nodeIndex);
                if ((1.0 - node.FirstParameter) < 1E-10)
                {
                    return result;
                }
            }
            // A set result from ComputeOrderedBasket is combined with the constant members by the
            // two-factor product rule. Numerator is the ordered minimum times the constants'
            // product. Value is the ordered maximum times that product, plus the constants'
            // product-rule sum times the ordered minimum. With no constant members the product is
            // 1 and the sum 0, so the ordered result passes through; an unset result leaves the
            // earlier pair.
            MinMaxRange ordered = ComputeOrderedBasket(model, orderedGroup);
            if (ordered.IsSet)
            {
                result.IsValid = true;
                double constantProduct = 1.0;
                double constantSum = 0.0;
                for (int u = 0; u < constantGroup.Indices.Count; u++)
                {
                    int nodeIndex = constantGroup.Indices[u];
                    FaultTreeNode node = model.GetPseudoEvent(nodeIndex);
                    double term = 1.0;
                    for (int v = 0; v < constantGroup.Indices.Count; v++)
                    {
                        int otherIndex = constantGroup.Indices[v];
                        FaultTreeNode other = model.GetPseudoEvent(otherIndex);
                        if (v == u)
                        {
                            term *= other.SecondParameter;
                            continue;
                        }
                        term *= other.FirstParameter;
                    }
                    constantSum += term;
                    constantProduct *= node.FirstParameter;
                }
                result.Numerator = ordered.Minimum * constantProduct;
                result.Value = (ordered.Maximum * constantProduct) + (constantSum * ordered.Minimum);
            }
        }
        return result;
    }

    /// <summary>
    /// Block-diagram version of ComputeGroupedTotals: each block's Probability plays the role of
    /// FirstParameter and its Value the role of SecondParameter. The IEC and sequential-basket
    /// stages work the same way in BlockDiagram mode, but there is no ordering stage.
    /// </summary>
    public static MarkovRate ComputeGroupedTotalsAlt(FaultTreeModel model, GroupItem group)
    {
        MarkovRate result = new MarkovRate();
        int count = group.Indices.Count;
        result.Numerator = 1.0;
        result.Value = 0.0;
        for (int i = 0; i < count; i++)
        {
            int blockIndex = group.Indices[i];
            BlockGroup block = model.GetRbdPseudoEvent(blockIndex);
            double term = 1.0;
            for (int j = 0; j < count; j++)
            {
                int otherIndex = group.Indices[j];
                BlockGroup other = model.GetRbdPseudoEvent(otherIndex);
                if (j == i)
                {
                    term *= other.Value;
                    continue;
                }
                term *= other.Probability;
            }
            double previous = result.Value;
            result.Value = previous + term;
            previous = result.Numerator;
            result.Numerator = previous * block.Probability;
        }
        if ((model.ApproximationMethod == AnalysisState.ApproximationMethod2.Iec61508) || (model.ApproximationMethod == AnalysisState.ApproximationMethod2.Iec61508Extended))
        {
            MinMaxRange basket = CalculateTestedGroup(model, group, AnalysisState.SearchMode.BlockDiagram);
            if (basket.IsSet)
            {
                result.Numerator = basket.Minimum;
                result.Value = basket.Maximum;
            }
        }
        int sequentialCount = 0;
        List<BasketDefinition> list = new List<BasketDefinition>();
        for (int k = 0; k < count; k++)
        {
            int blockIndex = group.Indices[k];
            BlockGroup block = model.GetRbdPseudoEvent(blockIndex);
            RuleGroup failureModel = null;
            int groupIndex = -1;
            // Only an unselected Block whose record has a failure model can be sequential; Ccf
            // entries, selected blocks and blocks without a model fall into basket -1.
            if ((block.Kind == BlockGroup.BlockKind.Block) && !block.IsSelected)
            {
                ComponentRecord record = model.GetRbdBlock(block.Index);
                if (record.Index != -1)
                {
                    failureModel = model.GetFailureModel(record.Index);
                    if (failureModel.Settings.Kind == ReliabilityModel.ModelType.Sequential)
                    {
                        groupIndex = failureModel.Settings.Cycles;
                        sequentialCount++;
                    }
                }
            }
            bool found = false;
            for (int n = 0; n < list.Count; n++)
            {
                if ((list[n]).Index == groupIndex)
                {
                    list[n].Indices.Add(blockIndex);
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                BasketDefinition item = new BasketDefinition();
                item.Indices.Add(blockIndex);
                item.Index = groupIndex;
                list.Add(item);
            }
        }
        // As in the fault-tree version, this stage needs two or more sequential blocks and then
        // replaces the earlier pair, including any IEC result.
        if (sequentialCount > 1)
        {
            for (int m = 0; m < list.Count; m++)
            {
                int memberPosition;
                double product;
                double term;
                BasketDefinition basketGroup = list[m];
                if (((basketGroup.Index != -1) && (basketGroup.Indices.Count >= 2)) && (basketGroup.Indices.Count <= 3))
                {
                    bool useElementSet = false;
                    if (model.ApproximationMode == AnalysisState.ApproximationMode.Extended)
                    {
                        useElementSet = true;
                    }
                    result.IsValid = true;
                    if (useElementSet)
                    {
                        MinMaxRange elementSet = CalculateForElementSet(model, basketGroup, AnalysisState.SearchMode.BlockDiagram);
                        if (elementSet.IsSet)
                        {
                            basketGroup.MinValue = elementSet.Minimum;
                            basketGroup.MaxValue = elementSet.Maximum;
                        }
                        else
                        {
                            useElementSet = false;
                        }
                    }
                    if (!useElementSet)
                    {
                        int memberCount = basketGroup.Indices.Count;
                        int[] members = new int[3];
                        for (int p = 0; p < basketGroup.Indices.Count; p++)
                        {
                            members[p] = basketGroup.Indices[p];
                        }
                        MinMaxRange triple = CalculateTripleTerm(model, memberCount, members[0], members[1], members[2], AnalysisState.SearchMode.BlockDiagram);
                        basketGroup.MinValue = triple.Minimum;
                        basketGroup.MaxValue = triple.Maximum;
                    }
                    continue;
                }
                // Baskets that are not two-to-three-member sequential ones get a product-rule pair
                // from Probability and Value, with MaxValue accumulated onto its starting value.
                product = 1.0;
                for (memberPosition = 0; memberPosition < basketGroup.Indices.Count; memberPosition++)
                {
                    BlockGroup member = model.GetRbdPseudoEvent((basketGroup.Indices)[memberPosition]);
                    term = 1.0;
                    for (int q = 0; q < basketGroup.Indices.Count; q++)
                    {
                        BlockGroup other = model.GetRbdPseudoEvent((basketGroup.Indices)[q]);
                        if (q == memberPosition)
                        {
                            term *= other.Value;
                            continue;
                        }
                        term *= other.Probability;
                    }
                    product *= member.Probability;
                    basketGroup.MaxValue = basketGroup.MaxValue + term;
                }
                basketGroup.MinValue = product;
            }
            // Baskets are combined by the product rule on MinValue and MaxValue, as in the
            // fault-tree version.
            result.Numerator = 1.0;
            result.Value = 0.0;
            for (int g = 0; g < list.Count; g++)
            {
                BasketDefinition basketGroup = list[g];
                double term = 1.0;
                for (int h = 0; h < list.Count; h++)
                {
                    if (h == g)
                    {
                        term *= (list[h]).MaxValue;
                        continue;
                    }
                    term *= (list[h]).MinValue;
                }
                double previous = result.Value;
                result.Value = previous + (term);
                previous = result.Numerator;
                result.Numerator = previous * basketGroup.MinValue;
            }
        }
        return result;
    }
}
