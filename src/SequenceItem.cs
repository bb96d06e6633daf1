/// <summary>
/// One entry of an event sequence, pointing at either an event (EventIndex) or a gate (GateIndex),
/// with Kind telling which applies. New items start with both indexes at -1. CheckChanged resets
/// the model's analysis state whenever a referenced index or the kind changes.
/// </summary>
class SequenceItem
{
    public string Label;

    public string Description;

    public int EventIndex;

    public int GateIndex;

    public NodeKind Kind;

    public int Level;

    public string Tag;

    public float Scale;

    public int Position;

    public int Rank;

    public int Stage;

    public int Group;
    public SequenceItem()
    {
        this.Label = "";
        this.Description = "";
        this.EventIndex = -1;
        this.GateIndex = -1;
        this.Level = -1;
        this.Tag = "";
    }

    /// <summary>
    /// Copies every field except Stage and Group, which keep the target's values.
    /// </summary>
    public void CopyFrom(SequenceItem source)
    {
        this.Label = source.Label;
        this.Description = source.Description;
        this.Kind = source.Kind;
        this.EventIndex = source.EventIndex;
        this.GateIndex = source.GateIndex;
        this.Level = source.Level;
        this.Rank = source.Rank;
        this.Tag = source.Tag;
        this.Scale = source.Scale;
        this.Position = source.Position;
    }

    /// <summary>
    /// A fixed value of 2.
    /// </summary>
    public static int GetFormatVersion()
    {
        return 2;
    }

    /// <summary>
    /// Returns the translated kind name, or an empty string for any other value.
    /// </summary>
    public static string GetKindName(NodeKind kind)
    {
        if (kind == NodeKind.Event)
        {
            return Translator.Translate("Event");
        }
        if (kind == NodeKind.Gate)
        {
            return Translator.Translate("Gate");
        }
        return "";
    }

    public static void CheckChanged(FaultTreeModel model, SequenceItem first, SequenceItem second)
    {
        if (first.EventIndex != second.EventIndex || first.GateIndex != second.GateIndex || first.Kind != second.Kind)
        {
            model.ResetState(AnalysisState.SearchMode.All);
        }
    }


    public enum NodeKind
    {
        Event,
        Gate
    }

}
