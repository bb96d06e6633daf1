/*
 * Holds a named entry with description, a duration of 1.0 by default and a reference, with an
 * optional TreeNode. Validation goes through ProjectDataManager.ValidateObservation.
 */
using System.Windows.Forms;

internal class ScalarItem
{
  public string Name;
  public string Description;
  public double Duration;
  public string Reference;
  public string Uid;
  public TreeNode Node;
  public bool IsEnabled;
  public FaultTreeModel.ItemKind State;
  public int Rank;

  public ScalarItem(string ID)
  {
    this.Name = ID;
    this.Node = (TreeNode) null;
    this.Description = "";
    this.Duration = 1.0;
    this.Reference = "";
    this.Uid = ValueConverter.NewId();
  }

  /// <summary>
  /// Copies IsEnabled with the data fields but not Node, Uid, State or Rank.
  /// </summary>
  public void CopyFrom(ScalarItem other)
  {
    this.Name = other.Name;
    this.Description = other.Description;
    this.Duration = other.Duration;
    this.Reference = other.Reference;
    this.IsEnabled = other.IsEnabled;
  }

  public bool IsValid()
  {
    return ProjectDataManager.ValidateObservation(this);
  }
}
