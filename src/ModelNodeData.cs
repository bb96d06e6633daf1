/*
 * Holds one node's properties, a fixed block of 24 label strings, a list of ModelItemData entries
 * and a link to its TreeNode view. The constructor gives each string field a non-null value and
 * sets the parent index to -1. CopyFrom overwrites most fields from another node and rebuilds the
 * entry list with fresh objects, and Validate hands the node to ProjectDataManager.
 */
using System.Collections.Generic;
using System.Windows.Forms;

internal class ModelNodeData
{
	public string ModelName;

	public string Comment;

	public int ParentIndex;

	public bool IsSelected;

	public bool IsLocked;

	public string Notes;

	public string GroupName;

	public string CreatedDate;

	public int Priority;

	public int Position;

	public AnalysisHelpers.SafetyIntegrityLevel IntegrityLevel;

	public List<ModelItemData> Entries = new List<ModelItemData>();

	public TreeNode TreeNodeView;

	public bool IsExpanded;

	public bool IsDirty;

	public FaultTreeModel.ItemKind Kind;

	public int SortOrder;

	/// <summary>
	/// Always 24 slots; both the constructor and CopyFrom loop over exactly 24.
	/// </summary>
	public string[] Labels = new string[24];

	public ModelNodeData(string name)
	{
		ModelName = name;
		TreeNodeView = null;
		ParentIndex = -1;
		Notes = "";
		Comment = "";
		for (int i = 0; i < 24; i++)
		{
			Labels[i] = "";
		}
		GroupName = "";
		IntegrityLevel = AnalysisHelpers.SafetyIntegrityLevel.LevelE;
		CreatedDate = ValueConverter.NewId();
	}

	/// <summary>
	/// TreeNodeView, Kind, SortOrder and CreatedDate are not touched, so they keep this node's own
	/// values after the copy.
	/// </summary>
	public void CopyFrom(ModelNodeData source)
	{
		ModelName = source.ModelName;
		Comment = source.Comment;
		ParentIndex = source.ParentIndex;
		IntegrityLevel = source.IntegrityLevel;
		for (int i = 0; i < 24; i++)
		{
			Labels[i] = source.Labels[i];
		}
		Notes = source.Notes;
		IsSelected = source.IsSelected;
		IsLocked = source.IsLocked;
		GroupName = source.GroupName;
		Priority = source.Priority;
		Position = source.Position;
		IsExpanded = source.IsExpanded;
		IsDirty = source.IsDirty;
		// Entries are rebuilt as new ModelItemData objects filled from the source's entries, so
		// the two nodes do not share entry instances. For example, a source with 3 entries leaves
		// exactly 3 here, whatever was present before.
		Entries.Clear();
		for (int i = 0; i < source.Entries.Count; i++)
		{
			int num = AddEntry();
			ModelItemData entry = Entries[num];
			entry.CopyFrom(source.Entries[i]);
		}
	}

	/// <summary>
	/// Appends an empty entry and returns its index, which is 0 for the first entry.
	/// </summary>
	public int AddEntry()
	{
		Entries.Add(new ModelItemData());
		return Entries.Count - 1;
	}

	public bool Validate()
	{
		return ProjectDataManager.ValidateFunction(this);
	}
}
