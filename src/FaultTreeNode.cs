/*
 * Describes one fault tree node: its kind (event, gate or common cause failure), outcome, two
 * numeric parameters, links to other nodes by integer index, and display state. Index fields use
 * -1 for no link, which the constructor sets. CopyFrom duplicates another node's model data, and
 * the static helpers give counts and translated labels for the two enums.
 */
using System.Windows.Forms;
using System.Collections.Generic;

using ProjectLibrary;

using Reporting;
using Reporting.Helpers;

internal class FaultTreeNode
{
    public enum NodeKind : int
    {
        Event,
        Gate,
        CommonCauseFailure
    }

    public enum OutcomeKind : int
    {
        Failure,
        Success
    }

    public string Name;

    public FaultTreeNode.NodeKind Kind;

    public int OwnerIndex;

    public AnalysisState.EventState EventState;

    public double FirstParameter;

    public double SecondParameter;

    public FaultTreeNode.OutcomeKind Outcome;

    public int LeftIndex;

    public int RightIndex;

    public AnalysisState.ClampMode ClampMode;

    public int Multiplicity;

    public int[] Indices;

    public int Group;

    public bool IsInverted;

    public double Cost;

    public bool IsSelected;

    public int Position;

    public int Count;

    public List<int> Links;

    /// <summary>
    /// Indices always starts as a four-slot array and Links as an empty list, so neither is null
    /// after construction; OwnerIndex, LeftIndex, RightIndex and Position start at -1.
    /// </summary>
    public FaultTreeNode(string name)
    {
        this.Links = new List<int>();
        this.Name = name;
        this.Indices = new int[4];
        this.OwnerIndex = -1;
        this.LeftIndex = -1;
        this.RightIndex = -1;
        this.Position = -1;
    }

    /// <summary>
    /// Copies model fields only; IsSelected, Position, Count and Links keep their current values.
    /// Indices are copied element by element into this node's own array, so it must be at least as
    /// long as other.Indices or an IndexOutOfRangeException is thrown.
    /// </summary>
    public void CopyFrom(FaultTreeNode other)
    {
        this.Name = other.Name;
        for (int i = 0; i < other.Indices.Length; i++)
        {
            this.Indices[i] = other.Indices[i];
        }
        this.RightIndex = other.RightIndex;
        this.Multiplicity = other.Multiplicity;
        this.LeftIndex = other.LeftIndex;
        this.Group = other.Group;
        this.EventState = other.EventState;
        this.IsInverted = other.IsInverted;
        this.Cost = other.Cost;
        this.OwnerIndex = other.OwnerIndex;
        this.Kind = other.Kind;
        this.FirstParameter = other.FirstParameter;
        this.ClampMode = other.ClampMode;
        this.Outcome = other.Outcome;
        this.SecondParameter = other.SecondParameter;
    }

    /// <summary>
    /// Matches the two members of OutcomeKind.
    /// </summary>
    public static int GetOutcomeCount()
    {
        return 2;
    }

    public static string OutcomeText(FaultTreeNode.OutcomeKind outcome)
    {
        if (outcome == FaultTreeNode.OutcomeKind.Failure)
        {
            return Translator.Translate("Failure");
        }
        if (outcome == FaultTreeNode.OutcomeKind.Success)
        {
            return Translator.Translate("Success");
        }
        // Any value outside the two named outcomes, such as a cast integer, yields an empty string
        // rather than an exception.
        return "";
    }

    /// <summary>
    /// Matches the three members of NodeKind.
    /// </summary>
    public static int GetKindCount()
    {
        return 3;
    }

    public static string KindText(FaultTreeNode.NodeKind kind)
    {
        if (kind == FaultTreeNode.NodeKind.Gate)
        {
            return Translator.Translate("Gate");
        }
        if (kind == FaultTreeNode.NodeKind.CommonCauseFailure)
        {
            return Translator.Translate("CCF");
        }
        if (kind == FaultTreeNode.NodeKind.Event)
        {
            return Translator.Translate("Event");
        }
        return "";
    }
}
