/*
 * Builds the display text for tree nodes. Item and mode labels start from a given line and append
 * the values selected by the model's Display and Search flags, each joined by a colon. Titles join
 * a name and a description the same way. Most numeric parts need SearchExact, and in row labels
 * SearchPhonetic swaps computed values for integer ratings. CollectGateOrder picks the gates to
 * list under a node: either the unreferenced top gates sorted by name, or the nearest active gates
 * below one gate.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Collections;

internal partial class TreeViewBuilder
{
    /// <summary>
    /// Appends each enabled part to line in a fixed order. A colon is added only when text already
    /// exists, so an empty line with one enabled part yields no leading colon.
    /// </summary>
    public static string BuildItemLabel(string line, FaultTreeModel model, ModelData data)
    {
        string result = line;

        // Text fields are skipped when empty, so a disabled flag and an empty value give the same
        // label.
        if (model.DisplayAnimated && data.Author.Length > 0)
        {
            if (result.Length > 0) result += ":";
            result += data.Author;
        }
        if (model.DisplayBordered && data.Source.Length > 0)
        {
            if (result.Length > 0) result += ":";
            result += data.Source;
        }
        if (model.DisplayTransparent && data.Reference.Length > 0)
        {
            if (result.Length > 0) result += ":";
            result += data.Reference;
        }
        if (model.DisplayShadowed && data.Category.Length > 0)
        {
            if (result.Length > 0) result += ":";
            result += data.Category;
        }

        if (model.DisplayGlowing)  // Redundanz n
        {
            if (result.Length > 0) result += ":";
            result += Translator.Translate("n=") + ValueConverter.FormatInteger(data.Scale);
        }

        if (!model.SearchPhonetic && model.DisplayRotated && model.SearchExact)
        {
            if (result.Length > 0) result += ":";
            result += Translator.Translate("RSK=") + ValueConverter.FormatNumberWithSettings(data.MaxValue, true);
        }

        // Lists each severity whose sample is positive, such as "Cr[A]=0.5,Cr[C]=0.2". The colon
        // goes only before the first entry, and nothing is added when no sample is positive.
        if (!model.SearchPhonetic && model.DisplayMirrored && model.SearchExact)
        {
            int iCount = 0;
            for (int iEvent = 0; iEvent < model.FmSeverityCount(); iEvent++)
            {
                ReportNode node = model.GetFmSeverity(iEvent);
                if (data.GetSample(iEvent) > 0)
                {
                    if (iCount == 0 && result.Length > 0)
                        result += ":";

                    if (iCount > 0)
                        result += ",";
                    result += Translator.Translate("Cr") + "[" + node.Name + "]=" + ValueConverter.FormatNumberWithSettings(data.GetSample(iEvent), true);
                    iCount += 1;
                }
            }
        }
        // Uses the same positive-sample test as the block above but lists only the names after a
        // single "S=", for example "S=A,C".
        if (!model.SearchPhonetic && model.DisplayBlinking && model.SearchExact)
        {
            int iCount = 0;
            for (int iEvent = 0; iEvent < model.FmSeverityCount(); iEvent++)
            {
                ReportNode node = model.GetFmSeverity(iEvent);
                if (data.GetSample(iEvent) > 0)
                {
                    if (iCount == 0)
                    {
                        if (result.Length > 0) result += ":";
                        result += Translator.Translate("S=");
                    }
                    if (iCount > 0) result += ",";
                    result += node.Name;
                    iCount += 1;
                }
            }

        }

        // Tolerance is appended with a literal percent sign, so it is shown as a percentage.
        if (!model.SearchPhonetic && model.DisplayFlipped && model.SearchExact)
        {
            if (result.Length > 0) result += ":";
            result += ValueConverter.FormatNumberWithSettings(data.Tolerance, true) + "%";
        }

        if (!model.SearchPhonetic && model.DisplayPulsing && model.SearchExact)
        {
            if (result.Length > 0) result += ":";
            // A scale above 1 prefixes the multiplier. Scale 3 with baseline 0.01 gives "FR=3x"
            // followed by the formatted 0.01. A scale of 0 or 1 shows the baseline alone.
            if (data.Scale > 1)
                result += Translator.Translate("FR=") + data.Scale.ToString() + "x" + ValueConverter.FormatNumberWithSettings(data.Baseline, true);
            else
                result += Translator.Translate("FR=") + ValueConverter.FormatNumberWithSettings(data.Baseline, true);
        }

        return result;
    }

    /// <summary>
    /// Builds the label for a mode row. Unlike item labels, frequency and unavailability can show
    /// without SearchExact, and SearchPhonetic switches to the SR, OR and RPN integer ratings.
    /// </summary>
    public static string BuildRowLabel(string line, FaultTreeModel model, FmMode mode)
    {
        string result = line;

        // An end effect shows its single effect node, or nothing when GroupIndex is -1; other
        // modes list every node with a positive value after "S=".
        if (!model.SearchPhonetic && model.DisplayBlinking)
        {
            if (model.SearchExact ||
                (FmeaFileTransfer.IsEndEffect(model, mode)))
            {
                if (FmeaFileTransfer.IsEndEffect(model, mode))
                {
                    if (mode.GroupIndex != -1)
                    {
                        if (result.Length > 0) result += ":";

                        ReportNode node = model.GetFmSeverity(mode.GroupIndex);
                        result += Translator.Translate("S=") + node.Name;
                    }
                }
                else
                {
                    int iCount = 0;
                    for (int iEvent = 0; iEvent < model.FmSeverityCount(); iEvent++)
                    {
                        ReportNode node = model.GetFmSeverity(iEvent);
                        if (mode.GetSample(iEvent) > 0)
                        {
                            if (iCount == 0)
                            {
                                if (result.Length > 0) result += ":";
                                result += Translator.Translate("S=");
                            }
                            if (iCount > 0) result += ",";
                            result += node.Name;
                            iCount += 1;
                        }
                    }
                }
            }
        }
        // This is the phonetic counterpart of the severity list. It shows one integer rating
        // instead of node names.
        if (model.SearchPhonetic && model.DisplayBlinking && model.SearchExact)
        {
            if (result.Length > 0) result += ":";

            result += Translator.Translate("SR=") + ValueConverter.FormatInteger(mode.SeverityRating);
        }

        // Without SearchExact, unavailability shows only when SearchCached is set and the mode's
        // block exists and is enabled.
        if (!model.SearchPhonetic && model.DisplayFlipped)
        {
            if (model.SearchExact ||
                (model.SearchCached && mode.LayerIndex != -1 && model.GetFmBlock(mode.LayerIndex).IsEnabled))
            {
                if (result.Length > 0) result += ":";

                result += ValueConverter.FormatNumberWithSettings(mode.Unavailability, true) + "%";
            }
        }

        if (!model.SearchPhonetic && model.DisplayPulsing)
        {
            // This is the mirror of the condition above and needs SearchCached off. For an enabled
            // block without SearchExact, exactly one of unavailability or frequency appears.
            if (model.SearchExact ||
                (!model.SearchCached && mode.LayerIndex != -1 && model.GetFmBlock(mode.LayerIndex).IsEnabled))
            {
                if (result.Length > 0) result += ":";

                result += Translator.Translate("FR=") + ValueConverter.FormatNumberWithSettings(mode.Frequency, true);
            }
        }

        if (model.SearchPhonetic && model.DisplayPulsing && model.SearchExact)
        {
            if (result.Length > 0) result += ":";

            result += Translator.Translate("OR=") + ValueConverter.FormatInteger(mode.OccurrenceRating);
        }
        if (model.SearchPhonetic && model.DisplayMirrored && model.SearchExact)
        {
            if (result.Length > 0) result += ":";

            result += Translator.Translate("RPN=") + ValueConverter.FormatInteger(mode.RiskPriorityNumber);
        }

        return result;
    }

    /// <summary>
    /// The name shows only under ShowWhitespace and the description only under ShowEndOfLine when
    /// it is non-empty. With both off the title is empty.
    /// </summary>
    public static string BuildTitle(FaultTreeModel model, string name, string description)
    {
        string result = "";
        ModuleLicense.GetActiveModule();
        if (model.ShowWhitespace)
        {
            result += name;
        }
        if (model.ShowEndOfLine && description.Length > 0)
        {
            if (result.Length > 0) result += ":";
            result += description;
        }
        return result;
    }


    /// <summary>
    /// Returns the gates to list beneath a node as an ordered TreeNodeMap. With gateIndex -1 it
    /// gathers top-level gates; otherwise it gathers the active gates reached from gateIndex.
    /// </summary>
    public static TreeNodeMap CollectGateOrder(FaultTreeModel model, int gateIndex)
    {

        TreeNodeMap gateMap = new TreeNodeMap();

        // Offset on every gate is overwritten here as a scratch flag. It starts at 1, and any gate
        // that appears as another gate's entry is cleared to 0. Gates A, B, C where A feeds B
        // leave A and C as top gates.
        if (gateIndex == -1)
        {
            // find all top gates
            for (int iGate = 0; iGate < model.GateCount(); iGate++)
                model.GetGate(iGate).Offset = 1;

            for (int iGate = 0; iGate < model.GateCount(); iGate++)
            {
                LogicGate gate = model.GetGate(iGate);

                for (int iConnection = 0; iConnection < gate.GetEntryCount(); iConnection++)
                {
                    GateNode connection = gate.GetEntry(iConnection);

                    if (connection.Kind == LogicGate.EntryKind.Gate)
                    {
                        LogicGate gateTo = model.GetGate(connection.Index);
                        gateTo.Offset = 0;
                    }
                }

            }

            for (int iGate = 0; iGate < model.GateCount(); iGate++)
            {
                LogicGate gate = model.GetGate(iGate);
                if (gate.Offset == 1)
                {
                    gateMap.Add(iGate, null);
                }
            }

            // The top gates are re-ordered by name, ascending and alphanumeric. Each sort tag
            // carries the gate index so the map can be rewritten in sorted order.
            ReliabilityWorkbench.Sorter sorter = new ReliabilityWorkbench.Sorter(ReliabilityWorkbench.Sorter.SortCriteria.ALPHANUMERIC, ReliabilityWorkbench.Sorter.SortMethod.ASCENDING, gateMap.GetCount());
            for (int i = 0; i < gateMap.GetCount(); i++)
            {
                int iGate = gateMap.GetLevel(i);
                sorter.SetValue(i, new ObjectSlot(FaultTreeModel.ObjectType.GATE, model, iGate, -1, -1), model.GetGate(iGate).Name);
            }
            sorter.SortValues();
            for (int i = 0; i < gateMap.GetCount(); i++)
            {
                // Position i now holds the gate whose name sorted i-th.
                gateMap.SetLevel(i, sorter.GetTag(i).Index);
            }

            return gateMap;
        }

        // Walks breadth-first from gateIndex in rounds. Entries from iIndex up to iCountOld are
        // this round's gates, and their inactive child gates become the next round. The start gate
        // itself is not added to the map.
        System.Collections.ArrayList pending = new System.Collections.ArrayList();
        pending.Add(gateIndex);

        int iIndex = 0;
        do
        {
            int iCountOld = pending.Count;
            for (int i = iIndex; i < iCountOld; i++)
            {
                LogicGate gate = model.GetGate((int)pending[i]);

                for (int iConnection = 0; iConnection < gate.GetEntryCount(); iConnection++)
                {
                    GateNode connection = gate.GetEntry(iConnection);

                    if (connection.Kind == LogicGate.EntryKind.Gate)
                    {
                        LogicGate gateTo = model.GetGate(connection.Index);

                        // An active child is collected and not descended into. A linear scan keeps
                        // each gate index in the map once.
                        if (gateTo.IsActive)
                        {
                            bool bGateAlreadyExist = false;
                            for (int mapIndex = 0; mapIndex < gateMap.GetCount(); mapIndex++)
                            {
                                if (gateMap.GetLevel(mapIndex) == connection.Index)
                                {
                                    bGateAlreadyExist = true;
                                    break;
                                }
                            }
                            if (false == bGateAlreadyExist)
                            {
                                gateMap.Add(connection.Index, null);
                            }
                        }
                        else
                        {
                            // An inactive child is walked through so the active gates beneath it
                            // are found. For example, start 5 feeds active 7 and inactive 8, and 8
                            // feeds active 9, so the map becomes 7, 9. The duplicate check only
                            // covers gates queued in this round.
                            bool bItemHasAllReadBeenAdded = false;
                            for (int j = iCountOld; j < pending.Count; j++)
                            {
                                if ((int)pending[j] == connection.Index)
                                {
                                    bItemHasAllReadBeenAdded = true;
                                    break;
                                }
                            }
                            if (false == bItemHasAllReadBeenAdded)
                                pending.Add(connection.Index);
                        }
                    }
                }
            }
            // The next round starts after the gates just processed. The loop ends when a round
            // queues nothing new.
            iIndex = iCountOld;
        }
        while (pending.Count > iIndex);

        pending.Clear();

        return gateMap;
    }
}
