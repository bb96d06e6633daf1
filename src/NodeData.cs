/*
 * Holds a named tree entry with description, reference and placement, plus a TreeNode and view
 * flags that the constructor leaves at their defaults. Validation goes through
 * ProjectDataManager.ValidateCondition.
 */
using System.Windows.Forms;

internal class NodeData
{
  public string Name;
  public string Description;
  public int ParentId;
  public string Reference;
  public string Uid;
  public int SortOrder;
  public TreeNode Node;
  public bool IsExpanded;
  public bool IsSelected;
  public FaultTreeModel.ItemKind State;
  public int Level;

  public NodeData(string name)
  {
    this.Name = name;
    this.Description = "";
    this.ParentId = -1;
    this.Reference = "";
    this.SortOrder = -1;
    this.Uid = ValueConverter.NewId();
  }

  /// <summary>
  /// Copies only the descriptive and placement fields. Node, Level, view flags, State and Uid are
  /// left as they are.
  /// </summary>
  public void CopyFrom(NodeData other)
  {
    this.Name = other.Name;
    this.Description = other.Description;
    this.SortOrder = other.SortOrder;
    this.ParentId = other.ParentId;
    this.Reference = other.Reference;
  }

  public bool IsValid()
  {
    return ProjectDataManager.ValidateCondition(this);
  }
}
