/*
 * Holds a named tree entry with description, reference, label, level and expand/select flags, and
 * can be linked to a Windows Forms TreeNode. Validation is passed to
 * ProjectDataManager.ValidateMetric.
 */
using System.Windows.Forms;

internal class IntervalItem
{
  public string Name;
  public string Description;
  public string Reference;
  public int ParentId;
  public int Level;
  public int SortOrder;
  public string Label;
  public string Uid;
  public int Flags;
  public TreeNode Node;
  public bool IsExpanded;
  public bool IsSelected;
  public FaultTreeModel.ItemKind State;
  public int Rank;

  /// <summary>
  /// Starts unplaced (ParentId and SortOrder -1) at level 0 with no TreeNode, and the text fields
  /// are empty rather than null.
  /// </summary>
  public IntervalItem(string ID)
  {
    this.Name = ID;
    this.Node = (TreeNode) null;
    this.ParentId = -1;
    this.SortOrder = -1;
    this.Level = 0;
    this.Description = "";
    this.Reference = "";
    this.Label = "";
    this.Uid = ValueConverter.NewId();
  }

  /// <summary>
  /// Copies data and view flags but not Node, Uid, State or Rank, so the target keeps its own tree
  /// node and id.
  /// </summary>
  public void CopyFrom(IntervalItem other)
  {
    this.Name = other.Name;
    this.Description = other.Description;
    this.Reference = other.Reference;
    this.ParentId = other.ParentId;
    this.Level = other.Level;
    this.SortOrder = other.SortOrder;
    this.Label = other.Label;
    this.Flags = other.Flags;
    this.IsExpanded = other.IsExpanded;
    this.IsSelected = other.IsSelected;
  }

  public bool IsValid()
  {
    return ProjectDataManager.ValidateMetric(this);
  }
}
