/// <summary>
/// Holds one item's name, parent, ordering, size and placement fields, starting at -1 parent and
/// sort order, 100 by 60 size and a fresh id; CopyFrom copies these into the existing Options,
/// leaving Uid, Level, Rank, Flags, IsEnabled and State unchanged.
/// </summary>
internal class SeriesItem
{
  public string Name;
  public int ParentId;
  public Point2D Options;
  public double Width;
  public double Height;
  public int SortOrder;
  public int Level;
  public bool IsEnabled;
  public int Flags;
  public int Rank;
  public FaultTreeModel.ItemKind State;
  public string Uid;

  public SeriesItem(string name)
  {
    this.Name = name;
    this.ParentId = -1;
    this.SortOrder = -1;
    this.Width = 100.0;
    this.Height = 60.0;
    this.Options = new Point2D();
    this.Uid = ValueConverter.NewId();
  }

  public void CopyFrom(SeriesItem other)
  {
    this.Name = other.Name;
    this.ParentId = other.ParentId;
    this.SortOrder = other.SortOrder;
    this.Options.CopyFrom(other.Options);
    this.Width = other.Width;
    this.Height = other.Height;
  }
}
