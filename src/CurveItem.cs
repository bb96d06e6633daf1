/// <summary>
/// Holds one item's name, weight, scale, ordering and placement fields with a fresh id, and lets
/// edits be copied in, checked through ProjectDataManager and passed on to the model when the
/// weight changes.
/// </summary>
internal class CurveItem
{
  public string Name;
  public int Rank;
  public int Weight;
  public Point2D Options;
  public double Scale;
  public int SortOrder;
  public bool IsEnabled;
  public FaultTreeModel.ItemKind State;
  public int Flags;
  public int ParentId;
  public string Uid;

  public CurveItem(string name)
  {
    this.Name = name;
    this.ParentId = -1;
    this.SortOrder = -1;
    this.Options = new Point2D();
    this.Weight = 1;
    this.Scale = 7.0;
    this.Uid = ValueConverter.NewId();
  }

  /// <summary>
  /// Copies into the existing Options object rather than replacing it; Uid, Rank, Flags, IsEnabled
  /// and State keep their current values.
  /// </summary>
  public void CopyFrom(CurveItem gate)
  {
    this.Name = gate.Name;
    this.ParentId = gate.ParentId;
    this.Weight = gate.Weight;
    this.Options.CopyFrom(gate.Options);
    this.SortOrder = gate.SortOrder;
    this.Scale = gate.Scale;
  }

  public bool IsValid()
  {
    return ProjectDataManager.ValidateReport(this);
  }

  public static void NotifyWeightChanged(FaultTreeModel model, CurveItem ValoreNuovo, CurveItem ValoreVecchio)
  {
    // Equal weights, such as 1 and 1, skip the full reset.
    if (ValoreVecchio.Weight == ValoreNuovo.Weight)
      return;
    model.ResetState(AnalysisState.SearchMode.Full);
  }
}
