/*
 * Holds one fault-tree event's descriptive, numeric and display fields plus an ordered list of
 * EventLink children. CopyFrom copies fields and links from another event: it reuses the existing
 * link objects when the counts match and rebuilds the list otherwise. Static helpers count and
 * translate the event kinds, and reset the model's fault-tree state when the structural fields of
 * two events differ. Children are reached by index: AddChild returns the new slot, which GetChild
 * then reads.
 */
using System.Collections;
using System.Windows.Forms;

internal partial class EventData
{
	public enum EventType
	{
		Basic,
		Undeveloped,
		Conditional,
		House,
		Dormant
	}

	public string Name;

	public EventType EventKind;

	public int ParentIndex;

	public int TreeIndex;

	public AnalysisState.LinkKind LinkMode;

	public int Position;

	public string Description;

	public AnalysisState.EventState State;

	public string Source;

	public string Tag;

	public string Comment;

	public string Unit;

	public string Group;

	public string Owner;

	public string Reference;

	public string Label;

	public string Code;

	public AnalysisState.ClampMode Clamp;

	public AnalysisState.ProbabilityBand Band;

	public bool IsIncluded;

	public AnalysisHelpers.SafetyIntegrityLevel IntegrityLevel;

	public int ExternalId;

	public string Notes;

	public float Probability;

	public int LowerBound;

	public int UpperBound;

	public string Formula;

	public float Factor;

	public int StartRow;

	public int EndRow;

	public bool IsLocked;

	public string Path;

	public string Timestamp;

	public AnalysisState.ClassCount Classes;

	public TreeNode Node;

	public bool IsExpanded;

	public bool IsVisible;

	public AnalysisState.EventState2 SecondaryState;

	public int Weight;

	public int Sequence;

	public double Value;

	public FaultTreeModel.ItemKind ItemKind;

	/// <summary>
	/// Holds only EventLink objects, added through AddChild; GetChild casts each item back to
	/// EventLink.
	/// </summary>
	private ArrayList children = new ArrayList();

	public EventData(string name)
	{
		// Index fields and ExternalId start at -1 and text fields at empty strings rather than
		// null; Timestamp gets a fresh value from ValueConverter.NewId.
		Name = name;
		Description = "";
		ParentIndex = -1;
		TreeIndex = -1;
		Position = -1;
		Source = "";
		Tag = "";
		Comment = "";
		Unit = "";
		Group = "";
		Owner = "";
		Reference = "";
		Label = "";
		Code = "";
		ExternalId = -1;
		Notes = "";
		Formula = "";
		Path = "";
		Timestamp = ValueConverter.NewId();
	}

	/// <summary>
	/// Timestamp, Node, IsVisible, SecondaryState, Weight, Sequence, Value and ItemKind are not
	/// copied, so the target keeps its own values for them.
	/// </summary>
	public void CopyFrom(EventData source)
	{
		Name = source.Name;
		EventKind = source.EventKind;
		ParentIndex = source.ParentIndex;
		TreeIndex = source.TreeIndex;
		LinkMode = source.LinkMode;
		Clamp = source.Clamp;
		Position = source.Position;
		State = source.State;
		Description = source.Description;
		Source = source.Source;
		Tag = source.Tag;
		Comment = source.Comment;
		Unit = source.Unit;
		Group = source.Group;
		Owner = source.Owner;
		Reference = source.Reference;
		Label = source.Label;
		Path = source.Path;
		Code = source.Code;
		Notes = source.Notes;
		Probability = source.Probability;
		LowerBound = source.LowerBound;
		UpperBound = source.UpperBound;
		Formula = source.Formula;
		Factor = source.Factor;
		StartRow = source.StartRow;
		EndRow = source.EndRow;
		ExternalId = source.ExternalId;
		IsLocked = source.IsLocked;
		Band = source.Band;
		IntegrityLevel = source.IntegrityLevel;
		IsIncluded = source.IsIncluded;
		IsExpanded = source.IsExpanded;
		Classes = source.Classes;
		// With equal counts, for example 3 and 3, each existing link is overwritten in place, so
		// the target keeps its own EventLink objects.
		if (ChildCount() == source.ChildCount())
		{
			for (int i = 0; i < source.ChildCount(); i++)
			{
				EventLink sourceLink = source.GetChild(i);
				EventLink targetLink = GetChild(i);
				targetLink.CopyFrom(sourceLink);
			}
			return;
		}
		// With unequal counts, for example 2 here and 5 in source, the list is emptied and 5 fresh
		// links are added, each filled from the matching source link.
		ClearChildren();
		for (int j = 0; j < source.ChildCount(); j++)
		{
			int num = AddChild();
			EventLink sourceLink = source.GetChild(j);
			EventLink targetLink = GetChild(num);
			targetLink.CopyFrom(sourceLink);
		}
	}

	public void ClearChildren()
	{
		children.Clear();
	}

	public void RemoveChildAt(int index)
	{
		children.RemoveAt(index);
	}

	public int ChildCount()
	{
		return children.Count;
	}

	public int AddChild()
	{
		EventLink value = new EventLink();
		children.Add(value);
		// Add appends, so the new link's index is always the last one, Count - 1.
		return children.Count - 1;
	}

	public EventLink GetChild(int index)
	{
		return (EventLink)children[index];
	}

	public static int GetEventTypeCount()
	{
		// Counts the enum members through reflection, five for the current EventType.
		return System.Enum.GetValues(typeof(EventType)).Length;
	}

	public static string GetEventTypeName(EventType eventType)
	{
		if (eventType == EventType.Basic)
		{
			return Translator.Translate("Basic");
		}
		if (eventType == EventType.Conditional)
		{
			return Translator.Translate("Conditional");
		}
		if (eventType == EventType.Dormant)
		{
			return Translator.Translate("Dormant");
		}
		if (eventType == EventType.House)
		{
			return Translator.Translate("House");
		}
		if (eventType == EventType.Undeveloped)
		{
			return Translator.Translate("Undeveloped");
		}
		// Any value outside the five named kinds yields an empty string.
		return "";
	}

	public bool IsValid()
	{
		return ProjectDataManager.ValidateEventSet(this);
	}

	/// <summary>
	/// Only position, parent index, state, tree index, link mode and clamp are compared; any
	/// difference resets the fault-tree search state, and changes to other fields do not trigger
	/// it.
	/// </summary>
	public static void MarkChangedIfDifferent(FaultTreeModel model, EventData first, EventData second)
	{
		if (first.Position != second.Position || first.ParentIndex != second.ParentIndex || first.State != second.State || first.TreeIndex != second.TreeIndex || first.LinkMode != second.LinkMode || first.Clamp != second.Clamp)
		{
			model.ResetState(AnalysisState.SearchMode.FaultTree);
		}
	}
}
